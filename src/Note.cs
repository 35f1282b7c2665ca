/*
 * Board slot holding a note index and octave; CpuController treats a Scale of 0 as empty.
 */
using UnityEngine;

using UnityEngine.UI;

public class Note : MonoBehaviour 
{
	
	public int Scale;
	public int octave;
}
