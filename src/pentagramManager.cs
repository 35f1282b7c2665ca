/*
 * Holds the target melody and scores each player against it. Start adds twelve empty Notes to
 * notes. DrawPentagram picks a random Pentagram, copies the scale and octave of each of its notes
 * into notes and shows them on Pencardinfo. The check methods count the positions where a player's
 * board note has the same Scale as the target, store that count and end the game through
 * GameManager once it reaches 12. The octave plays no part in the score.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class pentagramManager : MonoBehaviour
{
    public List<Note> notes;
    public List<Pentagram> Pentagrams;
    public Pentagram pentagram;

    public Image Sprite;
    public List<CardInfo> Pencardinfo;

    public Note[] p1notes;
    public int p1Done;
    public Note[] p2notes;
    public int p2Done;
    private int done;

    // Start is called before the first frame update
    void Start()
    {
        // The loop runs from 0 to 11 inclusive, so twelve notes are added.
        for (int i = 0; i <= 11; i++)
        {
            Note noteAux = new Note();
            notes.Add(noteAux);
        }

    }
    public void DrawPentagram()
    {
        // The upper bound is exclusive, so any of the pentagrams may be chosen.
        int takenote = Random.Range(0, Pentagrams.Count);
        pentagram = Pentagrams[takenote];
        // pentagram.NOTES and Pencardinfo must hold at least notes.Count entries.
        for (int i = 0; i < notes.Count; i++)
        {
            notes[i].Scale = pentagram.NOTES[i].Scale;
            notes[i].octave = pentagram.NOTES[i].octave;
            Pencardinfo[i].Scale.text = Scaletake(pentagram.NOTES[i].Scale);
            Pencardinfo[i].octave.text = pentagram.NOTES[i].octave.ToString();
        }
    }

    /// <summary>
    /// Uses the same mapping as PlayerController.Scaletake, so board labels and hand labels agree.
    /// </summary>
    private string Scaletake(int scale)
    {
        switch (scale)
        {
            case 1:
                return ("DO");
            case 2:
                return ("RE");
            case 3:
                return ("MI");
            case 4:
                return ("FA");
            case 5:
                return ("SOL");
            case 6:
                return ("LA");
            case 7:
                return ("SI");
            case 8:
                return ("DO#");
            case 9:
                return ("RE#");
            case 10:
                return ("FA#");
            case 11:
                return ("SOL#");
            case 12:
                return ("LA#");
        }

        return ("DO");
    }
    public void p1CheckPentagram()
    {
        for (int i = 0; i < notes.Count; i++)
        {
            if (p1notes[i].Scale == notes[i].Scale)
            {
                // done is a scratch counter shared by both checks; it is reset to 0 right after
                // each use so the two scores never mix.
                done += 1;
            }
        }
        p1Done = done;
        done = 0;
        // With the twelve notes from Start, a player reaches 12 only when every position matches;
        // e.g. 9 matches leave p1Done at 9 and the game goes on.
        if (p1Done >= 12)
        {
            GameManager gm = gameObject.GetComponent<GameManager>();
            gm.EndGame(p1Done, p2Done);
        }
    }
    public void p2CheckPentagram()
    {
        for (int i = 0; i < notes.Count; i++)
        {
            if (p2notes[i].Scale == notes[i].Scale)
            {
                done += 1;

            }
        }
        p2Done = done;
        done = 0;
        if (p2Done >= 12)
        {
            GameManager gm = gameObject.GetComponent<GameManager>();
            gm.EndGame(p1Done, p2Done);
        }
    }
}
