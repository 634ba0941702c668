/*
 * Runs a coin comparison game in which two boxes each get a random set of coins and the player
 * clicks the box worth more. A round begins when PuedoCrear is set. Update then waits Contador
 * seconds and calls PintarPecesEscena, which fills box 1 through CrearMonedas(1), and that call in
 * turn fills box 2. Box 2 is redrawn until its total differs from box 1 by at least 1 and at most
 * NumeroSemejante cents. ComprobarResultado then writes the winning box number into both boxes'
 * ClicarCajas. Totals, coin choices and positions are held in static fields shared by these
 * methods.
 */
using UnityEngine;

public class MonedasManager : MonoBehaviour {
	
	public static string Estado;
	public static string Dificultad;
	public static float TiempoTotal;
	static GameObject Timer;
	int ContadorTiempo;
	
	
	//CREAR LAS MONEDAS DE LA CAJA 1
	//EL NUMERO DE MONEDAS QUE VAN A APARECER, DEBE SER DISTINTO ENTRE LA  1 Y 2
	static int NumMonedas;//ENTRE 3 Y 7
	static int[] ArrayTexturasMonedas = new int[50];//ENTRE 1 Y 6
	//   1=MONEDA 	0.01$ 	-> 1
	//   2=MONEDA 	0.02$ 	-> 2
	//   3=MONEDA 	0.05$ 	-> 5
	//   4=MONEDA 	0.10$			10
	//   5=MONEDA 	0.25$ 	-> 25
	//   6=MONEDA	0.50$ 	-> 50
	static Vector3[] ArrayPosCaja1 = new Vector3[8];
	/// <summary>
	/// Eight fixed slots per box, in two columns of four rows. A box never holds more than eight
	/// coins, because NumMonedas stays below MaximoMonedas, which is at most 9.
	/// </summary>
	static Vector3[] ArrayPosCaja2 = new Vector3[8];
	
	/// <summary>
	/// For each coin index, the slot that coin occupies in its box.
	/// </summary>
	static int[] ArrayPosicionesDiferentes = new int[50];
	/// <summary>
	/// Coin values in cents, indexed by texture number minus one, so texture 4 is worth 10.
	/// </summary>
	static int[] ArrayValorMonedas = new int[6];
	
	/// <summary>
	/// Running totals in cents for box 1 and box 2. CrearMonedas adds to them, so they must be
	/// reset before each new draw.
	/// </summary>
	static int ContadorMonedas1 = 0;
	static int ContadorMonedas2 = 0;
	static int MinimoMonedas = 3;
	static int MaximoMonedas = 9;
	
	public static int CajaGanadora;
	public static int MinimaTextura = 1;
	public static int MaximaTextura = 7;
	public static int MonedasTotales = 30;
	static bool PuedoCrear = false;
	/// <summary>
	/// Seconds left before a pending round is drawn. It is reset to ContadorValue after each draw.
	/// </summary>
	static float Contador = .2f;
	static float ContadorValue = .2f;
	/// <summary>
	/// The largest allowed difference in cents between the two totals. A lower value forces closer
	/// totals.
	/// </summary>
	static int NumeroSemejante = 130;
	
	static public int MyID = 16;
	
	public static GameObject Caja1;
	public static GameObject Caja2;
	
	
	
	// Use this for initialization
	void Start ()
	{
		IniciaVariables();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(PuedoCrear)
		{
			// The round is drawn 0.2 seconds after PuedoCrear is set, and PuedoCrear is then
			// cleared so the draw happens only once.
			Contador = Contador-(1*Time.deltaTime);
			if(Contador <= 0)
			{
				PintarPecesEscena();
				Contador = ContadorValue;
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
	}
	
	public static void StartJuego(string Dificult)
	{
		PuedoCrear = false;
		ElimiarMonedas();
		Dificultad = Dificult;
		// Range excludes its upper bounds. Facil draws 4 to 8 coins of textures 4 to 6 (10, 25 or
		// 50 cents), Normal draws 5 or 6 coins of textures 3 to 5, and Dificil draws 4 to 8 coins
		// of textures 1 to 4.
		if(Dificultad == "Facil")
		{
			MinimoMonedas = 4;
			MaximoMonedas = 9;
			MinimaTextura = 4;
			MaximaTextura = 7;
			NumeroSemejante = 80;
		}
		else if(Dificultad == "Normal")
		{
			
			MinimoMonedas = 5;
			MaximoMonedas = 7;
			MinimaTextura = 3;
			MaximaTextura = 6;
			NumeroSemejante = 40;
		}
		else
			if(Dificultad == "Dificil")
		{
			MinimoMonedas = 4;
			MaximoMonedas = 9;
			MinimaTextura = 1;
			MaximaTextura = 5;
			NumeroSemejante = 20;
		}
		Estado = "Jugando";
		PuedoCrear = true;
	}
	
	public static void IniciaVariables()
	{
		
		ArrayValorMonedas[0] = 1;
		ArrayValorMonedas[1] = 2;
		ArrayValorMonedas[2] = 5;
		ArrayValorMonedas[3] = 10;
		ArrayValorMonedas[4] = 25;
		ArrayValorMonedas[5] = 50;
		
		ArrayPosCaja1[0] = new Vector3(GameManager.PosicionPrefabsJuegos.x-5.68f,2.0f,8.50f);
		ArrayPosCaja1[1] = new Vector3(GameManager.PosicionPrefabsJuegos.x-4.1f,2.0f,8.50f);
		ArrayPosCaja1[2] = new Vector3(GameManager.PosicionPrefabsJuegos.x-5.68f,0.23f,8.50f);
		ArrayPosCaja1[3] = new Vector3(GameManager.PosicionPrefabsJuegos.x-4.1f,0.23f,8.50f);
		ArrayPosCaja1[4] = new Vector3(GameManager.PosicionPrefabsJuegos.x-5.68f,-1.6f,8.50f);
		ArrayPosCaja1[5] = new Vector3(GameManager.PosicionPrefabsJuegos.x-4.1f,-1.6f,8.50f);
		ArrayPosCaja1[6] = new Vector3(GameManager.PosicionPrefabsJuegos.x-5.68f,-3.4f,8.50f);
		ArrayPosCaja1[7] = new Vector3(GameManager.PosicionPrefabsJuegos.x-4.1f,-3.4f,8.50f);
		
		ArrayPosCaja2[0] = new Vector3(GameManager.PosicionPrefabsJuegos.x-1.04f,2.0f,8.50f);
		ArrayPosCaja2[1] = new Vector3(GameManager.PosicionPrefabsJuegos.x+0.54f,2.0f,8.50f);
		ArrayPosCaja2[2] = new Vector3(GameManager.PosicionPrefabsJuegos.x-1.04f,0.23f,8.50f);
		ArrayPosCaja2[3] = new Vector3(GameManager.PosicionPrefabsJuegos.x+0.54f,0.23f,8.50f);
		ArrayPosCaja2[4] = new Vector3(GameManager.PosicionPrefabsJuegos.x-1.04f,-1.6f,8.50f);
		ArrayPosCaja2[5] = new Vector3(GameManager.PosicionPrefabsJuegos.x+0.54f,-1.6f,8.50f);
		ArrayPosCaja2[6] = new Vector3(GameManager.PosicionPrefabsJuegos.x-1.04f,-3.4f,8.50f);
		ArrayPosCaja2[7] = new Vector3(GameManager.PosicionPrefabsJuegos.x+0.54f,-3.4f,8.50f);
		
		Timer = GameObject.Find("Tiempo");
		Caja1 = GameObject.Find("Caja1");
		Caja2 = GameObject.Find("Caja2");
		GameManager.CuentaAtras();
	}
	
	public static void ElimiarMonedas()
	{
		// Coins are named by box number followed by coin index, so box 1 uses "10" to "17" and box
		// 2 uses "20" to "27". Looping over "0" to "29" catches all of them.
		for(int i=0;i<MonedasTotales;i++)
		{
			if(GameObject.Find(string.Empty+i) != null)
			{
				Destroy(GameObject.Find(string.Empty+i));
			}
		}
		ContadorMonedas1 = 0;
		ContadorMonedas2 = 0;
	}
	
	/// <summary>
	/// Called after each answer. It clears every coin and both totals, then lets Update draw the
	/// next round after the delay.
	/// </summary>
	public static void EmpezarJuego()
	{
		for(int i=0;i<MonedasTotales;i++)
		{
			if(GameObject.Find(string.Empty+i) != null)
			{
				Destroy(GameObject.Find(string.Empty+i));
			}
		}
		
		ContadorMonedas1 = 0;
		ContadorMonedas2 = 0;
		PuedoCrear = true;
	}
	
	public static void SeRepiten()
	{
		
		// Starting at "19" removes only box 2 coins, whose names start at "20", and leaves box 1
		// and its total untouched before box 2 is drawn again.
		for(int i=19;i<MonedasTotales;i++)
		{
			if(GameObject.Find(string.Empty+i) != null)
			{
				Destroy(GameObject.Find(string.Empty+i));
			}
		}
		ContadorMonedas2 = 0;   //PONDREMOS LOS EXPERIMENTALES A ESTADO ORIGINAL, NO DEBE LLEGARLE NADA.
		CrearMonedas(2);
	}
	
	public static void NumerosDistintos()
	{

		// Both boxes are drawn again, so the coins and totals of both are cleared.
		for(int i=0;i<MonedasTotales;i++)
		{
			if(GameObject.Find(string.Empty+i) != null)
			{
				Destroy(GameObject.Find(string.Empty+i));
			}
		}
		ContadorMonedas1 = 0;
		ContadorMonedas2 = 0;   //PONDREMOS LOS EXPERIMENTALES A ESTADO ORIGINAL, NO DEBE LLEGARLE NADA.
		PintarPecesEscena();
	}
	
	public static void PintarPecesEscena()
	{
		CrearMonedas(1);
	}
	
	public static void InstanciarMonedas(int Value, int TipoCaja)
	{
		GameObject TmpMoneda = null;
		if(TipoCaja == 1)
		{
			// Value is the coin index. The coin is placed at the slot recorded for it, and its
			// texture is loaded using the texture number as the resource name.
			TmpMoneda = (GameObject)Instantiate(Resources.Load("Prefabs/Calculo/Monedas/Moneda"), ArrayPosCaja1[ArrayPosicionesDiferentes[Value]], Quaternion.Euler(90,180,0));
		}
		else if(TipoCaja == 2)
		{
			TmpMoneda = (GameObject)Instantiate(Resources.Load("Prefabs/Calculo/Monedas/Moneda"), ArrayPosCaja2[ArrayPosicionesDiferentes[Value]], Quaternion.Euler(90,180,0));
		}
		// For example, coin 3 of box 2 is named "23".
		TmpMoneda.name = string.Empty+TipoCaja+string.Empty+Value;
		
		TmpMoneda.renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Calculo/Monedas/"+ArrayTexturasMonedas[Value]);
		TmpMoneda.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
	}
	
	public static void CrearMonedas(int TipoCaja)
	{
		// Both working arrays are reset on every call, so drawing box 2 overwrites box 1's
		// choices; box 1 has already been instantiated by then.
		for(int i=0;i<ArrayTexturasMonedas.Length;i++)
		{
			ArrayTexturasMonedas[i] = Utiles.ValorInitArray;
		}
		for(int i=0;i<ArrayPosicionesDiferentes.Length;i++)
		{
			ArrayPosicionesDiferentes[i] = Utiles.ValorInitArray;
		}
		NumMonedas = UnityEngine.Random.Range(MinimoMonedas,MaximoMonedas);
		for(int i=0;i<NumMonedas;i++)
		{
			int RandomMoneda = UnityEngine.Random.Range(MinimaTextura,MaximaTextura);
			ArrayTexturasMonedas[i] = RandomMoneda;
			if(TipoCaja == 1)
			{
				// Texture numbers start at 1, hence the -1 when indexing the value table.
				ContadorMonedas1 = ContadorMonedas1 + ArrayValorMonedas[RandomMoneda-1];
			}
			else
			{
				ContadorMonedas2 = ContadorMonedas2 + ArrayValorMonedas[RandomMoneda-1];
			}
			// Each coin gets a slot from 0 to NumMonedas-1, redrawn for as long as Utiles.inarray
			// returns true for it.
			int Random2 = UnityEngine.Random.Range(0,NumMonedas);//FILA Y=
			while(Utiles.inarray(Random2,ArrayPosicionesDiferentes,false))//COLUMNA X=
			{
				Random2 = UnityEngine.Random.Range(0,NumMonedas);
			}
			ArrayPosicionesDiferentes[i] = Random2;
		}
		if(TipoCaja == 1)
		{
			for(int i=0;i<NumMonedas;i++)
			{
				InstanciarMonedas(i,TipoCaja);
			}
			CrearMonedas(2);
		}
		if(TipoCaja == 2)
		{
			// Equal totals would leave no winner, so box 2 is redrawn. Example on Normal: box 1 at
			// 60 and box 2 at 105 differ by 45, which is over 40, so box 2 is redrawn; box 2 at 85
			// differs by 25, so its coins are placed.
			if(ContadorMonedas2 == ContadorMonedas1)
			{
				SeRepiten();
			}
			else
			{
				int Resta = 0;
				if(ContadorMonedas2>ContadorMonedas1)
				{
					Resta = ContadorMonedas2 - ContadorMonedas1;
				}
				else
				{
					Resta = ContadorMonedas1 - ContadorMonedas2;
				}
				Debug.Log("LA RESTA DA: ---------------------------------------- "+Resta);
				if(Resta > NumeroSemejante)
				{
					SeRepiten();
				}
				else
				{
					for(int i=0;i<NumMonedas;i++)
					{
						InstanciarMonedas(i,TipoCaja);
					}
					ComprobarResultado();
				}
			}
		}
	}
	
	public static void ComprobarResultado()
	{
		// Equal totals are redrawn before this is called, so the strictly larger total wins.
		if(ContadorMonedas1>ContadorMonedas2)
		{
			CajaGanadora = 1;
		}
		else
		{
			CajaGanadora = 2;
		}
		// Both boxes hold the same number, and each compares it with its own name when clicked.
		Caja1.GetComponent<ClicarCajas>().Ganador = CajaGanadora;
		Caja2.GetComponent<ClicarCajas>().Ganador = CajaGanadora;
	}
	public static void CuentaTiempo(int Tiempo)
	{
		// Ends the game once the shared countdown reaches zero.
		if(Tiempo <= 0)
		{
			GameOver();
		}
	}
	public static void Acierto()
	{
		Debug.Log("HAS HACERTADO");
		GameManager.AlertaAcierto();
		GameManager.SumaAcierto(0,MyID);
	}
	public static void Fallo()
	{
		Debug.Log("HAS FALLADO");
		GameManager.AlertaFallo();
		GameManager.SumaFallo(0,MyID);
	}
	
	public static void GameOver()
	{
		Estado = "FinJuego";
		GameManager.GameOver();
	}
}
