/*
 * Holds the UI Text fields that show a card's type, note, octave and frequency.
 */
using UnityEngine;
using UnityEngine.UI;
public class CardInfo : MonoBehaviour
{
    public Text Type;
    public Text Scale;
    public Text octave;
    public Text Frecuency;
}
