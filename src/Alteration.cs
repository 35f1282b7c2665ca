/*
 * Component that stores one public integer level on its game object.
 */
using UnityEngine;
using UnityEngine.UI;
public class Alteration : MonoBehaviour 
{
    public int AltLVL;
}
