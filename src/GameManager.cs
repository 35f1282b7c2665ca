/*
 * Keeps the turn state for a match between PlayerController p1 and CpuController P2. EndTurn and
 * CpuEndTurn swap the turn flags, set Phase to 1 and call StandPhase. StandPhase clears
 * NormalDraw, counts the turn, shows it and moves to Phase 2. Phase 2 is the only phase in which
 * DrawCard and CPUDrawCard act, and NormalDraw limits each turn to one draw. EndGame and Concede
 * log the outcome and load scene 0 after five seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GameManager : MonoBehaviour 
{
	public int Player1points;
	public int Player2Points;
	public pentagramManager pm;
	public int Turn=0;
	public bool PlayerTurn =true;
	public bool Player2Turn;
    public Text t;
    public Image tc;
	/// <summary>
	/// Set by the first draw of a turn so later calls in the same turn do nothing.
	/// </summary>
	public bool NormalDraw;
	public PlayerController p1;
	public CpuController P2;
	/// <summary>
	/// 1 means the pre-turn phase and 2 the draw phase.
	/// </summary>
	public int Phase=0;

	/*
	1: STAND PHSE, SE EJECUTAN TODOS LOS CAMBIOS PRE TURNO
	2: DRAW PHSE , EL JUGADIR O LA MAQUINA ROBA UNA CARTA
	*/
	public void DrawCard()
	{
		if(!NormalDraw && PlayerTurn&& Phase ==2)
		{
			p1.Drawfromdeck();
			NormalDraw=true;
			Debug.Log("P1 ROBO CARTA");
		}
	}
	public void CPUDrawCard()
	{

		if(!NormalDraw && Player2Turn && Phase ==2)
		{
			P2.DrawFroMdeck();
			NormalDraw=true;
			Debug.Log("P12 ROBO CARTA");
		}
	}
	public void EndTurn()
	{
		if (PlayerTurn)
		{
			PlayerTurn=false;
			Player2Turn = true;
			Debug.Log("P1 paso el turno");
			Phase=1;
			StandPhase();
			// CanPlay is handed over last, so the CPU's Update first sees Phase already at 2.
			P2.CanPlay =true;
		}
        // The turn colour is set even when it was not the player's turn.
        tc.color = Color.red;
	}
	public void CpuEndTurn()
	{
		if (Player2Turn)
		{
			P2.CanPlay=false;
			Player2Turn =false;
			PlayerTurn=true;
			Debug.Log("P2 paso el turno");
			Phase=1;
			StandPhase();
			
		}
        tc.color = Color.blue;
	}
	public void StandPhase()
	{
		// Acts only right after a turn change has set Phase to 1.
		if (Phase == 1)
		{
			NormalDraw=false;
			Turn++;
            t.text = Turn.ToString();
			Phase = 2;
			Debug.Log("standphase");
		}
	}
	public void EndGame(int py1 , int py2)
	{
		if (py1 > py2)
		{
			Debug.Log("GANADOR PLAYER 1");
		}
		else if(py2>py1)
		{
			Debug.Log("GANADOR PLATER 2");
		}
		else 
		{
			Debug.Log("E M P A T E");
		} 
        // Leaves five seconds to show the result before scene 0 loads.
        Invoke("TOmenu",5f);
	}
    
    void TOmenu()
    {
         SceneManager.LoadScene(0);
    }
	void DrawPentafram()
	{
		pm.DrawPentagram();
	}
	void Update () 
	{
	}
	void Start()
	{
		// The pentagram is built only when none was assigned beforehand.
		if(pm.pentagram==null)
		{
		DrawPentafram();
		}
		Phase =1;
		StandPhase();
		
	}
    public void Concede()
    {
		p1.canplay=false;
		PlayerTurn = false;
		Player2Turn = false;
		Debug.Log("GANADOR PLATER 2");
		Invoke("TOmenu",5f);
    }

	public void Quit()
	{
		Application.Quit();
	}
}
