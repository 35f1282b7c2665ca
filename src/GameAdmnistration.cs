/*
 * Holds the chosen song, deck and difficulty flag on an object that DontDestroyOnLoad keeps across
 * scene loads, so these selections outlive the scene that set them.
 */
using UnityEngine;


public class GameAdmnistration : MonoBehaviour
{
    public Song actualsong;
    public bool Diff;
    public Deck Playerdeck;


    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public void SelecSong(Song s)
    {
        actualsong = s;
    }

    public void Selecdeck(Deck d) { Playerdeck = d; }

    public void Difficultychange(bool d) { Diff = d;
        
    }
        
}
