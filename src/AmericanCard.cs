/*
 * Editor-made card asset with a type, a letter note, octave, flat flag, a second note, frequency
 * and sprite.
 */
using UnityEngine;
using UnityEngine.UI;
[CreateAssetMenu(fileName ="new Card" , menuName = "AmericanCard")]
public class AmericanCard : ScriptableObject 
{
  public char Type;
  public bool resolver;
  
  public char Scale;
  public  int Octave;
  public bool Bemol;

  public char SecondScale;
  public  int SecondOctave;

  public float frecuency;
  public Sprite Color;

}
