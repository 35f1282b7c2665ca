/*
 * Tests of the classic mode that send player commands through Host.Do, as the console does, and
 * then read the components the scene built: a full match against the CPU, the phase buttons,
 * refused moves, conceding and quitting, the staff choice and random draws.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class ClassicTests
{
    /// <summary>
    /// The getters run on each use, so they return whatever the current scene holds under these
    /// names.
    /// </summary>
    static PlayerController Player { get { return Find<PlayerController>("Player"); } }
    static pentagramManager Board { get { return Find<pentagramManager>("Game Manager"); } }

    [Fact]
    public void ClassicMatchPlaysToTwelveMatches()
    {
        Classic();
        pentagramManager pm = Board;
        CpuController cpu = Find<CpuController>("CPU");
        Assert.Contains(pm.pentagram, pm.Pentagrams);
        Assert.Equal(5, Player.TotalHand);
        for (int turn = 1; turn <= 20 && pm.p2Done < 12; turn++)
        {
            Host.Do("press Draw");
            // Runs from the last card down, so a card leaving the hand would not shift the index
            // of those still to be checked.
            for (int i = Player.TotalHand - 1; i >= 0; i--)
            {
                int note = Player.HAND[i].Scale;
                // The first empty player cell (Scale 0) whose target has the card's Scale, or -1
                // when there is none; the commands then use 1-based names.
                int cell = Enumerable.Range(0, 12).FirstOrDefault(j => pm.p1notes[j].Scale == 0 && pm.notes[j].Scale == note, -1);
                if (cell < 0) continue;
                Host.Do("press Card" + (i + 1));
                Host.Do("tap P" + (cell + 1));
            }
            if (pm.p1Done == 12) break;
            Host.Do("press EndTurn");
            // Wait runs frames at t = 0.025, 0.075 and so on while t is under the seconds: 20
            // frames here and 64 for 3.2, so the CPU turn has had 1 s and then 4.2 s in all.
            Host.Do("wait 1");
            Assert.True(Find<GameManager>("Game Manager").Player2Turn);
            Host.Do("wait 3.2");
            Assert.True(Find<GameManager>("Game Manager").PlayerTurn);
            if (turn > 1) continue;
            // Checked on the first turn only: every CPU note placed must match the target at its
            // index.
            Assert.Equal(9, cpu.gamedeck.Count);
            Assert.Equal(6 - cpu.TotalHand, pm.p2notes.Count(n => n.Scale != 0));
            Assert.All(pm.p2notes.Where(n => n.Scale != 0), n => Assert.Equal(pm.notes[System.Array.IndexOf(pm.p2notes, n)].Scale, n.Scale));
        }
        Assert.True(pm.p1Done == 12 || pm.p2Done == 12);
        Host.Do("wait 5");
        Assert.Equal(0, Engine.scene);
    }

    [Fact]
    public void PhaseButtonsStepTwoFullTurns()
    {
        Classic();
        TurnBasedSystem turns = Find<TurnBasedSystem>("Phases");
        Assert.Equal((1, 1, 1), (turns.actualTURN, turns.playerturn, turns.ActualPhase));
        Host.Do("press PhaseDraw");
        Assert.Equal(2, turns.ActualPhase);
        Host.Do("press PhaseEnd");
        Assert.Equal((2, 2, 1), (turns.actualTURN, turns.playerturn, turns.ActualPhase));
        Host.Do("press PhaseDraw");
        Host.Do("press PhaseEnd");
        Assert.Equal((3, 1, 1), (turns.actualTURN, turns.playerturn, turns.ActualPhase));
    }

    [Fact]
    public void TakenSpaceEffectCardAndSecondDrawAreRefused()
    {
        Classic();
        pentagramManager pm = Board;
        // Setting Scale by hand marks cell P1 as taken before a note card is played on it.
        pm.p1notes[0].Scale = 5;
        Host.Do("press Card" + (Player.HAND.FindIndex(c => c.Type == 'N') + 1));
        Host.Do("tap P1");
        Assert.Equal(5, pm.p1notes[0].Scale);
        Assert.Equal(5, Player.TotalHand);
        // A one-card deck makes the drawn card known: it lands in the sixth slot, Card6.
        Player.gamedeck = new List<Card> { Host.Asset<Card>("+1") };
        Host.Do("press Draw");
        Host.Do("press Card6");
        Host.Do("tap P2");
        Assert.Equal(0, pm.p1notes[1].Scale);
        Assert.Equal(6, Player.TotalHand);
        Player.gamedeck.Add(Host.Asset<Card>("C4"));
        Host.Do("press Draw");
        Assert.Equal(6, Player.TotalHand);
    }

    [Fact]
    public void ConcedeAndQuitLeaveTheClassicBoard()
    {
        Classic();
        Host.Do("press Quit");
        Assert.True(Application.quit);
        Host.Do("press Concede");
        Assert.False(Player.canplay);
        Host.Do("wait 5");
        Assert.Equal(0, Engine.scene);
    }

    [Fact]
    public void SingleStaffIsDrawn()
    {
        Classic();
        Pentagram only = Host.Asset<Pentagram>("Classic2");
        Board.Pentagrams = new List<Pentagram> { only };
        Board.DrawPentagram();
        Assert.Same(only, Board.pentagram);
    }

    [Fact]
    public void EitherCardOfATwoCardPileIsDrawn()
    {
        Card a = Host.Asset<Card>("C4"), b = Host.Asset<Card>("D4");
        Classic();
        CpuController cpu = Find<CpuController>("CPU");
        var seen = new HashSet<Card>();
        // If each draw picks either card with even odds, 40 draws all giving one card has a chance
        // of 2 × 0.5^40, about 1.8e-12.
        for (int i = 0; i < 40; i++)
        {
            cpu.gamedeck = new List<Card> { a, b };
            cpu.HAND.Clear();
            cpu.TotalHand = 0;
            cpu.DrawFroMdeck();
            seen.Add(cpu.HAND[0]);
        }
        Assert.Equal(2, seen.Count);

        Match(Deck(Many(a, 5)));
        Host.Do("press SkipDraw");
        Place(a, "P1");
        seen.Clear();
        for (int i = 0; i < 40; i++)
        {
            Me.Deck = new List<Card> { a, b };
            Me.DrawRest();
            seen.Add(Me.Hand[4]);
            // Taking the fifth card back out and setting the count to 4 restores the hand for the
            // next draw.
            Me.Hand.RemoveAt(4);
            Me.HandAmount = 4;
        }
        Assert.Equal(2, seen.Count);
    }
}
