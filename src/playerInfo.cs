/*
 * Holds one side's cards and hand UI. The human uses FirstDraw, DrawRest and DrawChange; the AI
 * uses the IA variants, which skip text and sprite updates. ShuffleStartDeck copies the deck asset
 * into the working Deck list. Draws move random cards from Deck into Hand and turn on handUI
 * slots, with HandAmount as the count both must match. GetCard selects a hand card and PlaceCard
 * plays it onto a board Space: note cards occupy a slot on the player's side, and effect cards
 * shift a slot's note, wrapping octaves. Used cards go to DiscardDeck, and ResetDeck returns them
 * to Deck.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class playerInfo : MonoBehaviour 
{
    public bool Canplay = false;
	public bool NormalDraw = false;
    public Deck deck;
	/// <summary>
	/// Working draw pile: draws remove from it, and ResetDeck refills it from DiscardDeck.
	/// </summary>
	public  List<Card> Deck= new List<Card>();
    /// <summary>
    /// Staging list used only inside ShuffleStartDeck; it is empty between calls.
    /// </summary>
    public List<Card> temporalDeck = new List<Card>();
    /// <summary>
    /// Set after the first ShuffleStartDeck, so the asset is copied once and later calls recycle
    /// discards instead.
    /// </summary>
    bool shuf=false;
	public  List<Card> DiscardDeck= new List<Card>();
	/// <summary>
	/// Card picked with GetCard, or null when none is picked; a successful play clears it.
	/// </summary>
	public Card INHAND;
	public List<Card> Hand= new List<Card>();
	/// <summary>
	/// Number of active handUI slots, kept equal to Hand.Count. Each draw writes to
	/// handUI[HandAmount] before incrementing it.
	/// </summary>
	public int HandAmount=0;
	/// <summary>
	/// Set by CHECKspaceINhand once HandAmount reaches handUI.Length.
	/// </summary>
	public bool Full=false;	
	public GameObject[] handUI;
	/// <summary>
	/// Index in Hand of INHAND. PlaceCard discards the card at this index, and deselect skips it.
	/// </summary>
	public int CardInhand;
    public bool player1;
    setting config;

    public void ShuffleStartDeck()
    {
        if(!shuf)
        {
            for (int i = 0; i < deck.card.Count; i++)
            {
                temporalDeck.Add(deck.card[i]);
            }
            shuf=true;
            
        }
        else
        {
            ResetDeck();   
        }
        // Deck is appended to, not cleared, and order is kept; randomness comes only from the
        // random pick at each draw.
        for (int i = 0; i < temporalDeck.Count; i++)
        {
            Deck.Add(temporalDeck[i]);
        }
        temporalDeck.Clear();
    }
	
	public void ResetDraw()
	{
		NormalDraw=false;
	}
	public void SkipDraw()
	{
		NormalDraw=true;
	}
	/// <summary>
	/// Tops the hand up to five cards.
	/// </summary>
	public void DrawRest()
	{
		// For example, HandAmount 3 gives rest 2.
		int rest= 5-HandAmount;
		// Discards are folded back when Deck holds no more than rest cards, for example 2 cards
		// left for rest 2.
		if (Deck.Count<=rest)
		{
			ResetDeck();
		}

		if(!Full)
		{
			for (int i = 0; i < rest; i++)
			{
				// The hand limit is handUI.Length; once it is reached, the remaining passes take
				// nothing.
				CHECKspaceINhand();
				if (!Full)
				{
					// The int Random.Range excludes its upper bound, so any card of Deck may be picked.
					int selector = Random.Range(0, Deck.Count);
					Card takecard = Deck[selector];
					Deck.Remove(Deck[selector]);
					Hand.Add(takecard);
					// The new card goes into handUI[HandAmount] before the increment, which is the
					// first unused slot.
					CardInfo info = handUI[HandAmount].GetComponent<CardInfo>();
					info.Scale.text=Scaletake(takecard.Scale);
					info.octave.text= takecard.octave.ToString();
					Image image = handUI[HandAmount].GetComponent<Image>();
                    image.sprite = takecard.Color;
					handUI[HandAmount].SetActive(true);
					HandAmount++;
				}
			}
			
		}
		
		// Rewrites every slot from Hand, so effect cards end up showing their signed form from
		// resethand rather than the note name written above.
		for (int i = 0; i < HandAmount; i++)
		{
			Image image = handUI[i].GetComponent<Image>();
			image.sprite = Hand[i].Color;
			resethand(handUI[i].GetComponent<CardInfo>(),Hand[i]);	
		}
		// NormalDraw being true is what lets PlaceCard act this turn.
		NormalDraw=true;
		deselect();
	}
	/// <summary>
	/// Puts the whole hand back into Deck and draws up to five fresh cards.
	/// </summary>
	public void DrawChange()
	{
		// With one card or none left, discards return first; hand cards added below can be drawn
		// again at once.
		if (Deck.Count<=1)
		{
			ResetDeck();
		}
		// Each pass hides the last active slot, so when HandAmount started equal to Hand.Count it
		// ends at zero with every slot off.
		for (int i = 0; i < Hand.Count; i++)
		{
			Deck.Add(Hand[i]);
			handUI[HandAmount-1].SetActive(false);
			HandAmount--;
		}
		Hand.Clear();
		for (int i = 0; i < 5; i++)
		{
			CHECKspaceINhand();
			if (!Full)
			{
				int selector = Random.Range(0, Deck.Count);
				Card takecard = Deck[selector];
				Deck.Remove(Deck[selector]);
				Hand.Add(takecard);
				CardInfo info = handUI[HandAmount].GetComponent<CardInfo>();
				info.Scale.text=Scaletake(takecard.Scale);
				info.octave.text= takecard.octave.ToString();
				Image image = handUI[HandAmount].GetComponent<Image>();
                image.sprite = takecard.Color;
				handUI[HandAmount].SetActive(true);
				HandAmount++;
			}
		}
		for (int i = 0; i < HandAmount; i++)
		{
			Image image = handUI[i].GetComponent<Image>();
			image.sprite = Hand[i].Color;
			resethand(handUI[i].GetComponent<CardInfo>(),Hand[i]);
		}
		NormalDraw=true;
		deselect();
	}
	public void FirstDraw()
	{
		for (int i = 0; i < 5; i++)
		{
			CHECKspaceINhand();
			if (!Full)
			{
				int selector = Random.Range(0, Deck.Count);
				Card takecard = Deck[selector];
				Deck.Remove(Deck[selector]);

				Hand.Add(takecard);
					CardInfo info = handUI[HandAmount].GetComponent<CardInfo>();
				info.Scale.text=Scaletake(takecard.Scale);
				info.octave.text= takecard.octave.ToString();
				Image image = handUI[HandAmount].GetComponent<Image>();
				image.sprite = takecard.Color;
				handUI[HandAmount].SetActive(true);
				HandAmount++;
			}
		}
		for (int i = 0; i < HandAmount; i++)
		{
			Image image = handUI[i].GetComponent<Image>();
			image.sprite = Hand[i].Color;
			resethand(handUI[i].GetComponent<CardInfo>(),Hand[i]);
		}
		// Full is forced true after resethand cleared it above; while it stays true, DrawRest's
		// guard skips drawing.
		Full=true;
		NormalDraw=true;
		deselect();
	}
	public void IADrawRest()
	{
		int rest= 5-HandAmount;
		if (Deck.Count<=rest)
		{
			ResetDeck();
		}

		if(!Full)
		{
			for (int i = 0; i < rest; i++)
			{
				CHECKspaceINhand();
				if (!Full)
				{
					int selector = Random.Range(0, Deck.Count);
					Card takecard = Deck[selector];
					Deck.Remove(Deck[selector]);
					Hand.Add(takecard);
					// Only the slot is switched on; no text or sprite is written for AI cards.
					handUI[HandAmount].SetActive(true);
					HandAmount++;
				}
			}
			
		}
	}
	/// <summary>
	/// AI version of DrawChange, with no UI text, sprite or selection updates.
	/// </summary>
	public void IADrawChange()
	{
		if (Deck.Count<=1)
		{
			ResetDeck();
		}
		for (int i = 0; i < Hand.Count; i++)
		{
			Deck.Add(Hand[i]);
			handUI[HandAmount-1].SetActive(false);
			HandAmount--;
		}
		Hand.Clear();
		for (int i = 0; i < 5; i++)
		{
			CHECKspaceINhand();
			if (!Full)
			{
				int selector = Random.Range(0, Deck.Count);
				Card takecard = Deck[selector];
				Deck.Remove(Deck[selector]);
				Hand.Add(takecard);
				handUI[HandAmount].SetActive(true);
				HandAmount++;
			}
		}

	}
	public void IAFirstDraw()
	{
		for (int i = 0; i < 5; i++)
		{
			CHECKspaceINhand();
			if (!Full)
			{
				int selector = Random.Range(0, Deck.Count);
				Card takecard = Deck[selector];
				Deck.Remove(Deck[selector]);

				Hand.Add(takecard);
				handUI[HandAmount].SetActive(true);
				HandAmount++;
			}
		}
		// Left true until something clears it, the same as in FirstDraw.
		Full=true;
	}
    /// <summary>
    /// Hand capacity is the number of handUI slots.
    /// </summary>
    void CHECKspaceINhand()
    {
        if(HandAmount < handUI.Length)
            Full=false;
        else
            Full=true;
    }
	/// <summary>
	/// When a card is held, every visible hand button except the selected one is reset; with
	/// nothing held, all are reset.
	/// </summary>
	void deselect()
	{
		if(INHAND!=null)
		{
				
			for (int i = 0; i < HandAmount; i++)
			{
				if (i!=CardInhand)
				{
					buttnonamin buttnoInhand =handUI[i].GetComponent<buttnonamin>();
					buttnoInhand.Deselected();	
				}
			}	
		}
		else 
		{
			for (int i = 0; i < HandAmount; i++)
			{
				buttnonamin buttnoInhand =handUI[i].GetComponent<buttnonamin>();
				buttnoInhand.Deselected();	
			}	
		}
	}		
	/// <summary>
	/// space must index an existing Hand entry.
	/// </summary>
	public void GetCard(int space)
	{
		INHAND =Hand[space];
		CardInhand = space;
		deselect();
		
	}
	public void ClearHand()
	{
		INHAND=null;
		deselect();
	}
	public void PlaceCard(Card CardOnHand ,Space SpaceInBoard)
	{
		// Plays only happen after this turn's draw has set NormalDraw.
		if(NormalDraw)
		{
			// Note cards go only on the player's side, and an occupied slot is simply overwritten.
			if(CardOnHand.Type=='N')
			{
			
				if (SpaceInBoard.PlayerSide)
				{
				
					if (SpaceInBoard.CardOnSpace==null )
					{
						SpaceInBoard.CardOnSpace=CardOnHand;
                        SpaceInBoard.n = SpaceInBoard.CardOnSpace.Scale;
                        SpaceInBoard.o = SpaceInBoard.CardOnSpace.octave;
                        SpaceInBoard.N.text = Scaletake(SpaceInBoard.n);
                        SpaceInBoard.O.text = SpaceInBoard.o.ToString();
						SpaceInBoard.cardimage.sprite = SpaceInBoard.CardOnSpace.Color;
						INHAND=null;
						// The discard is chosen by CardInhand, so it must still point at
						// CardOnHand.
						DiscardDeck.Add(Hand[CardInhand]);
						Hand.Remove(Hand[CardInhand]);
						// The last active slot is always the one hidden; the redraw loop below
						// refills the rest from Hand, so the removed card does not linger.
						handUI[HandAmount-1].SetActive(false);
						HandAmount--;
						Debug.Log("coloca carta en espacio vacio");	
					}
					else 
					{
                       SpaceInBoard.CardOnSpace=null;
						SpaceInBoard.CardOnSpace=CardOnHand;
                        SpaceInBoard.n = SpaceInBoard.CardOnSpace.Scale;
                        SpaceInBoard.o = SpaceInBoard.CardOnSpace.octave;
                        SpaceInBoard.N.text = Scaletake(SpaceInBoard.n);
                        SpaceInBoard.O.text = SpaceInBoard.o.ToString();
						SpaceInBoard.cardimage.sprite = SpaceInBoard.CardOnSpace.Color;
						INHAND=null;
						DiscardDeck.Add(Hand[CardInhand]);
						Hand.Remove(Hand[CardInhand]);
						handUI[HandAmount-1].SetActive(false);
						HandAmount--;
						Debug.Log("coloco carrta en espaio ocupado");
				}
				}
				else if(!SpaceInBoard.PlayerSide)
				{Debug.Log("espacio Enemigo");}
			}
			// Effect cards shift the note of any occupied slot, on either side, by their signed
			// Scale.
			if(CardOnHand.Type=='E')
			{
				if(SpaceInBoard.CardOnSpace!=null)
				{
					// An effect card with Scale 0 matches neither branch and stays in hand.
					if (CardOnHand.Scale>=1)
					{
						// Stays inside 1 to 12, for example n 5 with +3 gives 8.
						if (SpaceInBoard.n +   CardOnHand.Scale<=12)
						{
							SpaceInBoard.n += CardOnHand.Scale;
							SpaceInBoard.N.text = Scaletake(SpaceInBoard.n) ;
							INHAND = null;
							DiscardDeck.Add(Hand[CardInhand]);
							Hand.Remove(Hand[CardInhand]);
							handUI[HandAmount-1].SetActive(false);
							HandAmount--;
						}
						else if(  SpaceInBoard.o<8 &&  SpaceInBoard.n +   CardOnHand.Scale>=12)
						{
							// Past 12 the note wraps by twelve and the octave goes up one, e.g.
							// 11 + 3 gives 2; octave 8 is the highest that may not rise.
							SpaceInBoard.n += CardOnHand.Scale-12;
							SpaceInBoard.o+=1;
							SpaceInBoard.N.text =Scaletake(SpaceInBoard.n);
							SpaceInBoard.O.text =  SpaceInBoard.o.ToString();
							INHAND = null;
							DiscardDeck.Add(Hand[CardInhand]);
							Hand.Remove(Hand[CardInhand]);
							handUI[HandAmount-1].SetActive(false);
							HandAmount--;
						}
						else 
						{
							// Reached when the octave is already 8 or more; the card stays in
							// hand.
							Debug.Log("algo anda mal");
						}
						
					}
					else if (CardOnHand.Scale<=-1)
					{
						// Stays at 1 or above, for example n 5 with -3 gives 2.
						if (SpaceInBoard.n +   CardOnHand.Scale>0)
						{
							SpaceInBoard.n += CardOnHand.Scale;
							SpaceInBoard.N.text = Scaletake(SpaceInBoard.n);
							INHAND = null;
							DiscardDeck.Add(Hand[CardInhand]);
							Hand.Remove(Hand[CardInhand]);
							handUI[HandAmount-1].SetActive(false);
							HandAmount--;
						}
						else if(  SpaceInBoard.o> 0&&  SpaceInBoard.n +   CardOnHand.Scale<=0)
						{
							// Wraps below 1 into the octave beneath, e.g. n=2 and card -3 gives
							// 2-3+12=11 with the octave lowered by one.
							SpaceInBoard.n += 12+CardOnHand.Scale;
							SpaceInBoard.o-=1;
							SpaceInBoard.N.text = Scaletake(SpaceInBoard.n);
							SpaceInBoard.O.text =  SpaceInBoard.o.ToString();
							INHAND = null;
							DiscardDeck.Add(Hand[CardInhand]);
							Hand.Remove(Hand[CardInhand]);
							handUI[HandAmount-1].SetActive(false);
							HandAmount--;
						}
						else 
						{
							// Reached when the octave is 0 or below; the card stays in hand.
							Debug.Log("algo anda mal");
						}
						
					}
				}
			}
			if(CardOnHand.Type=='A')
			{
			}
			// Hand order shifts after a removal, so every slot's sprite and text is rewritten from
			// Hand.
			for (int i = 0; i < HandAmount; i++)
			{
				Image image = handUI[i].GetComponent<Image>();
				image.sprite = Hand[i].Color;
				resethand(handUI[i].GetComponent<CardInfo>(),Hand[i]);
			}
			for (int i = 0; i < HandAmount; i++)
			{
				buttnonamin buttnoInhand =handUI[i].GetComponent<buttnonamin>();
				buttnoInhand.Deselected();	
			}
				// Looked up by name on every play; player1 tells the objective which side played.
				ObjectiveConrtoller Objective = GameObject.Find("Objetivo").GetComponent<ObjectiveConrtoller>();
				Objective.CheckDone(player1);
		}
	}
	/// <summary>
	/// Effect cards show their signed amount with + or - in the octave field; note cards show their
	/// note name and octave.
	/// </summary>
	public void resethand(CardInfo cf,Card c)
	{
		if(c.Type == 'E')

		{
			cf.Scale.text = c.Scale.ToString();
			if (c.Scale<0)
			{
				cf.octave.text= "-";
			}
			else 
			{
				cf.octave.text= "+";
			}
			
		}
		if(c.Type == 'N')
		{
			cf.Scale.text = Scaletake(c.Scale);
			cf.octave.text= c.octave.ToString();
		}
		// Clears Full on every call, so any redraw of the hand opens drawing again until FirstDraw
		// forces it back.
		Full=false;
		deselect();
	}
	/// <summary>
	/// The same redraw loop that runs after draws, callable on its own.
	/// </summary>
	public void fixhand()
	{
		for (int i = 0; i < HandAmount; i++)
		{
			Image image = handUI[i].GetComponent<Image>();
			image.sprite = Hand[i].Color;
			resethand(handUI[i].GetComponent<CardInfo>(),Hand[i]);
		}
	}
	
	/// <summary>
	/// Moves every discard back into the draw pile; the draw methods call it when Deck runs low.
	/// </summary>
	public void ResetDeck()
	{
		for (int i = 0; i < DiscardDeck.Count; i++)
		{
			Deck.Add(DiscardDeck[i]);
		}
		DiscardDeck.Clear();
	}

    
    /// <summary>
    /// Reads the Settings object on every call. Cifrado 1 gives letter names and anything else
    /// gives solfege, both counting semitones from C at 1; for example 8 is G or SOL.
    /// </summary>
    string Scaletake(int scale)
    {   
        setting conf = GameObject.Find("Settings").GetComponent<setting>();
        int c = conf.config.Cifrado;
        
        if(c == 1)
        { 
            switch (scale)
            {
               case 1: return "C";      
               case 2: return "C#";     
               case 3: return "D";      
               case 4: return "D#";     
               case 5: return "E";      
               case 6: return "F";      
               case 7: return "F#";     
               case 8: return "G";      
               case 9: return "G#";     
               case 10: return "A";     
               case 11: return "A#";      
               case 12: return "B";          
               default: return "C";
            }
        }
        else  
        {
            switch (scale)
            {
               case 1: return "DO";      
               case 2: return "DO#";     
               case 3: return "RE";      
               case 4: return "RE#";     
               case 5: return "MI";      
               case 6: return "FA";      
               case 7: return "FA#";     
               case 8: return "SOL";     
               case 9: return "SOL#";     
               case 10: return "LA";     
               case 11: return "LA#";     
               case 12: return "SI";     
               default: return "DO";
            }
        }
        
        
    }
}
