/*
 * Runs a block-counting round: blocks are stacked at random spots of a 3-by-3 grid, and the player
 * types their count on a calculator whose entry reaches ComparaValor. StartJuego sets the block
 * range for the difficulty and raises PuedoCrear; Update then waits 0.5 s of frame time before
 * CrearBloques builds the stack. A right answer, or an entry that EsPosible rejects, scores the
 * round, clears the calculator and, through EmepzarJuego, schedules a new stack, while Update
 * counts down the timer and ends the game at zero.
 */
using System;
using UnityEngine;

public class ContarBloquesManager : MonoBehaviour {
	
	public static string Estado;
	
	public static string Dificultad; 
	
	public static float TiempoTotal;
	
	private int ContadorTiempo;
	
	private static GameObject Timer;
	
	private static int NumeroBloques;
	
	private static int MinBloques;
	private static int MaxBloques;
	private static int MaxBloquesGlobales = 27;
	/// <summary>
	/// Starts true, so if StartJuego has not run yet, the first 0.5 s pass calls CrearBloques with
	/// MinBloques and MaxBloques still 0 and builds no blocks.
	/// </summary>
	private static bool PuedoCrear = true;

	private static float Contador = 0f;
	
	private static float FinContador = 0.5f;
	
	private static float[] ArrayPosicionesX = new float[3];
	private static float[] ArrayPosicionesZ = new float[3];
	
	
	private static float[] ArrayMaxPosX = new float[30];
	private static float[] ArrayMaxPosZ = new float[30];
	
	public static int MyID = 8;
	// Use this for initialization
	void Start () {
		IniciaVariables();
	}
	
	// Update is called once per frame
	void Update () {
		

		
		if(PuedoCrear)
		{
			Contador += 1 * Time.deltaTime;
			
		
			if(Contador > FinContador)
			{
				PintarBloquesEscena();
				Contador = 0;
				PuedoCrear = false;
			}
			
		}
		
		if(Estado == "Jugando")
		{
			ContadorTiempo = GameManager.ContadorTiempo();
	        Timer.GetComponent<TextMesh>().text = ContadorTiempo.ToString();		
			CuentaTiempo(ContadorTiempo);
			GameManager.UpdateExterno();
		}
		else if(Estado == "FinJuego")
		{
		}
			

		
	}
	
	public static void StartJuego(string Dificult)
	{
		BorrarBloques();
		Dificultad = Dificult;
		Debug.Log("DIFICULTAD: "+Dificultad);
		if(Dificultad == "Facil")
		{
			MinBloques = 3;
			MaxBloques = 7;
		}
		else if(Dificultad == "Normal")
		{
			MinBloques = 5;
			MaxBloques = 10;
		}
		else if(Dificultad == "Dificil")
		{
			MinBloques = 9;
			MaxBloques = 14;
		}
		Estado = "Jugando";
		PuedoCrear = true;
	}
	
	public static void IniciaVariables()
	{
		GameManager.CuentaAtrasRotCamera();
		ArrayPosicionesX[0] = GameManager.PosicionPrefabsJuegos.x-1f;
		ArrayPosicionesX[1] = GameManager.PosicionPrefabsJuegos.x;
		ArrayPosicionesX[2] = GameManager.PosicionPrefabsJuegos.x+1f;
		
		ArrayPosicionesZ[0] = 9f;
		ArrayPosicionesZ[1] = 10.1f;
		ArrayPosicionesZ[2] = 11.2f;
		
		Timer = GameObject.Find("Tiempo");
	}
	
	/// <summary>
	/// Destroys blocks by name, from "Bloques0" to "Bloques26"; the largest count drawn, 13 under
	/// "Dificil", stays inside this range.
	/// </summary>
	public static void BorrarBloques()
	{

			for(int i=0;i<MaxBloquesGlobales;i++)
			{
				if(GameObject.Find("Bloques"+i) != null)
				{
					Destroy(GameObject.Find("Bloques"+i));
				}
			}

	}
	
	public static void EmepzarJuego()
	{
		Debug.Log("EmepzarJuego DESTRUYO"+NumeroBloques);
				BorrarBloques();
				PuedoCrear = true;
	}
	
	public static void PintarBloquesEscena()
	{
		CrearBloques();
	}
	
	public static void InstanciarBloques(int Value)
	{
		int PosX = UnityEngine.Random.Range(0,3);
		int PosZ = UnityEngine.Random.Range(0,3);
		int Textura = UnityEngine.Random.Range(1,5);
		
		if(GameObject.Find("Bloques"+Value) != null)
		{
			Destroy(GameObject.Find("Bloques"+Value));
		}
		
			// Block Value sits at height Value*2, so each block lands above the previous one; x
			// and z come from the grid set in IniciaVariables, and the texture number from 1 to 4.
			GameObject Clon = (GameObject) Instantiate(Resources.Load("Prefabs/Logica/ContarBloques/Bloques"), new Vector3(ArrayPosicionesX[PosX], Value*2, ArrayPosicionesZ[PosZ]), Quaternion.Euler(0, 0, 0));
			Clon.name = "Bloques"+Value;
			Clon.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Logica/ContarBloques/"+Textura);
	}
	
	public static void CrearBloques()
	{
			
			// The upper bound is exclusive, so "Facil" gives 3 to 6 blocks, "Normal" gives 5 to 9
			// and "Dificil" gives 9 to 13.
			NumeroBloques = UnityEngine.Random.Range(MinBloques, MaxBloques);
			Debug.Log("CrearBloques"+NumeroBloques);
			for(int cont=0; cont<NumeroBloques; cont++)	
			{
				InstanciarBloques(cont);
			}

	}
	
	public static void ToposSeleccion()
	{

	}
	
	
	public static void ComparaValor(int ValorCalculadora, int Tmp)
	{
		
		if(Estado == "Jugando")
		{
			bool Respuesta = false;
			Debug.Log("NumeroBloques"+NumeroBloques+"ValorCalculadora"+ValorCalculadora);
			if(NumeroBloques == ValorCalculadora)
			{
				
				Acierto();
				EmepzarJuego();
				CalculadoraManager.Valor = " ";
				Respuesta = true;
			}
			else
			{
				// When EsPosible returns true, the entry stays in CalculadoraManager.Valor and
				// nothing is scored.
				int[] ArregloValor = {NumeroBloques};
				if(!CalculadoraManager.EsPosible(ValorCalculadora, ArregloValor, 1))
				{
					
					Debug.Log("ES IMPOSIBLE FALLO");
					CalculadoraManager.Valor = " ";
					Fallo();
					EmepzarJuego();
				}
			}
		}
		
	}
	
	public static void CuentaTiempo(int Tiempo)
	{
		if(Tiempo <= 0)
		{
			GameOver();
		}
	}
	
	public static void Acierto()
	{

		
        Debug.Log("HAS HACERTADO");
		GameManager.AciertoRotCamera();
		GameManager.SumaAcierto(0, MyID);
	}
	
	public static void Fallo()
	{
		Debug.Log("HAS FALLADO");
		GameManager.FalloRotCamera();
		GameManager.SumaFallo(0, MyID);
	}
	
	public static void GameOver()
	{
		Estado = "FinJuego";
		GameManager.GameOver();
	}
}
