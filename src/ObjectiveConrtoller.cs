/*
 * Runs the objective side of a round: it takes objectives one by one from SongManager's Obj list,
 * shows the current one on ObjBoard and scores each player's board against it. CheckDone counts
 * the slots whose n, plus o when Octaves is on, match the objective card at the same index; a full
 * match awards a point and calls Next. Next loads the following objective, clears both boards,
 * redraws, restarts the SongManager phase and makes the CPU reload its objective. Once the list is
 * used up, it ends the game with a victory or defeat animation instead.
 */
using UnityEngine;

public class ObjectiveConrtoller : MonoBehaviour
{

    public int Type;
    public bool Octaves;
    public GameObject[] ObjType;



    public Pentagram OBJ;
    /// <summary>
    /// Index of the next objective to load from SongManager.Obj, not of the one currently shown.
    /// </summary>
    public int ActualOBJ;
    public Space[] ObjBoard;
    public Space[] P1Board;
    public Space[] P2Board;
    public int P1Points;
    public int P2Points;


    public int P1Done;
    public int P2Done;
    /// <summary>
    /// Scratch counter for CheckDone, reset to 0 after each count.
    /// </summary>
    public int done;

    public Animator anim;
    bool winner;

    setting config;

    /// <summary>
    /// Scores one side. Only slots holding a card count, and slot i is compared with ObjBoard[i].
    /// Example: a three-note objective with two matching slots gives P1Done 2 and no point; with
    /// all three it adds a point and moves on through Next.
    /// </summary>
    public void CheckDone(bool Player1)
    {
        if (Player1)
        {
            for (int i = 0; i < OBJ.NOTES.Count; i++)
            {
                if (P1Board[i].CardOnSpace != null)
                {
                    if (Octaves)
                    {
                        if (P1Board[i].n == ObjBoard[i].CardOnSpace.Scale && P1Board[i].o == ObjBoard[i].CardOnSpace.octave)
                        {
                            done++;
                        }
                    }
                    else if (P1Board[i].n == ObjBoard[i].CardOnSpace.Scale)
                    {
                        done++;
                    }
                }

            }
            P1Done = done;
            done = 0;

            if (P1Done >= OBJ.NOTES.Count)
            {
                Debug.Log("completado");
                anim.SetTrigger("done");
                P1Points++;
                Next();

            }
        }
        else
        {
            for (int i = 0; i < OBJ.NOTES.Count; i++)
            {
                if (P2Board[i].CardOnSpace != null)
                {
                    if (Octaves)
                    {
                        if (P2Board[i].n == ObjBoard[i].CardOnSpace.Scale && P2Board[i].o == ObjBoard[i].CardOnSpace.octave)
                        {
                            done++;
                        }
                    }
                    else if (P2Board[i].n == ObjBoard[i].CardOnSpace.Scale)
                    {
                        done++;
                    }

                }

            }
            P2Done = done;
            done = 0;

            if (P2Done >= OBJ.NOTES.Count)
            {
                Debug.Log("completado2");
                anim.SetTrigger("done");
                P2Points++;
                Next();


            }

        }

    }

    void NextObj()
    {
        SongManager song = gameObject.GetComponent<SongManager>();
        // Octave checking is refreshed from SongManager each time an objective loads.
        Octaves = song.OctavesDiff;
            

        // Example: with three objectives, ActualOBJ goes 0, 1, 2, 3. The fourth call finds 3 not
        // below 3 and declares the winner, leaving OBJ on the last objective.
        if (ActualOBJ < song.Obj.Count)
        {
           
            OBJ = song.Obj[ActualOBJ];
            ActualOBJ++;
        }
        else
        {
            CheckWinner();
        }
    }

    void PlaceObjective()
    {
      
        // All slots are cleared first, so a shorter objective leaves no old cards in the trailing
        // slots.
        for (int i = 0; i < ObjBoard.Length; i++)
        {
            ObjBoard[i].CardOnSpace = null;
            ObjBoard[i].cardimage.sprite = null;
            ObjBoard[i].N.text = string.Empty;
            ObjBoard[i].O.text = string.Empty;
            ObjBoard[i].F.text = string.Empty;
        }

        for(int i = 0; i < OBJ.NOTES.Count; i++)
        {
            ObjBoard[i].CardOnSpace = OBJ.NOTES[i];
            ObjBoard[i].cardimage.sprite = OBJ.NOTES[i].Color;
            ObjBoard[i].N.text = Scaletake(OBJ.NOTES[i].Scale);
            if (Octaves)
            {
                ObjBoard[i].O.text = OBJ.NOTES[i].octave.ToString();
            }
            else
            {
                ObjBoard[i].O.text = string.Empty;
            }
        }
    }

    string Scaletake(int scale)
    {
        setting conf = GameObject.Find("Settings").GetComponent<setting>();
        int cif = conf.config.Cifrado;
        if (cif == 1)
        {
            switch (scale)
            {
                case 1:
                    return "C";
                case 2:
                    return "C#";
                case 3:
                    return "D";
                case 4:
                    return "D#";
                case 5:
                    return "E";
                case 6:
                    return "F";
                case 7:
                    return "F#";
                case 8:
                    return "G";
                case 9:
                    return "G#";
                case 10:
                    return "A";
                case 11:
                    return "A#";
                case 12:
                    return "B";
                default:
                    return "C";
            }
        }
        else {
            switch (scale)
            {
                case 1:
                    return "DO";
                case 2:
                    return "DO#";
                case 3:
                    return "RE";
                case 4:
                    return "RE#";
                case 5:
                    return "MI";
                case 6:
                    return "FA";
                case 7:
                    return "FA#";
                case 8:
                    return "SOL";
                case 9:
                    return "SOL#";
                case 10:
                    return "LA";
                case 11:
                    return "LA#";
                case 12:
                    return "SI";
                default:
                    return "DO";
            }
        }
        
    }

    // Start is called before the first frame update
    void Start()
    {
        // An objective already set in the Inspector is kept; otherwise the first one is loaded.
        if(OBJ == null)
        {
            NextObj();
        }
        if (OBJ != null)
        {

            PlaceObjective();
        }
    }

    public void Clear()
    {
        // Loops over ObjBoard.Length, so both player boards need at least that many slots. n 0 is
        // what the CPU treats as an empty slot.
        for(int i =0; i < ObjBoard.Length; i++)
        {
            P1Board[i].CardOnSpace = null;
            P1Board[i].N.text = string.Empty;
            P1Board[i].O.text = string.Empty;
            P1Board[i].cardimage.sprite = null;
            P1Board[i].n = 0;
            P1Board[i].o = 0;

            P2Board[i].CardOnSpace = null;
            P2Board[i].N.text = string.Empty;
            P2Board[i].O.text = string.Empty;
            P2Board[i].cardimage.sprite = null;
            P2Board[i].n = 0;
            P2Board[i].o = 0;
        }
    }

    /// <summary>
    /// Redraws note names after the notation setting changes; player slots are redrawn only when
    /// they hold a card.
    /// </summary>
    public void Fixcifrado()
    {
        for (int i = 0; i < OBJ.NOTES.Count; i++)
        {
            if (P1Board[i].CardOnSpace != null)
            {
                P1Board[i].N.text = Scaletake(P1Board[i].n);
            }
            ObjBoard[i].N.text = Scaletake(ObjBoard[i].CardOnSpace.Scale);
            if (P2Board[i].CardOnSpace != null)
            {
                P2Board[i].N.text = Scaletake(P2Board[i].n);
            }
        }
    }

    public void Next()
    {
        // NextObj runs first because it is what sets winner when the list is exhausted.
        NextObj();
        if (!winner)
        {
            Clear();
            PlaceObjective();
            SongManager song = gameObject.GetComponent<SongManager>();
            song.StartPhase();
            IAController ia = song.players[1].GetComponent<IAController>();
            // Clearing the CPU's cached objective makes its next check reload OBJ; the CPU is
            // taken to be players[1].
            ia.Obj = null;
        }
        else
        {
            SongManager song = gameObject.GetComponent<SongManager>();
            song.EndGame();
        }
    }
    public void CheckWinner()
    {
        winner = true;
        // Ties count as defeat: victory plays only when P1Points is strictly above P2Points, so a
        // 2 to 2 score plays defeat.
        if(P1Points > P2Points)
        {
            anim.SetTrigger("victory");
        }
        else
        {
            anim.SetTrigger("defeat");
        }
    }

}
