/*
 * Editor-made card asset: Scale is a note index from 1 to 12 for note cards, or a signed shift for
 * effect cards.
 */
using UnityEngine;
using UnityEngine.UI;
[CreateAssetMenu(fileName ="new Card" , menuName = "Card")]
public class Card : ScriptableObject 
{
  public char Type;
  public bool resolver;
  
  public int Scale;
  public int octave;

  public int SecondScale;
  public int SecondOctave;

  public float frecuency;
  public Sprite Color;

}
