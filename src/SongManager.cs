/*
 * Runs a match between the two playerInfo entries: index 0 is the human and index 1 the AI. When
 * no song is set, Start takes the song, deck and octave setting from the GameAdmnistration object
 * found by name. It then gives both players the deck and calls StartPhase, which fills the draw
 * piles, deals the first hands and opens the human's turn. StandPhase and EndTurn toggle Canplay
 * and the turn flags, and EndTurn fires Animator triggers for the hand-over. EndGame and Concede
 * lock both players and load scene 1 after five seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class SongManager : MonoBehaviour {

    public bool game=false;
    public bool OctavesDiff;
    public Song actualsong;
    public Deck playersdeck;
    /// <summary>
    /// Copy of the song's pentagram list, filled only when the song comes from GameAdmnistration.
    /// </summary>
    public List<Pentagram> Obj = new List<Pentagram>();
    public playerInfo[] players;
    public Animator anim;
    public int Turn=0;
    public bool Player1Turn;
    public  bool Player2Turn;
    public GameObject DrawMenu;
    private void Start()
    {
        game=true;
        // Only runs when no song was assigned in the inspector; the source object is destroyed
        // once its data is copied.
        if (actualsong == null)
        {
            GameAdmnistration gm = GameObject.Find("GameManager").GetComponent<GameAdmnistration>();
            actualsong= gm.actualsong;
            playersdeck = gm.Playerdeck;
            OctavesDiff = gm.Diff;
            foreach (var item in actualsong.pentagramas)
            {
                Obj.Add(item);
            }
            Destroy(gm.gameObject);
        }
        // Both players get the same Deck asset; each copies its cards into its own lists in
        // ShuffleStartDeck.
        if(playersdeck!=null)
        {
            foreach (var item in players)
            {
                item.deck = playersdeck;
            }
        }

        StartPhase();
    
    }
    public void StartPhase()
    {
        foreach (var item in players)
        {
            item.ShuffleStartDeck();
        }
        // The AI's opening draw skips every text and sprite update.
        players[0].FirstDraw();
        players[1].IAFirstDraw();
        
        StandPhase(true);
    }

    public void StandPhase(bool Player)
    {
        // Turn rises on every call, so it counts the human's turns and the AI's turns alike.
        Turn++;

        if(Player)
        {
            players[0].Canplay= true;
            // Only the human has its draw flag reset and the draw menu shown.
            players[0].ResetDraw();
            DrawMenu.SetActive(true); 
        }
            
        else 
            players[1].Canplay= true;
    }
    public void EndTurn(bool Player)
    {
        if(game)
        {
            
           if(Player)
            {
                players[0].Canplay= false;
                // Drops any selected card before play passes to the AI.
                players[0].ClearHand();
                Player1Turn=false;
                Player2Turn=true;
               // The trigger names must match the Animator controller's parameters.
               anim.SetTrigger("endplayer");
               
               Debug.Log("playerEND");
            }
            else 
            {
                players[1].Canplay= false;
                Player1Turn=true;
                Player2Turn=false;
               anim.SetTrigger("endcpu"); 
               Debug.Log("cpuEND");
            }
        }
    }

    public void EndGame()
    {
        players[0].Canplay= false;
        players[1].Canplay= false;
        Player1Turn=false;
        Player2Turn=false;
        // Five seconds pass before scene 1 loads.
        Invoke("LeaveGame",5f);
        
    }
    void LeaveGame()
    {
        SceneManager.LoadScene(1);
    }
     public void Concede()
    {
        Debug.Log("Gana Cpu");
        players[0].Canplay= false;
        players[1].Canplay= false;
        Player1Turn=false;
        Player2Turn=false;
        Invoke("LeaveGame",5f);
    }
}
