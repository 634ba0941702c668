/*
 * Runs a sum puzzle on a grid of numbered cells, where the player taps cells until their values
 * add up to a target. StartJuego clears old cells, stores the difficulty and calls IniciaJuego,
 * which builds the grid and picks the target with NuevoNumero. Each tap arrives in Juego with the
 * cell's Id. An exact sum removes the tapped cells and refills the gaps, while an overshoot shows
 * them again, and both cases draw a new target. All game state is held in static fields shared by
 * these methods, and Update only ticks the shared countdown and ends the game when it reaches
 * zero.
 */
using UnityEngine;

public class CombinacionesManager : MonoBehaviour
{
	int ContadorTiempo = 0;
	static public float PosScreenX = -5, PosScreenY = 2.5f; // Posición inicial en pantalla
	static public int GxC = 25, GyC = 25; // Tamaño de la matriz Celdas
	static public int Gx = 10, Gy = 10; // tamaño real (máximo es automatico)
	static public string Estado;
	static public float Escala = 2f, EscalaPref = .5f; //Escala y EscalaPref se calculan dentro para cada nivel
	
	/// <summary>
	/// Cells are indexed [x,y]. A cell's Id, which is also its object name, is y*Gx+x, and the
	/// methods recover the cell as x = Id % Gx and y = Id / Gx.
	/// </summary>
	public static ComCelda[,] Celdas = new ComCelda[GxC,GyC];
	public static Color[] colores = new Color[10];
	public static int[] TmpCelda = new int[10];//Array que uso como guardado temporal de numeros de Celda
	GameObject Timer;
	public static float TiempoTotal;
	public static string Dificult;
	
	public static GameObject CeldaPref;                              //Prefab de Celda
	static public int ValorTotal ; //Total a Alcanzar
	public static int AcumulaCeldas = 0;      // Número de celdas pulsadas guardadas en TmpCelda
	public static int SumaTotal = 0 ;         // Suma que lleva dentro
	public static int DiferentCols = 2; //Numero de colores diferentes en el juego
	public static int MaxDif = 10;
	static public int MyID = 26;
	// Use this for initialization
	void Start ()
	{
		// Fills the whole 25 by 25 array so that every index Gx and Gy can address holds an object
		// before IniciaJuego writes into it.
		for(int y = 0;y<GyC;y++)
		{
			for(int x=0;x<GxC;x++)
			{
				Celdas[x,y] = new ComCelda();
			}
		}
		
		CeldaPref = (GameObject)Resources.Load("Prefabs/Calculo/Combinaciones/ComCelda");
		colores[0] = new Color(.9f,.2f,0f);
		colores[1] = new Color(0f,.5f,1f);
		colores[2] = new Color(.9f,.8f,0f);
		colores[3] = new Color(0f,.6f,0f);
		Timer = GameObject.Find("Tiempo");
		GameManager.CuentaAtras();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Estado == "Jugando")
		{
			GameManager.UpdateExterno();
			ContadorTiempo = GameManager.ContadorTiempo();
			Timer.GetComponent<TextMesh>().text = string.Empty+ContadorTiempo;
			if(ContadorTiempo <= 0)
			{
				GameOver();
			}
		}
	}
	
	public static void IniciaJuego()
	{
		
		SumaTotal = 0;
		AcumulaCeldas = 0;
		Utiles.IniciarArray(TmpCelda);
		
		// Every difficulty uses a 5 by 5 grid. They differ only in how many colours are used and
		// in the bound on cell values: values run up to 9, 19 or 99.
		if(Dificult == "Facil")
		{
			DiferentCols = 3;
			MaxDif = 10;
			
			Gx = 5; // Poner esto sirven para sacar las dimensiones de la matriz
			Gy = 5;
			PosScreenX = GameManager.PosicionPrefabsJuegos.x - 6;
			PosScreenY = 2.4563f;
			// With Gx = 5, EscalaPref is 1.6 and Escala is 0.625, so cells placed at x / Escala
			// sit 1.6 units apart, matching their scale.
			EscalaPref = 8f/Gx;
			Escala = Gx/8f;
			
		}
		else if(Dificult == "Normal")
		{
			DiferentCols = 4;
			MaxDif = 20;
			
			Gx = 5; // Poner esto sirven para sacar las dimensiones de la matriz
			Gy = 5;
			PosScreenX = GameManager.PosicionPrefabsJuegos.x - 6;
			PosScreenY = 2.4563f;
			EscalaPref = 8f/Gx;
			Escala = Gx/8f;
			
		}
		else if(Dificult == "Dificil")
		{
			DiferentCols = 4;
			MaxDif = 100;
			
			Gx = 5; // Poner esto sirven para sacar las dimensiones de la matriz
			Gy = 5;
			PosScreenX = GameManager.PosicionPrefabsJuegos.x - 6;
			PosScreenY = 2.4563f;
			EscalaPref = 8f/Gx;
			Escala = Gx/8f;
			
		}
		
		// Id counts in row order, so on the 5 by 5 grid the cell at x=3, y=2 is named "13".
		int Id = 0;
		for(int y = 0;y<Gy;y++)
		{
			for(int x = 0;x<Gx;x++)
			{
				Celdas[x,y].Objeto = (GameObject)Instantiate(CeldaPref, new Vector3(PosScreenX+(x/Escala) , PosScreenY-(y/Escala) ,5), Quaternion.Euler(0,0,0));
				Celdas[x,y].Objeto.transform.localScale = new Vector3(EscalaPref, EscalaPref , EscalaPref);
				
				// Range excludes its upper bound, so colours come from the first DiferentCols
				// entries of colores, and values run from 1 to MaxDif-1.
				int RandomCol = UnityEngine.Random.Range(0, DiferentCols);
				int val = UnityEngine.Random.Range(1, MaxDif);
				// Col works as an occupied flag: 1 marks a live cell, and BorraCeldas sets it to 0
				// so that NuevoNumero skips the cell and AnadeCelda refills it. The colour drawn
				// above only changes the material.
				Celdas[x,y].Col = 1;
				Celdas[x,y].Val = val;
				Celdas[x,y].Objeto.transform.Find("Val").GetComponent<TextMesh>().text = string.Empty+Celdas[x,y].Val;
				Celdas[x,y].Objeto.transform.name = string.Empty+Id;
				Celdas[x,y].Objeto.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
				Id++;
				if(RandomCol == 0)
				{
					Celdas[x,y].Objeto.renderer.material.color = colores[0];
				}
				else if(RandomCol == 1)
				{
					Celdas[x,y].Objeto.renderer.material.color = colores[1];
				}
				else if(RandomCol == 2)
				{
					Celdas[x,y].Objeto.renderer.material.color = colores[2];
				}
				else if(RandomCol == 3)
				{
					Celdas[x,y].Objeto.renderer.material.color = colores[3];
				}
				
				
				Celdas[x,y].Objeto.animation.Play("Entrada");
			}
		}
		NuevoNumero();
	}
	
	public static void StartJuego(string Dificultad)
	{
		// Cells from a previous round are destroyed by name before the new ones are created.
		BorrarTodo();
		SumaTotal = 0;
		Estado = "Jugando";
		Dificult = Dificultad;
		IniciaJuego();
	}
	
	public static void BorrarTodo()
	{ for(int i=0;i<25;i++){
			if(GameObject.Find(string.Empty+i) != null)
			{
				Destroy(GameObject.Find(string.Empty+i));
			}
		}
	}
	
	public static void NuevoNumero()
	{
		// The target is the sum of the values of two occupied cells, each found by redrawing
		// random coordinates until its Col is not 0.
		int RandomX =  UnityEngine.Random.Range(0, Gx);
		int RandomY =  UnityEngine.Random.Range(0, Gy);
		while(Celdas[RandomX,RandomY].Col == 0 )
		{
			RandomX =  UnityEngine.Random.Range(0, Gx);
			RandomY =  UnityEngine.Random.Range(0, Gy);
		}
		
		int RandomX1 =  UnityEngine.Random.Range(0, Gx);
		int RandomY1 =  UnityEngine.Random.Range(0, Gy);
		while(Celdas[RandomX1,RandomY1].Col == 0 )
		{
			RandomX1 =  UnityEngine.Random.Range(0, Gx);
			RandomY1 =  UnityEngine.Random.Range(0, Gy);
		}
		
		ValorTotal = Celdas[RandomX,RandomY].Val + Celdas[RandomX1,RandomY1].Val;
		GameObject.Find("Retotxt").GetComponent<TextMesh>().text = string.Empty+ValorTotal;
	}
	
	public static void BorraCeldas()
	{
		// Only slots holding a non-negative cell Id count as tapped. Each of those objects is
		// destroyed and its Col is cleared to mark the position empty.
		for(int a=0;a<TmpCelda.Length;a++)
		{
			if(TmpCelda[a] >= 0)
			{
				Destroy(Celdas[TmpCelda[a] % Gx, TmpCelda[a] / Gx].Objeto);
				Celdas[TmpCelda[a] % Gx, TmpCelda[a] / Gx].Col = 0;
				
			}
		}
		
		Utiles.IniciarArray(TmpCelda);
		AcumulaCeldas = 0;
		SumaTotal = 0;
		// AnadeCelda runs before NuevoNumero so the new target can use the refilled cells.
		AnadeCelda();
		NuevoNumero();
		
	}
	
	public static void RestaurarCeldas()
	{
		// After an overshoot, the tapped cells are shown again and replay their entry animation.
		// The selection and running sum are then cleared and a new target is drawn.
		for(int a=0;a<TmpCelda.Length;a++)
		{
			if(TmpCelda[a] >= 0)
			{
				Celdas[TmpCelda[a] % Gx, TmpCelda[a] / Gx].Objeto.active = true;
				Celdas[TmpCelda[a] % Gx, TmpCelda[a] / Gx].Objeto.transform.Find("Val").gameObject.active= true;
				Celdas[TmpCelda[a] % Gx, TmpCelda[a] / Gx].Objeto.animation.Play("Entrada");
			}
		}
		AcumulaCeldas = 0;
		SumaTotal = 0;
		Utiles.IniciarArray(TmpCelda);
		NuevoNumero();
	}
	
	public static void AnadeCelda()
	{
		// Id advances for every position, filled or not, so a new cell gets the same name its
		// position had in IniciaJuego.
		int Id = 0;
		for(int y = 0;y<Gy;y++)
		{
			for(int x = 0;x<Gx;x++)
			{
				if(Celdas[x,y].Col == 0)
				{
					Celdas[x,y].Objeto = (GameObject)Instantiate(CeldaPref, new Vector3(PosScreenX+(x/Escala) , PosScreenY-(y/Escala) ,5), Quaternion.Euler(0,0,0));
					Celdas[x,y].Objeto.transform.localScale = new Vector3(EscalaPref, EscalaPref , EscalaPref);
					
					int RandomCol = UnityEngine.Random.Range(0, DiferentCols);
					int val = UnityEngine.Random.Range(1, MaxDif);
					Celdas[x,y].Col = 1;
					Celdas[x,y].Val = val;
					Celdas[x,y].Objeto.transform.Find("Val").GetComponent<TextMesh>().text = string.Empty+Celdas[x,y].Val;
					Celdas[x,y].Objeto.transform.name = string.Empty+Id;
					Celdas[x,y].Objeto.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
					if(RandomCol == 0)
					{
						Celdas[x,y].Objeto.renderer.material.color = colores[0];
					}
					else if(RandomCol == 1)
					{
						Celdas[x,y].Objeto.renderer.material.color = colores[1];
					}
					else if(RandomCol == 2)
					{
						Celdas[x,y].Objeto.renderer.material.color = colores[2];
					}
					else if(RandomCol == 3)
					{
						Celdas[x,y].Objeto.renderer.material.color = colores[3];
					}
					
					Celdas[x,y].Objeto.animation.Play("Entrada");
				}
				Id++;
			}
		}
	}
	
	public static void Juego(int c)
	{
		if(Estado == "Jugando")
		{
			// c is the Id parsed from the tapped object's name. For example, c = 7 with Gx = 5 is
			// the cell at x 2, y 1.
			TmpCelda[AcumulaCeldas] = c;//Guardamos Celda Pulsada *IMPORTANTE * Calcular la fila/columna  ->  (Celda[f,c])
			AcumulaCeldas++;
			SumaTotal = SumaTotal + Celdas[c%Gx,c/Gx].Val;
			// Tapped cells are hidden rather than destroyed, so RestaurarCeldas can bring them
			// back if the sum overshoots.
			Celdas[c%Gx,c/Gx].Objeto.active = false;
			Celdas[c%Gx,c/Gx].Objeto.transform.Find("Val").gameObject.active = false;
			
			// Example: with a target of 15, tapping 6 then 9 reaches 15 and removes both cells,
			// while tapping 6 then 12 gives 18 and restores both.
			if(SumaTotal == ValorTotal)
			{
				//DAMOS AL OBJETIVO CORRECTO, ELIMINAMOS LAS CELDAS PULSADAS Y AÑADIMOS NUEVAS
				Acierto(); //Emite sonido, palo bueno
				BorraCeldas();
			}
			else if(SumaTotal > ValorTotal)
			{
				//PASAMOS SIN ENCONTRAR EL OBJETIVO, PONEMOS TODOS LOS OBJETOS VISIBLES ( SETACTIVE = TRUE)
				Fallo();//emite sonido, palo malo
				RestaurarCeldas();
			}
			else
			{
				SoundManager.GetInstance().PlayEffect("SonidosGenerales/Boton",1);
			}
		}
	}
	public static void Acierto()
	{
		// Scores are reported only while a round is in play.
		if(Estado == "Jugando")
		{
			GameManager.AlertaAcierto();
			GameManager.SumaAcierto(0,MyID);
		}
	}
	public static void Fallo()
	{
		if(Estado == "Jugando")
		{
			GameManager.AlertaFallo();
			GameManager.SumaFallo(0,MyID);
		}
	}
	
	public static void GameOver()
	{
		Estado = "FinJuego";
		GameManager.GameOver();
	}
}
