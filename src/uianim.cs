using UnityEngine;
using UnityEngine.UI;
public class uianim : MonoBehaviour
{
    private bool ad; //activa el turno del jugador azul o rojo

    /// <summary>
    /// Passing 1 selects one side and any other value the other side, then restarts standby on the
    /// SongManager found on the object named Objetivo.
    /// </summary>
    public void pasedeturno(int n)
    {
        SongManager sm = GameObject.Find("Objetivo").GetComponent<SongManager>();
        if(n == 1)
        {
            ad = true;
        }
        else
        {
            ad = false;
        }
        sm.StandPhase(ad);                
    }
}
