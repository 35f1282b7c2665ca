/*
 * Holds game options as an asset made from the Create menu entry "Settings".
 */
using UnityEngine;


[CreateAssetMenu(fileName = "new Settings", menuName = "Settings")]
public class Settings : ScriptableObject
{
    //Idiomas
    public int idioma;

    public int Cifrado;
    public bool Sonido;
    public bool Resolver;
    // 0 = Latinoamericano
    // 1 = Anglofono
}
