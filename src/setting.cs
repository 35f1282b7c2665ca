/*
 * Switches the Cifrado value of the shared Settings asset between 0 and 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class setting : MonoBehaviour
{
    public Settings config;

    public void cambiocifrado()
    {
        // Any value other than 0 becomes 0.
        if(config.Cifrado == 0)
        {
            config.Cifrado = 1;
        }
        else
        {
            config.Cifrado = 0;
        }
    }
}
