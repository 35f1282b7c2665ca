/*
 * Runs one player's hand of note cards. At Start the cards of MYDECK are copied into gamedeck and
 * five are drawn. Each draw takes a random card out of gamedeck and, if a slot is free, adds it to
 * HAND and shows it on the next cardsbutton. A card picked through GetCard is then placed by a
 * click or touch on a board slot, which takes its note, leaves the hand and hides the last button.
 * After every such hit the pentagramManager on "Game Manager" rescores player one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PlayerController : MonoBehaviour
{
    public Camera camera;
    public Card OnHand;
    /// <summary>
    /// Index of the selected card in HAND and in cardsbutton; GetCard sets it together with OnHand.
    /// </summary>
    public int onhandvar;
    public Deck MYDECK;
    public List<Card> gamedeck;
    
    /// <summary>
    /// Count of active card buttons, raised and lowered along with every add to or removal from
    /// HAND, so slot i shows HAND[i].
    /// </summary>
    public int TotalHand;
    public List<Card> HAND;
    public GameObject[] cardsbutton;

    public bool Full = false;
    public float Lengtray;
    public LayerMask lay;
    public GameObject menu;
    public bool canplay = true;

    public void GetCard(int space)
    {
        OnHand = HAND[space];
        onhandvar = space;
    }

    public void resethand(CardInfo cf,Card c)
    {
        cf.Scale.text = Scaletake(c.Scale);
        cf.octave.text = c.octave.ToString();
    }

    public void CheckSpaceinBoard(Note n, CardInfo cf)
    {
        if (OnHand.Type == 'N')
        {
            // A Scale of 0 marks an empty board slot; a filled slot is left as it is and only
            // logged.
            if (n.Scale == 0)
            {
                n.Scale = OnHand.Scale;
                n.octave = OnHand.octave;
                cf.Scale.text = Scaletake(n.Scale);
                cf.octave.text = n.octave.ToString();
                // With OnHand cleared, further clicks do nothing until GetCard selects another
                // card.
                OnHand = null;
                HAND.Remove(HAND[onhandvar]);
                // The hand shrinks by one, so the last slot is hidden and every remaining slot is
                // relabeled; e.g. with 5 cards, playing slot 1 hides slot 4 and slots 0 to 3 show
                // the 4 remaining cards in order.
                cardsbutton[TotalHand - 1].SetActive(false);
                TotalHand -= 1;
                for (int i = 0; i < TotalHand; i++)
                {
                    resethand(cardsbutton[i].GetComponent<CardInfo>(), HAND[i]);
                }
            }
            else
            {
                Debug.Log("ocuapado");
            }
        }
        // Runs on every hit while a card is held, including occupied slots and cards that are not
        // of type 'N'.
        pentagramManager PM = GameObject.Find("Game Manager").GetComponent<pentagramManager>();
        PM.p1CheckPentagram();
    }

    /// <summary>
    /// Maps 1 to 12 to note names, e.g. 8 gives "DO#"; 0 and any other value fall through to "DO".
    /// </summary>
    private string Scaletake(int scale)
    {
        switch (scale)
        {
            case 1:
                return ("DO");
            case 2:
                return ("RE");
            case 3:
                return ("MI");                
            case 4:
                return ("FA");
            case 5:
                return ("SOL");
            case 6:
                return ("LA");
            case 7:
                return ("SI");
            case 8:
                return ("DO#");
            case 9:
                return ("RE#");
            case 10:
                return ("FA#");
            case 11:
                return ("SOL#");
            case 12:
                return ("LA#");
        }

        return("DO");
    }

    public void Drawfromdeck()
    {
        // Refreshes Full first; when every cardsbutton slot is in use, the drawn card is still
        // taken out of gamedeck and lost.
        CheckSpaceinHand();
        // The upper bound is exclusive, so every card of the deck may be drawn.
        int takecard = Random.Range(0, gamedeck.Count);
        if (!Full)
        {
            Card donat = gamedeck[takecard];
            gamedeck.Remove(gamedeck[takecard]);
            HAND.Add(donat);
            // The new card goes into the first hidden slot, index TotalHand, before the count is
            // raised.
            CardInfo cj = cardsbutton[TotalHand].GetComponent<CardInfo>();
            cj.Scale.text = Scaletake(donat.Scale);
            cj.octave.text = donat.octave.ToString();
            cardsbutton[TotalHand].SetActive(true);
            TotalHand += 1;
        }
        else if (Full)
        {
            gamedeck.Remove(gamedeck[takecard]);
        }
    }

    public void FirstDraw(int max)
    {
        for (int i = 0; i < max; i++)
        {
            Drawfromdeck();
        }
    }
    public void CheckSpaceinHand()
    {
        if (TotalHand < cardsbutton.Length)
        {
            Full = false;
        }
        else
        {
            Full = true;
        }
    }

    private void Takedeck()
    {
        foreach (Card card in MYDECK.card)
        {
            gamedeck.Add(card);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        Takedeck();
        // Takedeck must run first so that the five draws take cards from a filled gamedeck.
        FirstDraw(5);
    }

    public void visionControll ()
    {
        Ray ray = camera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        
        // Only colliders on the lay layers within Lengtray units count, and the hit object is
        // expected to carry both a Note and a CardInfo.
        if (Physics.Raycast(ray, out hit, Lengtray, lay))
        {
            if (OnHand != null)
            {
                CheckSpaceinBoard(hit.collider.gameObject.GetComponent<Note>(), hit.collider.gameObject.GetComponent<CardInfo>());
            }
        }
    }
    void Update()
    {
        // canplay gates only clicks and touches; Escape still opens the menu.
        if (canplay)
        {
            if (Input.GetMouseButtonDown(0))
            {

                visionControll();
            }

            if (Input.touchCount > 0)
            {
                // Each touch that begins in this frame casts its own ray.
                foreach (Touch touch in Input.touches)
                {
                    if (touch.phase == TouchPhase.Began)
                    {
                        visionControll();
                    }

                }
            }
        }             
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            menu.SetActive(true);
        }
    }
}
