using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes as a player does: typed commands, and the menu's own calls for a
/// test's own deck or song.
/// </summary>
static class Play
{
    public static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static playerInfo Me { get { return Find<playerInfo>("Player"); } }
    public static ObjectiveConrtoller Goal { get { return Find<ObjectiveConrtoller>("Objetivo"); } }
    public static Space Cell(string name) { return Find<Space>(name); }

    public static void Menu()
    {
        Host.Start();
        Host.Do("tap");
    }

    public static void Match(Deck deck = null, Song song = null, params string[] presses)
    {
        Menu();
        GameAdmnistration admin = Find<GameAdmnistration>("GameManager");
        if (deck != null) admin.Selecdeck(deck);
        if (song != null) admin.SelecSong(song);
        foreach (string button in presses) Host.Do("press " + button);
        Host.Do("press Play");
    }

    public static void Classic()
    {
        Menu();
        Host.Do("press Classic");
    }

    public static Card Card(char type, int scale, int octave = 4)
    {
        Card card = ScriptableObject.CreateInstance<Card>();
        card.Type = type;
        card.Scale = scale;
        card.octave = octave;
        return card;
    }

    public static Deck Deck(params Card[] cards)
    {
        Deck deck = ScriptableObject.CreateInstance<Deck>();
        deck.card.AddRange(cards);
        return deck;
    }

    public static Song Song(params Card[][] staves)
    {
        Song song = ScriptableObject.CreateInstance<Song>();
        foreach (Card[] notes in staves)
        {
            Pentagram staff = ScriptableObject.CreateInstance<Pentagram>();
            staff.NOTES.AddRange(notes);
            song.pentagramas.Add(staff);
        }
        return song;
    }

    // Presses the hand slot that holds the card, then taps the space.
    public static void Place(Card card, string space)
    {
        Host.Do("press Card" + (Me.Hand.IndexOf(card) + 1));
        Host.Do("tap " + space);
    }

    public static bool Set(string name, string parameter)
    {
        return Find<Animator>(name).GetBool(parameter);
    }

    public static Card[] Many(Card card, int count)
    {
        return Enumerable.Repeat(card, count).ToArray();
    }
}
