/*
 * Editor asset for one staff: a difficulty, its target note cards and a sprite.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName ="new Pentagram" , menuName =  "pentagram")]
public class Pentagram : ScriptableObject 
{
	 public int Difficulty;
	 public  List<Card> NOTES;
	 public Sprite Pensprite;
}
