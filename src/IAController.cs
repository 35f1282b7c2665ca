/*
 * Plays the CPU's turn as a step machine that Update drives while playerInfo.Canplay is set. It
 * draws, places hand note cards that exactly match empty objective slots, then places near notes
 * within two steps, then applies effect cards that shift a placed note onto its target, may
 * replace wrong notes, and finally ends the turn. Each timed step is scheduled with Invoke after
 * two seconds and guarded by a flag, so Update, which keeps seeing the same step every frame,
 * schedules it once. The placing methods all write to the objective controller's P2Board, move the
 * used card from Hand to DiscardDeck, and then ask ObjectiveConrtoller.CheckDone to score. EndTurn
 * clears every guard and hands control back to SongManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class IAController : MonoBehaviour
{
    // 1 donde tienen que estar
    //2 si esta la un efecto la coloca
    public playerInfo myinfo;
    /// <summary>
    /// Current step of the turn. 0 or any unknown value falls to the default case, which restarts
    /// at 1. The invoked methods set it themselves when they finish, so it can change between
    /// frames without Update touching it.
    /// </summary>
    public int process;
    /// <summary>
    /// Found on the scene object named Objetivo; it supplies the current objective and the CPU's
    /// board, P2Board.
    /// </summary>
    public ObjectiveConrtoller Controlador;
    /// <summary>
    /// Cached objective. Each check reloads it from Controlador.OBJ when null, and
    /// ObjectiveConrtoller.Next sets it back to null so the next objective is picked up.
    /// </summary>
    public Pentagram Obj;
    /// <summary>
    /// Set once PlaceCorrect has been scheduled, so the two-second wait in step 4 doesn't queue it
    /// again on every frame; step 5 clears it to allow another round.
    /// </summary>
    public bool DonePlacing;
    /// <summary>
    /// Guards the EndTurn invoke in step 12 the same way DonePlacing guards PlaceCorrect.
    /// </summary>
    public bool AlreadyCalled;

    // Start is called before the first frame update
    void Awake()
    {
        // Both lookups run in Awake, so playerInfo must sit on this object and a scene object
        // named Objetivo must exist; GameObject.Find returns null otherwise, and the GetComponent
        // call then throws.
        myinfo = gameObject.GetComponent<playerInfo>();
        Controlador = GameObject.Find("Objetivo").GetComponent<ObjectiveConrtoller>();


    }

    // Update is called once per frame
    void Update()
    {
       // Nothing runs while Canplay is false. EndTurn clears it, so the machine sits idle until
       // Canplay is set again for the next turn.
       if(myinfo.Canplay)
        {
            switch (process)
            {
                // Either result moves on to the draw step. The call only loads Obj on the first
                // pass and writes its log output.
                case 1:  //mira que hay en los espacios  y actua
                    if (CheckObjective())
                    {
                        process++;
                    }
                    else
                    {
                        process++;
                    }
                    break;
                case 2:
                    // TurnDraw sets NormalDraw and advances process, so this runs once per turn;
                    // EndTurn clears NormalDraw again.
                    if (!myinfo.NormalDraw)
                    {
                        TurnDraw();
                    }
                    break;
                case 3:  //mira que hay en los espacios  y actua
                    // Exact fits go to PlaceCorrect; without one the CPU skips to near-note
                    // placement.
                    if (CheckObjective())
                    {
                        process=4;
                    }
                    else
                    {
                        process = 5;
                    }
                    break;
                case 4:
                    if (!DonePlacing)
                    {
                        DonePlacing = true;
                        // Invoke finds the method by its name two seconds later. Renaming
                        // PlaceCorrect, PlaceCloser or EndTurn without changing the string leaves
                        // process stuck on that step, because only the invoked method moves it on.
                        Invoke("PlaceCorrect", 2);
                    }
                    break;
                case 5:
                    // If an exact fit still remains after PlaceCorrect, the guard is cleared and
                    // step 4 runs another pass; the loop ends once CheckObjective finds none.
                    if (CheckObjective())
                    {
                        DonePlacing = false;
                        process = 4;
                    }
                    else
                    {
                        process = 6;
                    }
                    break;
                case 6:
                    // close guards the PlaceCloser invoke the same way DonePlacing guards
                    // PlaceCorrect.
                    if (!close)
                    {
                        close = true;
                        Invoke("PlaceCloser", 2);
                    }
                    break;
                case 7:
                    // PlaceCloser runs twice per turn. The first visit here clears close and
                    // returns to step 6 for a second pass with the smaller hand; the second visit
                    // goes on to effects.
                    if (!repeat)
                    {
                        process = 6;
                        repeat = true;
                        close = false;

                    }
                    else
                    {
                        process = 8;
                    }
                    break;                  
                case 8:
                    
                    // Step 9 runs only when some effect card can shift a placed note exactly onto
                    // its target; otherwise the CPU goes straight to replacement.
                    if (CheckEffects())
                    {
                        process = 9;
                    }
                    else
                    {
                        process = 10;
                    }
                    break;
                case 9:
                    // ModifySelfCards is called directly, not through Invoke, and sets process to
                    // 10 itself. The flag keeps it to one call per turn.
                    if (!ModifySelf)
                    {
                        ModifySelf = true;
                        ModifySelfCards();
                    }
                    break;

                case 10:

                    // RemplaceCards sets process to 12 when it finishes, so this branch runs once.
                    if (CheckObjective())
                    {
                        RemplaceCards();
                    }
                    else
                    {
                        process = 12;
                    }
                    break;
                case 11:
                    break;
                case 12:
                    // Ending waits two seconds like the other timed steps; AlreadyCalled stops
                    // repeated scheduling during the wait.
                    if (!AlreadyCalled)
                    {
                        AlreadyCalled = true;
                        Invoke("EndTurn", 2);
                    }
                    break;
                default:
                    // EndTurn sets process to 0, so every turn passes through here and moves to 1
                    // on its first frame.
                    process = 1;
                    break;
            }
        }
    }

    /// <summary>
    /// Returns true when a note card ('N') in hand has the same Scale as objective note j while the
    /// CPU's slot j is still empty (n is 0). Example: the hand holds a 5, the objective notes are
    /// 3, 5 and 8, and P2Board[1].n is 0, so it returns true. Effect cards are ignored and octaves
    /// are not compared.
    /// </summary>
    public bool CheckObjective()
    {
        
        // Loads the objective lazily; after Next sets Obj to null, this picks up the new one.
        if(Obj == null)
        {
            Obj = Controlador.OBJ;
            Debug.Log("nuevo objetivo de cpu");
        }
        for (int i = 0; i < myinfo.HandAmount; i++)
        {
            if(myinfo.Hand[i].Type == 'N')
            {
                // Slot j on P2Board pairs with objective note j, so a card only fits the slot of
                // the note it equals.
                for (int j = 0; j < Obj.NOTES.Count; j++)
                {
                    if (myinfo.Hand[i].Scale == Obj.NOTES[j].Scale)
                    {
                        Debug.Log("tiene una carta igual");
                        if (Controlador.P2Board[j].n == 0)
                        {
                            Debug.Log("hay carta en mano");
                            return true;
                        }
                    }
                }
            }
            
        }

        Debug.Log("mala mano cpu");
        return false;
    }

    /// <summary>
    /// Returns true when an effect card ('E'), whose Scale works as a signed offset, added to a
    /// filled slot's n gives that slot's objective Scale. Example: the slot holds n 3, the
    /// objective is 5 and the effect is +2; 3 + 2 = 5, so it returns true.
    /// </summary>
    public bool CheckEffects()
    {
        if (Obj == null)
        {
            Obj = Controlador.OBJ;
            Debug.Log("nuevo objetivo de cpu");
        }
        for (int i = 0; i < myinfo.HandAmount; i++)
        {
            if (myinfo.Hand[i].Type == 'E')
            {
                for (int j = 0; j < Controlador.P2Board.Length; j++)
                {
                    // Slots with n 0 are empty and there is nothing to shift.
                    if (Controlador.P2Board[j].n != 0)
                    {
                        if (myinfo.Hand[i].Scale + Controlador.P2Board[j].n == Obj.NOTES[j].Scale)
                        {
                            Debug.Log("CPU puede Modificar");
                            return true;
                        }
                    }
                }
            }
        }
        Debug.Log("no efectos utilizables en mano");
        return false;
    }

    /// <summary>
    /// Looks for a hand note card equal to objective note j whose slot j already holds a different
    /// nonzero note, and puts the card over it. The slot's n and o become the card's Scale and
    /// octave, and its text and sprite are redrawn. The previous card is only overwritten in the
    /// slot; this method moves it nowhere else. After the scan it sets process to 12 and asks the
    /// controller to score the board.
    /// </summary>
    void RemplaceCards()
    {
        for (int i = 0; i < myinfo.HandAmount; i++)
        {
            // INHAND holds the card under consideration and is set back to null once that card is
            // played.
            myinfo.INHAND = myinfo.Hand[i];
            for (int j = 0; j < Obj.NOTES.Count; j++)
            {
                if (myinfo.Hand[i].Scale == Obj.NOTES[j].Scale)
                {

                    if (Controlador.P2Board[j].n != 0 && Controlador.P2Board[j].n != Obj.NOTES[j].Scale)
                    {
                        if (myinfo.INHAND.Type == 'N')
                        {
                            Debug.Log("reemplazo " + Controlador.P2Board[j].n + " por un " + myinfo.Hand[i].Scale);
                            // Only a note card replaces, and only the card the slot holds.
                            if (Controlador.P2Board[j].CardOnSpace != null)
                            {
                                Controlador.P2Board[j].CardOnSpace = myinfo.INHAND;
                                Controlador.P2Board[j].n = Controlador.P2Board[j].CardOnSpace.Scale;
                                Controlador.P2Board[j].o = Controlador.P2Board[j].CardOnSpace.octave;
                                Controlador.P2Board[j].N.text = Scaletake(Controlador.P2Board[j].n);
                                Controlador.P2Board[j].O.text = Controlador.P2Board[j].o.ToString();
                                Controlador.P2Board[j].cardimage.sprite = Controlador.P2Board[j].CardOnSpace.Color;
                                myinfo.INHAND = null;
                                // The played card goes to DiscardDeck and leaves Hand. handUI
                                // slots are shown by count, so hiding the last active one keeps
                                // the visible slots equal to HandAmount after the decrement.
                                myinfo.DiscardDeck.Add(myinfo.Hand[i]);
                                myinfo.Hand.Remove(myinfo.Hand[i]);
                                myinfo.handUI[myinfo.HandAmount - 1].SetActive(false);
                                myinfo.HandAmount--;
                                // break leaves the objective scan, so one card fills at most one
                                // slot.
                                break;
                            }
                        }
                    }
                    else
                    {
                        continue;
                    }

                }
            }
        }
        process = 12;
        // CheckDone scores the side chosen by myinfo.player1 and may call Next, which clears both
        // boards and sets this CPU's Obj back to null.
        ObjectiveConrtoller Objective = GameObject.Find("Objetivo").GetComponent<ObjectiveConrtoller>();
        Objective.CheckDone(myinfo.player1);
    }
    public int[] emptySpace;
    /// <summary>
    /// Marks that the second PlaceCloser pass has been queued; EndTurn clears it.
    /// </summary>
    public bool repeat;
    public bool close;
    /// <summary>
    /// Keeps ModifySelfCards to one call per turn; EndTurn clears it.
    /// </summary>
    public bool ModifySelf;
    setting config;
    /// <summary>
    /// Invoked two seconds after step 4. For each hand note card it finds the objective note with
    /// an equal Scale whose slot is empty (n is 0 and there is no card), and plays the card there.
    /// The slot's o comes from the card, so in octave mode the slot counts only if the card's
    /// octave also matches. It then sets process to 5, so Update looks for more exact fits, and
    /// requests scoring.
    /// </summary>
    private void PlaceCorrect()
    {
        if (Obj == null)
        {
            Obj = Controlador.OBJ;
        }
        for (int i = 0; i < myinfo.HandAmount; i++)
        {
            myinfo.INHAND = myinfo.Hand[i];
            for (int j = 0; j < Obj.NOTES.Count; j++)
            {
                if (myinfo.Hand[i].Scale == Obj.NOTES[j].Scale)
                {
                    if (Controlador.P2Board[j].n == 0)
                    {
                        if(myinfo.INHAND.Type == 'N' && Controlador.P2Board[j].CardOnSpace == null)
                        {
                            Controlador.P2Board[j].CardOnSpace = myinfo.INHAND;
                            Controlador.P2Board[j].n = Controlador.P2Board[j].CardOnSpace.Scale;
                            Controlador.P2Board[j].o = Controlador.P2Board[j].CardOnSpace.octave;
                            Controlador.P2Board[j].N.text = Scaletake(Controlador.P2Board[j].n);
                            Controlador.P2Board[j].O.text = Controlador.P2Board[j].o.ToString();
                            Controlador.P2Board[j].cardimage.sprite = Controlador.P2Board[j].CardOnSpace.Color;
                            myinfo.INHAND = null;
                            myinfo.DiscardDeck.Add(myinfo.Hand[i]);
                            myinfo.Hand.Remove(myinfo.Hand[i]);
                            myinfo.handUI[myinfo.HandAmount - 1].SetActive(false);
                            myinfo.HandAmount--;
                            break;
                        }
                        
                    }
                    else
                    {
                        continue;
                    }
                    
                }
            }
        }
        process = 5;
        ObjectiveConrtoller Objective = GameObject.Find("Objetivo").GetComponent<ObjectiveConrtoller>();
        Objective.CheckDone(myinfo.player1);
    }
    /// <summary>
    /// Invoked from step 6. For each note card in hand it scans the empty slots and plays the card
    /// into the first slot whose objective Scale is two above, one above, two below or one below
    /// the card, checked in that order for each slot. Example: card 3 and objective 5 in an empty
    /// slot give 3 + 2 = 5, so the 3 goes there. The slot keeps the card's own Scale in n, which
    /// CheckEffects can later shift onto the target. Differences are plain arithmetic with no wrap,
    /// so 12 and 1 are not near.
    /// </summary>
    private void PlaceCloser() {
        Debug.Log("buscando carta cercana");
        if (Obj == null)
        {
            Obj = Controlador.OBJ;
        }
        for (int i = 0; i < myinfo.HandAmount; i++)
        {
            myinfo.INHAND = myinfo.Hand[i];
            if(myinfo.INHAND.Type == 'N')
            {
                for (int j = 0; j < Obj.NOTES.Count; j++)
                {
                    if (Controlador.P2Board[j].n == 0)
                    {
                        Debug.Log(myinfo.Hand[i].Scale + "escala aprox fijada");
                        if (myinfo.Hand[i].Scale + 2 == Obj.NOTES[j].Scale)
                        {
                            Debug.Log("tiene carta aproximada");
                            if (Controlador.P2Board[j].CardOnSpace == null)
                            {
                                Controlador.P2Board[j].CardOnSpace = myinfo.INHAND;
                                Controlador.P2Board[j].n = Controlador.P2Board[j].CardOnSpace.Scale;
                                Controlador.P2Board[j].o = Controlador.P2Board[j].CardOnSpace.octave;
                                Controlador.P2Board[j].N.text = Scaletake(Controlador.P2Board[j].n);
                                Controlador.P2Board[j].O.text = Controlador.P2Board[j].o.ToString();
                                Controlador.P2Board[j].cardimage.sprite = Controlador.P2Board[j].CardOnSpace.Color;
                                myinfo.INHAND = null;
                                myinfo.DiscardDeck.Add(myinfo.Hand[i]);
                                myinfo.Hand.Remove(myinfo.Hand[i]);
                                myinfo.handUI[myinfo.HandAmount - 1].SetActive(false);
                                myinfo.HandAmount--;
                                // break ends the slot scan for this card. Without it, the later
                                // checks would read Hand[i], which after the removal is already
                                // the next card.
                                break;
                            }
                        }
                        if (myinfo.Hand[i].Scale + 1 == Obj.NOTES[j].Scale)
                        {
                            Debug.Log("tiene carta aproximada");
                            if (Controlador.P2Board[j].CardOnSpace == null)
                            {
                                Controlador.P2Board[j].CardOnSpace = myinfo.INHAND;
                                Controlador.P2Board[j].n = Controlador.P2Board[j].CardOnSpace.Scale;
                                Controlador.P2Board[j].o = Controlador.P2Board[j].CardOnSpace.octave;
                                Controlador.P2Board[j].N.text = Scaletake(Controlador.P2Board[j].n);
                                Controlador.P2Board[j].O.text = Controlador.P2Board[j].o.ToString();
                                Controlador.P2Board[j].cardimage.sprite = Controlador.P2Board[j].CardOnSpace.Color;
                                myinfo.INHAND = null;
                                myinfo.DiscardDeck.Add(myinfo.Hand[i]);
                                myinfo.Hand.Remove(myinfo.Hand[i]);
                                myinfo.handUI[myinfo.HandAmount - 1].SetActive(false);
                                myinfo.HandAmount--;
                                break;
                            }
                        }
                        if (myinfo.Hand[i].Scale - 2 == Obj.NOTES[j].Scale)
                        {
                            Debug.Log("tiene carta aproximada");
                            if (Controlador.P2Board[j].CardOnSpace == null)
                            {
                                Controlador.P2Board[j].CardOnSpace = myinfo.INHAND;
                                Controlador.P2Board[j].n = Controlador.P2Board[j].CardOnSpace.Scale;
                                Controlador.P2Board[j].o = Controlador.P2Board[j].CardOnSpace.octave;
                                Controlador.P2Board[j].N.text = Scaletake(Controlador.P2Board[j].n);
                                Controlador.P2Board[j].O.text = Controlador.P2Board[j].o.ToString();
                                Controlador.P2Board[j].cardimage.sprite = Controlador.P2Board[j].CardOnSpace.Color;
                                myinfo.INHAND = null;
                                myinfo.DiscardDeck.Add(myinfo.Hand[i]);
                                myinfo.Hand.Remove(myinfo.Hand[i]);
                                myinfo.handUI[myinfo.HandAmount - 1].SetActive(false);
                                myinfo.HandAmount--;
                                break;
                            }
                        }
                        if (myinfo.Hand[i].Scale - 1 == Obj.NOTES[j].Scale)
                        {
                            Debug.Log("tiene carta aproximada");
                            if (Controlador.P2Board[j].CardOnSpace == null)
                            {
                                Controlador.P2Board[j].CardOnSpace = myinfo.INHAND;
                                Controlador.P2Board[j].n = Controlador.P2Board[j].CardOnSpace.Scale;
                                Controlador.P2Board[j].o = Controlador.P2Board[j].CardOnSpace.octave;
                                Controlador.P2Board[j].N.text = Scaletake(Controlador.P2Board[j].n);
                                Controlador.P2Board[j].O.text = Controlador.P2Board[j].o.ToString();
                                Controlador.P2Board[j].cardimage.sprite = Controlador.P2Board[j].CardOnSpace.Color;
                                myinfo.INHAND = null;
                                myinfo.DiscardDeck.Add(myinfo.Hand[i]);
                                myinfo.Hand.Remove(myinfo.Hand[i]);
                                myinfo.handUI[myinfo.HandAmount - 1].SetActive(false);
                                myinfo.HandAmount--;
                                break;
                            }
                        }
                    }
                    else
                    {
                        continue;
                    }

                }
            }
           

            
        }
        // Step 7 decides whether this was the first or the second pass.
        process = 7;
        ObjectiveConrtoller Objective = GameObject.Find("Objetivo").GetComponent<ObjectiveConrtoller>();
        Objective.CheckDone(myinfo.player1);
    }
    /// <summary>
    /// Plays effect cards onto the CPU's own filled slots. For each effect card it takes the first
    /// slot whose n plus the card's Scale equals that slot's objective Scale, and adds the offset
    /// to n. Only n and o change; the card in the slot keeps its own Scale, and CheckDone compares
    /// n. It relies on CheckEffects in step 8 having loaded Obj, and it sets process to 10 at the
    /// end.
    /// </summary>
    private void ModifySelfCards() {
        for (int i = 0; i < myinfo.HandAmount; i++)
        {
            if(myinfo.Hand[i].Type == 'E')
            {
                myinfo.INHAND = myinfo.Hand[i];
                for (int j = 0; j < Controlador.P2Board.Length; j++)
                {
                    if (Controlador.P2Board[j].n != 0)
                    {
                        if (myinfo.Hand[i].Scale + Controlador.P2Board[j].n == Obj.NOTES[j].Scale)
                        {
                            Debug.Log("CPU  modificara " + Controlador.P2Board[j].n + " para hacer un " + Obj.NOTES[j].Scale);

                            // An offset of 0 matches neither branch and changes nothing. Positive
                            // offsets raise n and negative ones lower it.
                            if (myinfo.INHAND.Scale >= 1)
                            {
                                // Results up to 12 stay in the same octave, for example n 3 plus 2
                                // gives 5.
                                if (Controlador.P2Board[j].n + myinfo.INHAND.Scale <= 12)
                                {
                                    Controlador.P2Board[j].n = Controlador.P2Board[j].n + myinfo.INHAND.Scale;
                                    Controlador.P2Board[j].N.text = Scaletake(Controlador.P2Board[j].n);
                                    myinfo.INHAND = null;
                                    myinfo.DiscardDeck.Add(myinfo.Hand[i]);
                                    myinfo.Hand.Remove(myinfo.Hand[i]);
                                    myinfo.handUI[myinfo.HandAmount - 1].SetActive(false);
                                    myinfo.HandAmount--;
                                    break;
                                }
                                else
                                {
                                    if (Controlador.P2Board[j].o < 8)
                                    {
                                        // Going past 12 wraps n by twelve and raises o: n 11
                                        // plus 3 gives n 2, octave up one, and o stops at 8.
                                        if (Controlador.P2Board[j].n + myinfo.INHAND.Scale >= 12)
                                        {
                                            Controlador.P2Board[j].n = Controlador.P2Board[j].n + myinfo.INHAND.Scale - 12;
                                            Controlador.P2Board[j].o++;
                                            Controlador.P2Board[j].N.text = Scaletake(Controlador.P2Board[j].n);
                                            Controlador.P2Board[j].O.text = Controlador.P2Board[j].o.ToString();
                                            myinfo.INHAND = null;
                                            myinfo.DiscardDeck.Add(myinfo.Hand[i]);
                                            myinfo.Hand.Remove(myinfo.Hand[i]);
                                            myinfo.handUI[myinfo.HandAmount - 1].SetActive(false);
                                            myinfo.HandAmount--;
                                            break;
                                        }
                                    }
                                }
                                // Reached only when no change was applied, because every branch
                                // that applies a change breaks out first.
                                Debug.Log("algo anda mal");

                            }
                            else if (myinfo.INHAND.Scale <= -1)
                            {
                                // Only results above 0 stay in the octave, for example n 5 minus 2
                                // gives 3. A result of 0 or below goes to the wrap, so n stays
                                // within 1 to 12.
                                if (Controlador.P2Board[j].n + myinfo.INHAND.Scale > 0)
                                {
                                    Controlador.P2Board[j].n = Controlador.P2Board[j].n + myinfo.INHAND.Scale;
                                    Controlador.P2Board[j].N.text = Scaletake(Controlador.P2Board[j].n);
                                    myinfo.INHAND = null;
                                    myinfo.DiscardDeck.Add(myinfo.Hand[i]);
                                    myinfo.Hand.Remove(myinfo.Hand[i]);
                                    myinfo.handUI[myinfo.HandAmount - 1].SetActive(false);
                                    myinfo.HandAmount--;
                                    break;
                                }
                                else
                                {
                                    if (Controlador.P2Board[j].o > 0)
                                    {
                                        if (Controlador.P2Board[j].n + myinfo.INHAND.Scale <= 0)
                                        {
                                            // Going to 0 or below wraps n by twelve and lowers o:
                                            // n 2 minus 3 gives n 11, octave down one, and o stops
                                            // at 0.
                                            Controlador.P2Board[j].n = Controlador.P2Board[j].n + myinfo.INHAND.Scale + 12;
                                            Controlador.P2Board[j].o--;
                                            Controlador.P2Board[j].N.text = Scaletake(Controlador.P2Board[j].n);
                                            Controlador.P2Board[j].O.text = Controlador.P2Board[j].o.ToString();
                                            myinfo.INHAND = null;
                                            myinfo.DiscardDeck.Add(myinfo.Hand[i]);
                                            myinfo.Hand.Remove(myinfo.Hand[i]);
                                            myinfo.handUI[myinfo.HandAmount - 1].SetActive(false);
                                            myinfo.HandAmount--;
                                            break;
                                        }
                                    }
                                }
                                Debug.Log("algo anda mal");
                            }
                            
                            // Leaves the slot scan after the first matching slot, whether or not
                            // the offset was applied, so each effect card is tried on one slot
                            // only.
                            break;
                        }
                    }
                }
            }
        }
        // Step 10 then checks for exact fits and replacements.
        process = 10;
        ObjectiveConrtoller Objective = GameObject.Find("Objetivo").GetComponent<ObjectiveConrtoller>();
        Objective.CheckDone(myinfo.player1);
    }
    /// <summary>
    /// Draws once per turn. With five or fewer cards it calls IADrawChange when no hand note fits
    /// an empty slot, and IADrawRest when one does; with more than five it draws nothing.
    /// NormalDraw is set and process advanced in every case, so step 2 is not entered again this
    /// turn.
    /// </summary>
    private void TurnDraw()
    {
        if (myinfo.HandAmount <= 5)
        {
            if (!CheckObjective())
            {
                myinfo.IADrawChange();
            }
            else
            {
                myinfo.IADrawRest();
            }

        }
        else
        {
            Debug.Log("la ia no robo y no se pro que // puede que tenga mano mas de 5");
        }
        myinfo.NormalDraw = true;
        process++;
    }
    /// <summary>
    /// Invoked from step 12. It clears Canplay and every per-turn guard and sets process to 0, so
    /// the next time Canplay is set the machine starts again at step 1. It then passes the turn to
    /// the SongManager on the Objetivo object.
    /// </summary>
    void EndTurn()
    {
        SongManager song = GameObject.Find("Objetivo").GetComponent<SongManager>();
        myinfo.Canplay = false;
        myinfo.NormalDraw = false;
        DonePlacing = false;
        AlreadyCalled = false;
        close = false;
        repeat = false;
        ModifySelf = false;
        process = 0;
        song.EndTurn(false);
    }
    /// <summary>
    /// Turns a note number from 1 to 12 into its name: letter names when the Settings object's
    /// Cifrado is 1, solfège names otherwise. For example, 8 gives G or SOL. Any other number,
    /// including 0, gives C or DO. It uses the same table as ObjectiveConrtoller.Scaletake, so the
    /// two must change together, and it looks up Settings on every call.
    /// </summary>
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
        else
        {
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

}
