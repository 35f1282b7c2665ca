/*
 * Board slot for one card, showing its sprite, note, octave and frequency. PlaceCard fills it only
 * when it is empty, but playerInfo also writes CardOnSpace, n and o directly. Awake takes the
 * Image on the same object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Space : MonoBehaviour 
{
	public Card CardOnSpace;
    public Image cardimage;
    public Text N;
    public int n;
    public Text O;
    public int o;
    public Text F;
    public bool PlayerSide; 
    public void PlaceCard(Card card)
    {
        if(CardOnSpace == null)
		{
			CardOnSpace= card;
			cardimage.sprite = CardOnSpace.Color;
			N.text = CardOnSpace.Scale.ToString();
			O.text = CardOnSpace.octave.ToString();
			F.text = CardOnSpace.frecuency.ToString();
		}
    }
	private void Awake() 
	{
	    cardimage = gameObject.GetComponent<Image>();
    }
}
