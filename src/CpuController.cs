/*
 * Drives the computer opponent. At Start it copies MYDECK into gamedeck and draws five cards.
 * While CanPlay is set, Update reads GameManager's phase every frame. In phase 2 it asks
 * GameManager to draw for it. Two seconds later it places each hand card whose Scale matches a
 * pentagram note into the matching empty Space slot. Two seconds after that it has
 * pentagramManager check the board and ends its turn. Step and STD carry this sequence from frame
 * to frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CpuController : MonoBehaviour 
{
	/// <summary>
	/// Holds the card being placed and is cleared as soon as the placement is done.
	/// </summary>
	public Card OnHand;
	public Deck MYDECK;
	public  List<Card> gamedeck;
	/// <summary>
	/// Kept equal to HAND.Count; CanPlace loops up to it, so it must change with every Add and
	/// Remove.
	/// </summary>
	public int TotalHand=0;
	public  List<Card> HAND = new List<Card>();
	public bool Full;
    public bool STD = true;
    public bool CanPlay = false;
    /// <summary>
    /// Copy of GameManager.Phase, refreshed by CheckPhase on each frame of the CPU's turn.
    /// </summary>
    int phase;

    public int Step;
    /// <summary>
    /// Board slots indexed like the pentagram's NOTES; a Scale of 0 marks a slot as empty.
    /// </summary>
    public Note[] Space;
    public Pentagram Obj;
	public void DrawFroMdeck()
	{
		// The int Random.Range upper bound is exclusive, so any card may be chosen.
		int selector= Random.Range(0, gamedeck.Count);
		// A full hand of 15 takes no card, but STD and Step are still reset below, so the turn
		// sequence goes on.
		CheckSpaceinHand();
		if (!Full )
		{
			Card takecard = gamedeck[selector];
			gamedeck.Remove(gamedeck[selector]);
			HAND.Add(takecard);
			TotalHand ++;
		}
        
        STD = true;
        Step =1;
        
		
	}
	public void FirstDraw(int max)
	{
		for (int i = 0; i < max; i++)
		{
			DrawFroMdeck();
		}
	}
	void Takedeck()
	{
		foreach (var item in MYDECK.card)
		{
			gamedeck.Add(item);
		}
	}
	void Start () 
	{
		
		Takedeck();
		FirstDraw(5);
	}
	public void CheckSpaceinHand()
	{
		// 15 cards is the CPU's hand limit.
		if(TotalHand<15)
		{
			Full=false;
		}else 
		{
			Full=true;
		}
	}
	void CheckPhase()
	{
		// The lookup is by name, so the scene object must be called exactly Game Manager.
		GameManager Gm = GameObject.Find("Game Manager").GetComponent<GameManager>();
		phase = Gm.Phase;
	}
	void Update ()
	{

		if(CanPlay)
		{
			CheckPhase();

			// In the draw phase the computer draws, then places or changes after two seconds.
			// Update runs every frame, so a call is queued only while none is pending, and what is
			// pending is cancelled when the turn ends.
			if(phase==2 )


			{
				GameManager Gm = GameObject.Find("Game Manager").GetComponent<GameManager>();
				Gm.CPUDrawCard();
				if (Step <= 1 && !IsInvoking())
				{
					Invoke("CanPlace",2);
				}
				if (Step>=2 && !IsInvoking())
				{
					Invoke("CanChange",2);
				}
				if (!STD)
				{
				Gm.CpuEndTurn();
				CancelInvoke();
				}
			}
		}
	}

    void CanPlace()
    {   if(Obj==null)
        {
        Obj= GameObject.Find("Game Manager").GetComponent<pentagramManager>().pentagram;
        }

    
		for (int i = 0; i < TotalHand; i++)
		{
			// Checks all 12 pentagram notes; the first match with an empty slot fills that slot
			// and breaks to the next hand card.
			for (int j = 0; j < 12; j++)
			{
				if(HAND[i].Scale == Obj.NOTES[j].Scale)
				{
					if(Space[j].Scale==0)
					{
						OnHand =HAND[i];

						Space[j].GetComponent<Image>().color=Color.red;
						Space[j].Scale = HAND[i].Scale;
						Space[j].octave = HAND[i].octave;
						
						Space[j].gameObject.GetComponent<CardInfo>().Scale.text = Scaletake(HAND[i].Scale);
						Space[j].gameObject.GetComponent<CardInfo>().octave.text = HAND[i].octave.ToString();

						Space[j].GetComponent<Image>().color =Color.white;
						// Removing inside the loop shifts HAND, so i steps back to the card that
						// moved into its place.
						HAND.Remove(HAND[i]);
						TotalHand --;
						i--;
						OnHand =null;
					break;
					}
				}
				else 
				{
				}
			}
		}
        // Step becomes 2, so the next Update queues CanChange instead of another CanPlace.
        Step ++;
    }
    /// <summary>
    /// Delayed single placement: fills slot i from hand card j after time seconds. Its index order
    /// is the reverse of CanPlace's.
    /// </summary>
    IEnumerator PlaceCard(int i ,int j,float time)
    {

			yield return new WaitForSeconds(time);
			Space[i].Scale = HAND[j].Scale;
			Space[i].octave = HAND[j].octave;
			
			Space[i].gameObject.GetComponent<CardInfo>().Scale.text = Scaletake(HAND[j].Scale);
			Space[i].gameObject.GetComponent<CardInfo>().octave.text = HAND[j].octave.ToString();

			Space[i].GetComponent<Image>().color =Color.white;
			HAND.Remove(HAND[j]);
			TotalHand --;
			OnHand =null;
        Debug.Log("recibio "+i+"/"+j);

    }

    void CanChange()
    {
    

        // Step 0 and STD false make the next Update end the turn and cancel the CanPlace it has
        // just queued.
        Step=0; 
        pentagramManager pm = GameObject.Find("Game Manager").GetComponent<pentagramManager>();
        pm.p2CheckPentagram();
        STD =false;
       

    }
    /// <summary>
    /// Maps note indices 1 to 12 to solfege names; any other value shows DO.
    /// </summary>
    string Scaletake(int scale)
    {
        switch (scale)
        {
           case 1: return "DO";      
           case 2: return "RE";      
           case 3: return "MI";      
           case 4: return "FA";      
           case 5: return "SOL";     
           case 6: return "LA";      
           case 7: return "SI";      
           case 8: return "DO#";     
           case 9: return "RE#";     
           case 10: return "FA#";     
           case 11: return "SOL#";     
           case 12: return "LA#";     
           default: return "DO";
        }
    }
}
