/*
 * Drives the card game end to end through Host's typed commands and the Play helpers, then checks
 * scene numbers, board cells, hands, scores and UI objects. Each test builds its own session with
 * Menu, Classic or Match, optionally with its own deck or song. Placing a card always takes two
 * steps, pressing the hand slot and tapping a space, and placement is refused until the draw menu
 * is closed. The tests rely on scene 0 being the title, 1 the menu and 2 the screen shown after a
 * victory.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class MatchTests
{
    /// <summary>
    /// Scales here run from 1 (DO) to 12 (as with b4 below), and the Card helper gives every card
    /// octave 4 unless told otherwise.
    /// </summary>
    static readonly Card C4 = Card('N', 1), D4 = Card('N', 3), E4 = Card('N', 5), F4 = Card('N', 6);
    /// <summary>
    /// An 'E' card shifts the scale of the note it lands on, so Up2 on C4 gives 1 + 2 = 3, which
    /// reads "RE".
    /// </summary>
    static readonly Card Up2 = Card('E', 2);

    [Fact]
    public void TouchOnTheTitleOpensTheMenu()
    {
        Host.Start();
        // A one second wait must not leave the title, so only the tap changes the scene.
        Host.Do("wait 1");
        Assert.Equal(0, Engine.scene);
        Host.Do("tap");
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void MenuChoicesReachTheMatch()
    {
        Classic();
        // Conceding from Classic and waiting five seconds returns to the menu, so these presses
        // set up a second, fresh match.
        Host.Do("press Concede");
        Host.Do("wait 5");
        Host.Do("tap");
        foreach (string button in new[] { "Song2", "Deck2", "Octaves", "Play" }) Host.Do("press " + button);
        SongManager song = Find<SongManager>("Objetivo");
        Assert.Same(Host.Asset<Song>("Song2"), song.actualsong);
        Assert.Same(Host.Asset<Deck>("Deck2"), Me.deck);
        Assert.True(Goal.Octaves);
        Assert.Same(Host.Asset<Pentagram>("Staff3"), Goal.OBJ);
        // Pressing Play removes the menu's GameManager, while the song, deck and octave choices
        // survive on the match objects.
        Assert.Null(GameObject.Find("GameManager"));
    }

    [Fact]
    public void NotationSwitchRedrawsBoardAndHand()
    {
        Match(Deck(C4, D4, E4, F4, Up2), null, "Notation");
        Assert.Equal("C", Cell("T1").N.text);
        Host.Do("press SkipDraw");
        Place(D4, "P1");
        // The Notation button exists only in camera view B, so View has to be pressed before it.
        Host.Do("press View");
        Host.Do("press Notation");
        Assert.Equal("DO", Cell("T1").N.text);
        Assert.Equal("RE", Cell("P1").N.text);
        // Hand slots are named Card1 to Card5 by position, so the slot is the hand index plus one.
        Assert.Equal("FA", Find<CardInfo>("Card" + (Me.Hand.IndexOf(F4) + 1)).Scale.text);
    }

    [Fact]
    public void MatchStartsWithHandsTargetAndDrawMenu()
    {
        Match();
        Assert.Equal(5, Me.HandAmount);
        // Five cards drawn and eleven left means the default deck holds sixteen cards.
        Assert.Equal(11, Me.Deck.Count);
        Assert.Equal(5, Find<playerInfo>("CPU").HandAmount);
        Assert.Equal("DO", Cell("T1").N.text);
        Assert.True(Me.Canplay);
        Assert.True(GameObject.Find("DrawMenu").activeSelf);
        Assert.True(GameObject.Find("Card5").activeSelf);
    }

    [Fact]
    public void DrawChangesTheHandThenTopsUpToFive()
    {
        Match(Deck(C4, D4, E4, F4, Card('N', 2), Card('N', 4), Card('N', 10), Card('N', 12)));
        Host.Do("press DrawChange");
        Assert.Equal(5, Me.HandAmount);
        // Eight cards minus the five in hand leaves three, and the hand is still five after the
        // exchange.
        Assert.Equal(3, Me.Deck.Count);
        Assert.Null(GameObject.Find("DrawMenu"));
        Place(Me.Hand.First(c => c.Type == 'N'), "P1");
        Host.Do("press EndTurn");
        Host.Do("wait 20");
        // Playing one card leaves four, and the hand is topped up only when DrawRest is pressed on
        // the next turn.
        Assert.Equal(4, Me.HandAmount);
        Host.Do("press DrawRest");
        Assert.Equal(5, Me.HandAmount);
    }

    [Fact]
    public void DrawChangeAfterACompletedTargetShowsOnlyFiveSlots()
    {
        Match(Deck(Many(C4, 7).Concat(new[] { D4, E4, F4 }).ToArray()), Song(new[] { C4 }, new[] { Card('N', 10) }));
        Host.Do("press SkipDraw");
        Place(C4, "P1");
        // Completing a target grows the hand to eight cards.
        Assert.Equal(8, Me.HandAmount);
        Host.Do("press EndTurn");
        Host.Do("wait 20");
        Host.Do("press DrawChange");
        // Of the slots Card1 to Card8, only 1 to 5 exist after the exchange.
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Enumerable.Range(1, 8).Where(i => GameObject.Find("Card" + i) != null));
        string[] names = { "DO", "RE", "MI", "FA" };
        // Each hand card is mapped to its name by its position in C4, D4, E4, F4, and the names
        // must match the labels of slots 1 to 5 in hand order.
        Assert.Equal(Me.Hand.Select(c => names[new[] { C4, D4, E4, F4 }.ToList().IndexOf(c)]),
            Enumerable.Range(1, 5).Select(i => Find<CardInfo>("Card" + i).Scale.text));
    }

    [Fact]
    public void NoteThenEffectOnOwnSpace()
    {
        Match(Deck(C4, D4, E4, F4, Up2));
        Host.Do("press SkipDraw");
        Place(C4, "P1");
        Assert.Equal((1, 4, "DO"), (Cell("P1").n, Cell("P1").o, Cell("P1").N.text));
        Place(Up2, "P1");
        Assert.Equal((3, 4, "RE"), (Cell("P1").n, Cell("P1").o, Cell("P1").N.text));
        Assert.Equal(3, Me.HandAmount);
    }

    [Fact]
    public void PlacementRules()
    {
        Match(Deck(C4, D4, E4, F4, Up2));
        // The draw menu is still open, so this placement is refused.
        Place(C4, "P1");
        Assert.Null(Cell("P1").CardOnSpace);
        Host.Do("press SkipDraw");
        // C1 belongs to the computer, so the card is not placed and stays selected as INHAND.
        Place(C4, "C1");
        Assert.Null(Cell("C1").CardOnSpace);
        Assert.Same(C4, Me.INHAND);
        Host.Do("tap P1");
        Place(D4, "P1");
        Assert.Same(D4, Cell("P1").CardOnSpace);
        Assert.Equal(3, Cell("P1").n);
        Assert.Equal(new[] { C4, D4 }, Me.DiscardDeck);
    }

    [Fact]
    public void EffectCarriesTheOctaveUpToEight()
    {
        Card aSharp = Card('N', 11), cSharp = Card('N', 2), top = Card('N', 11, 8), up3 = Card('E', 3), down3 = Card('E', -3);
        Match(Deck(aSharp, cSharp, top, up3, down3));
        Host.Do("press SkipDraw");
        Place(top, "P3");
        // Raising scale 11 in octave 8 by three would go past octave 8, so the cell keeps (11, 8)
        // and up3 stays in the hand.
        Place(up3, "P3");
        Assert.Equal((11, 8), (Cell("P3").n, Cell("P3").o));
        Assert.Contains(up3, Me.Hand);
        Host.Do("tap P1");
        Place(aSharp, "P1");
        Place(up3, "P1");
        // Scale 11 + 3 = 14 wraps to 2 and carries the octave from 4 to 5.
        Assert.Equal((2, 5, "DO#", "5"), (Cell("P1").n, Cell("P1").o, Cell("P1").N.text, Cell("P1").O.text));
        Place(cSharp, "P2");
        Place(down3, "P2");
        // Scale 2 - 3 = -1 wraps to 11 and drops the octave from 4 to 3.
        Assert.Equal((11, 3, "LA#"), (Cell("P2").n, Cell("P2").o, Cell("P2").N.text));
    }

    [Fact]
    public void TargetsScoreThenVictoryAndBackToMenu()
    {
        Match(Deck(Many(C4, 10)), Song(new[] { C4 }, new[] { C4 }));
        Host.Do("press SkipDraw");
        Place(C4, "P1");
        Assert.Equal(1, Goal.P1Points);
        // A matched note scores a point, moves to the second target and clears the cell.
        Assert.Equal(2, Goal.ActualOBJ);
        Assert.Null(Cell("P1").CardOnSpace);
        Host.Do("press SkipDraw");
        Place(C4, "P1");
        Assert.True(Set("Turno", "victory"));
        // The victory scene appears within five seconds and gives way to the menu shortly after.
        Host.Do("wait 4.9");
        Assert.Equal(2, Engine.scene);
        Host.Do("wait 0.2");
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void OctavesCountOnlyOnHardDifficulty()
    {
        Card b4 = Card('N', 12), up1 = Card('E', 1);
        Song high = Song(new[] { Card('N', 1, 5) });
        Match(Deck(C4, b4, up1, D4, E4), high, "Octaves");
        Host.Do("press SkipDraw");
        Place(C4, "P1");
        // With Octaves on, C4 in octave 4 does not match the octave 5 target.
        Assert.Equal(0, Goal.P1Points);
        Place(b4, "P1");
        // b4 (12, 4) plus one wraps to (1, 5), which does match and scores.
        Place(up1, "P1");
        Assert.Equal((1, 5), (Cell("P1").n, Cell("P1").o));
        Assert.Equal(1, Goal.P1Points);
        // Without Octaves the same C4 scores straight away.
        Match(Deck(C4, b4, up1, D4, E4), high);
        Host.Do("press SkipDraw");
        Place(C4, "P1");
        Assert.Equal(1, Goal.P1Points);
    }

    [Fact]
    public void TieCountsAsDefeat()
    {
        Match(Deck(Many(C4, 10)), Song(new[] { C4 }, new[] { C4 }));
        Host.Do("press SkipDraw");
        Place(C4, "P1");
        Host.Do("press EndTurn");
        Host.Do("wait 6");
        // The computer also scores once, and equal points end the match as a defeat.
        Assert.Equal((1, 1), (Goal.P1Points, Goal.P2Points));
        Assert.True(Set("Turno", "defeat"));
        Host.Do("wait 5");
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void EndTurnHandsOverToTheComputerAndBack()
    {
        Match(Deck(Many(D4, 5)));
        Host.Do("press SkipDraw");
        Host.Do("press EndTurn");
        Assert.False(Me.Canplay);
        Assert.True(Find<playerInfo>("CPU").Canplay);
        Host.Do("wait 20");
        Assert.True(Me.Canplay);
        Assert.False(Find<playerInfo>("CPU").Canplay);
        // One player turn and one computer turn leave Turn at 3.
        Assert.Equal(3, Find<SongManager>("Objetivo").Turn);
        Assert.True(GameObject.Find("DrawMenu").activeSelf);
    }

    [Fact]
    public void ComputerPlacesExactThenCloseNotesAndAppliesEffects()
    {
        Card fSharp = Card('N', 7), b4 = Card('N', 12), down2 = Card('E', -2);
        Match(Deck(C4, E4, fSharp, down2, b4), Song(new[] { C4, D4, Card('N', 8) }));
        Host.Do("press SkipDraw");
        Host.Do("press EndTurn");
        Host.Do("wait 20");
        // The computer puts C4 on C1 as an exact match, then E4 on C2 lowered by two to 3, and F#
        // (7) on C3 as the closest note to scale 8.
        Assert.Equal((1, 3, 7), (Cell("C1").n, Cell("C2").n, Cell("C3").n));
        Assert.Equal("RE", Cell("C2").N.text);
        // The computer plays from the same test deck, so only b4 is left in its hand.
        Assert.Equal(new[] { b4 }, Find<playerInfo>("CPU").Hand);
        Assert.True(Me.Canplay);
    }

    [Fact]
    public void ConcedeReturnsToTheMenu()
    {
        Match();
        Host.Do("esc");
        Host.Do("press Concede");
        Assert.False(Me.Canplay);
        Host.Do("wait 5");
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void EscapeOpensThePauseMenu()
    {
        Match();
        Host.Do("esc");
        Assert.True(GameObject.Find("Pause").activeSelf);
        Host.Do("press Resume");
        Assert.Null(GameObject.Find("Pause"));
        Classic();
        Host.Do("esc");
        Assert.NotNull(GameObject.Find("Pause"));
    }

    [Fact]
    public void CameraCyclesThreeViews()
    {
        Match();
        CameraMovment cam = Find<CameraMovment>("Main Camera");
        Host.Do("press View");
        // In view B the first overlay image is fully transparent, EndTurn is hidden and Notation
        // is shown, and view A restores them.
        Assert.Equal(cam.ViewB, cam.transform.position);
        Assert.Equal(0f, cam.images[0].color.a);
        Assert.Null(GameObject.Find("EndTurn"));
        Assert.NotNull(GameObject.Find("Notation"));
        Host.Do("press View");
        Assert.Equal(cam.ViewC, cam.transform.position);
        Host.Do("press View");
        Assert.Equal(cam.ViewA, cam.transform.position);
        Assert.Equal(1f, cam.images[0].color.a);
        Assert.NotNull(GameObject.Find("EndTurn"));
        Assert.Null(GameObject.Find("Notation"));
    }

    [Fact]
    public void BoardCellShowsACardOnlyWhenEmpty()
    {
        Match();
        Card a4 = Host.Asset<Card>("A4");
        Cell("P4").PlaceCard(a4);
        // A second card on an occupied space is ignored.
        Cell("P4").PlaceCard(C4);
        Assert.Same(a4, Cell("P4").CardOnSpace);
        // A direct PlaceCard call writes the numeric scale, octave and frequency into the cell's
        // labels.
        Assert.Equal(("10", "4", a4.frecuency.ToString()), (Cell("P4").N.text, Cell("P4").O.text, Cell("P4").F.text));
        Assert.Same(a4.Color, Cell("P4").GetComponent<UnityEngine.UI.Image>().sprite);
    }

    [Fact]
    public void MenuButtonsShowAndKeepSelection()
    {
        Menu();
        // The first song and Classic start with their On flags set, and choosing Song2 moves the
        // selection away from Song1.
        Assert.True(Set("Song1", "On1"));
        Assert.True(Set("Classic", "On8"));
        Host.Do("press Song2");
        Assert.True(Set("Song2", "Selected"));
        Assert.False(Set("Song1", "Selected"));
    }
}
