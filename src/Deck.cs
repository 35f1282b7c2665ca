/*
 * Editor-made asset holding the list of cards a side starts with.
 */
using System.Collections.Generic;
using UnityEngine;
[CreateAssetMenu(fileName ="My Deck" , menuName =  "Deck")]
public class Deck : ScriptableObject 
{
    public  List<Card> card;
}
