/*
 * Component whose Start and Update hooks do nothing.
 */
using UnityEngine;

public class Effect : MonoBehaviour 
{

	void Start () 
	{
		
	}
	
	
	void Update ()
	{
		
	}
}
