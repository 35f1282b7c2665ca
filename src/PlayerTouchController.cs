using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Turns clicks and touches into card placement while this side may play.
/// </summary>
public class PlayerTouchController : MonoBehaviour
{
    public playerInfo myinfo;
    public GameObject menu;
    public Camera camera;
    public float Lengtray;
    public LayerMask lay;
    private void Awake() {

        myinfo = gameObject.GetComponent<playerInfo>();
    }
    private void Update() {

        if (myinfo.Canplay)
        {
            if (Input.GetMouseButtonDown(0))
            {
                visionControll();
            }

            // Each new touch casts from Input.mousePosition, not from the touch's own position.
            if (Input.touchCount >0)
            {   
                foreach (Touch touch in Input.touches)
                {
                    if(touch.phase == TouchPhase.Began)
                        visionControll();
                }
            }     
        }
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            menu.SetActive(true);
        }
    }

    public void visionControll()
    {

    RaycastHit hit;
        //creo un rayo del  de la camara hacia alguna zona del juego 
        Ray ray = camera.ScreenPointToRay(Input.mousePosition);
        //uso el rayo para castear un rayo en la ESCENA que puedo usar para interactuar
        if (Physics.Raycast(ray, out hit ,Lengtray,lay))
        {
            // A space is only acted on when a card is held; with no Space component PlaceCard gets
            // null.
            if (myinfo.INHAND != null )
            {
                myinfo.PlaceCard(myinfo.INHAND,hit.collider.gameObject.GetComponent<Space>());
            }
        }
    }

}
