/*
 * Drives a button's Animator: enabling fires the trigger "On" plus Num and clears Selected, UI
 * selection sets Selected, and Deselected clears it again.
 */
using UnityEngine;
using UnityEngine.EventSystems;



public class buttnonamin : MonoBehaviour , ISelectHandler
{
	public Animator animatir;
	public char Num;

	

	// Use this for initialization
	void Awake () 
		{
		animatir = gameObject.GetComponent<Animator>();
	}
			private void OnEnable()
		{
	       animatir.SetTrigger("On" + Num);
		   animatir.SetBool("Selected", false);
		}
		private void OnDisable()
		{
		}

		public void OnSelect(BaseEventData eventData)
		{
		animatir.SetBool("Selected", true);
	}

	void Start ()
		{

	}
	public void Deselected()
		{
		animatir.SetBool("Selected", false);
	}

	 void Update ()
		{

	}
}
