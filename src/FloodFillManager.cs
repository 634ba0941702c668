/*
 * Runs a flood-fill puzzle on a grid of colored cells. IniciaJuego sizes the grid for the
 * difficulty and paints it randomly, and each Juego call floods the region joined to the top-left
 * cell with the chosen color index. A round is won when all cells match and lost when the click
 * budget is spent; either way the board is destroyed and rebuilt. Board state is static and filled
 * by Start, so StartJuego needs Start to have run first.
 */
using UnityEngine;

public class FloodFillManager : MonoBehaviour {

	private int ContadorTiempo;
	public static string Estado;
	private GameObject Timer;
	public static float TiempoTotal;
	public static string Dificult;
	
	public static float PosScreenX = -5.0f;
	public static float PosScreenY = 2.5f;
	public static float Escala = 2;
	public static float EscalaPref = 0.5f;
	/// <summary>
	/// Celdas is allocated once at 25 by 25 and Gx and Gy pick the used part, so any difficulty's
	/// grid must stay within 25 cells per side.
	/// </summary>
	public static int GxC = 25;
	public static int GyC = 25;
	public static int Gx = 10;
	public static int Gy = 10;
	public static Celda[,] Celdas=new Celda[GxC,GyC];
	public static Color[] colores = new Color[10];
	public static GameObject CeldaPref;

	public static int Clicks;
	public static int MaxClicks;
	public static int MyID = 21;

	void Start () {

		for(int y=0;y<GyC;y++)
		{
			for(int x=0;x<GxC;x++)
			{
				Celdas[x,y]=new Celda();
			}
		}
		CeldaPref = Resources.Load("Prefabs/Logica/FloodFill/Celda")as GameObject;
		colores[0]=new Color(0.9f,0.2f,0.0f);
		colores[1]=new Color(0.0f,0.5f,1.0f);
		colores[2]=new Color(0.9f,0.8f,0.0f);
		colores[3]=new Color(0.0f,0.6f,0.0f);
		Timer = GameObject.Find("Tiempo");
		GameManager.CuentaAtras();
	}
	
	// Update is called once per frame
	void Update () {
		if(Estado == "Jugando")
		{
			ContadorTiempo = GameManager.ContadorTiempo();
			Timer.GetComponent<TextMesh>().text = "" + ContadorTiempo;
			//Acaba el juego cuando se termina el tiempo
			if (ContadorTiempo <= 0)
			{
				GameOver();
			}
			GameManager.UpdateExterno();
		}
	}
	public static void IniciaJuego()//aqui se lee la dificultad y se inicia el juego
	{
		Clicks=0;
		int Numc=2;
		// Each difficulty scales spacing and cell size together so the board stays about 7 units
		// wide: Normal has 10 columns with Escala 10/7 ≈ 1.43, so cells sit 0.7 apart and x runs 0
		// to 6.3; Dificil's 16 columns sit 0.4375 apart. An unknown difficulty keeps the previous
		// grid size and uses 2 colors.
		if (Dificult == "Facil")
		{
			Numc=3;
			MaxClicks=10;
			Gx=7;
			Gy=7;
			PosScreenX = -5.0f;
			PosScreenY = 2.5f;
			EscalaPref=1.0f;
			Escala=1.0f;

		}
		else if (Dificult == "Normal")
		{
			Numc=3;
			MaxClicks=12;
			Gx=10;
			Gy=10;
			PosScreenX = -5.23f;
			PosScreenY = 2.73f;
			EscalaPref=7f/Gx;
			Escala=Gx/7f;
		}
		else if (Dificult == "Dificil")
		{
			Numc=4;
			MaxClicks=30;
			Gx=16;
			Gy=16;
			PosScreenX = -5.37f;
			PosScreenY = 2.87f;
			EscalaPref=7f/Gx;
			Escala=Gx/7f;
		}
		for (int y = 0; y < Gy; y++)
		{
			for (int x = 0; x < Gx; x++)
			{
				Celdas[x,y].Objeto=Instantiate(CeldaPref,new Vector3(GameManager.PosicionPrefabsJuegos.x+PosScreenX+x/Escala,PosScreenY-y/Escala, 5), Quaternion.Euler(0, 0, 0))as GameObject;
				Celdas[x,y].Objeto.transform.localScale = new Vector3(EscalaPref, EscalaPref, EscalaPref);
				Celdas[x,y].Objeto.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
				// Random.Range with ints excludes the upper bound, so num runs from 0 to Numc-1,
				// and Dificil (Numc 4) is the only setting that uses all four colors.
				int num=Random.Range(0,Numc);
				if (num == 0)
				{
					Celdas[x,y].Col=0;
					Celdas[x,y].Objeto.renderer.material.color = colores[0];
				}
				else if (num == 1)
				{
					Celdas[x,y].Col=1;
					Celdas[x,y].Objeto.renderer.material.color = colores[1];
				}
				else if (num == 2)
				{
					Celdas[x,y].Col=2;
					Celdas[x,y].Objeto.renderer.material.color = colores[2];
				}
				else if (num == 3)
				{
					Celdas[x,y].Col=3;
					Celdas[x,y].Objeto.renderer.material.color = colores[3];
				}
			}
		}
		GameObject.Find("NumsTxt").GetComponent<TextMesh>().text = "" + Clicks + "/" + MaxClicks;
		GameObject.Find("0C").renderer.material.color = colores[0];
		GameObject.Find("1C").renderer.material.color = colores[1];
		GameObject.Find("2C").renderer.material.color = colores[2];
		GameObject.Find("3C").renderer.material.color = colores[3];

	}

	public static void StartJuego(string Dificultad)
	{
		// DestroyAll must run before IniciaJuego changes Gx and Gy, or cells of a larger previous
		// board would stay on screen.
		DestroyAll();
		Estado = "Jugando";
		Dificult = Dificultad;
		IniciaJuego();
	}
	
	public static void Juego(int c)
	{
		if(Estado == "Jugando")
		{
			// Every call counts as a click, even one that picks the color the corner already has.
			Clicks++;
			GameObject.Find("NumsTxt").GetComponent<TextMesh>().text = "" + Clicks + "/" + MaxClicks;
			// Without this check, Flood_fill with equal old and new colors would keep matching
			// cells it had just recolored and recurse without end.
			if (Celdas[0,0].Col!=c)
			{
				Flood_fill(0, 0,Celdas[0,0].Col,c);
			}
			
			if (ChekeaCeldas())
			{
				Acierto();
				DestroyAll();
				IniciaJuego();
			}
			else if (Clicks >= MaxClicks)
			{
				Fallo();
				DestroyAll();
				IniciaJuego();
			}
			else
			{
				SoundManager.GetInstance().PlayEffect("SonidosGenerales/Boton",1f);
			}
		}
		

	}
	public static void DestroyAll()
	{
		for (int y = 0; y < Gy; y++)
		{
			for (int x = 0; x < Gx; x++)
			{
				if (Celdas[x,y].Objeto!=null)
				{
					Object.Destroy(Celdas[x,y].Objeto);
				}
				Celdas[x,y].Objeto=null;
			}
		}
	}

	public static bool ChekeaCeldas()
	{
		int num=Celdas[0,0].Col;
		for (int y = 0; y < Gy; y++)
		{
			for (int x = 0; x < Gx; x++)
			{
				if (Celdas[x,y].Col != num)
				{
					return false;
				}
			}
		}
		return true;
	}

	public static void Acierto()
	{
		if(Estado == "Jugando")
		{
			GameManager.AlertaAcierto();
			GameManager.SumaAcierto(0, MyID);
		}
	}
	
	public static void Fallo()
	{
		if(Estado == "Jugando")
		{
			GameManager.AlertaFallo();
			GameManager.SumaFallo(0, MyID);
		}
	}
	
	public static void GameOver()
	{
		Estado = "FinJuego";
		GameManager.GameOver();
	}
	public static void Flood_fill(int x, int y,int c,int NewC) {
		if (x >= Gx || x < 0 || y >= Gy || y < 0)
		{
			return;
		}
		if (Celdas[x,y].Col != c)
		{
			return;
		} 
		// Recoloring a cell before visiting its four neighbours makes it stop matching c, which
		// ends the recursion; the depth can reach every cell, 256 on the 16 by 16 board.
		Celdas[x,y].Objeto.transform.renderer.material.color = colores[NewC];
		Celdas[x,y].Col=NewC;
		Flood_fill( x+1, y,c,NewC);
		Flood_fill( x-1, y,c,NewC);
		Flood_fill( x, y-1,c,NewC);
		Flood_fill( x, y+1,c,NewC);
	}
}
