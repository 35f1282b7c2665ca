/*
 * Steps a two-player turn cycle through counters and log messages. Start runs StandPhase and then
 * EndPhase, which leaves player 1 in phase 1, the draw phase. Drawcard moves phase 1 to phase 2
 * through Setphase, and EndPhase at phase 2 passes the turn and returns to phase 1. NormalDraw is
 * cleared by Drawphase and set again by Drawcard, so each turn accepts one draw.
 */
using UnityEngine;
using UnityEngine.UI;
public class TurnBasedSystem : MonoBehaviour
{
    public int actualTURN;
    public int ActualPhase;
    public int playerturn = 1;
    public bool NormalDraw = true;
    public bool candraw;
    // Start is called before the first frame update
    void Start()
    {
        StandPhase();
        EndPhase();
    }

    private void StandPhase()
    {
        // Counts every StandPhase, including the one Start runs.
        actualTURN++;
        if(playerturn == 1)
        {
            Debug.Log("player 1 listo");
        }
        else if(playerturn == 2)
        {
            Debug.Log("player 2 listo");
        }
            ActualPhase += 1;
        Debug.Log("turn " + turn);
    }

    private void Drawphase()
    {
        if(playerturn == 1 && NormalDraw)
        {
            NormalDraw = false;
            Debug.Log("player 1 roba carta");
        }
        else if(playerturn == 2 && NormalDraw)
        {
            NormalDraw = false;
            Debug.Log("player 2 roba carta");
        }
        ActualPhase += 1;
    }

    private void Setphase()
    {
        if (playerturn == 1)
        {
            Debug.Log("player 1 jugando");
        }
        else if (playerturn == 2)
        {
            Debug.Log("player 2 jugando");
        }
            ActualPhase += 1;
    }

    /// <summary>
    /// StandPhase raises ActualPhase to 1, then the reset to 0 and Drawphase start the next turn
    /// in the draw phase, 1.
    /// </summary>
    public void EndPhase()
    {
        // Called before phase 2, EndPhase keeps the same player and only returns to phase 1.
        if (playerturn == 1 && ActualPhase == 2)
        {
            Debug.Log("player 1 termino turno");
            playerturn = 2;
            StandPhase();
        }
        else if (playerturn == 2 && ActualPhase == 2)
        {
            Debug.Log("player 2 termino turno");
            playerturn = 1;
            StandPhase();
        }
        ActualPhase = 0;
        Drawphase();
    }

    public void Drawcard()
    {
            // Accepts a draw only in phase 1 after Drawphase cleared NormalDraw; setting it back
            // lets the next Drawphase clear it again.
            if(NormalDraw == false && ActualPhase == 1)
        {
            NormalDraw = true;
            Setphase();
        }
    }

    public Text turn;
}
