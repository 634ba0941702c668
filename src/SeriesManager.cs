using UnityEngine;

public class SeriesManager : MonoBehaviour {


	/// <summary>
	/// Index 0 is never shown, since series digits start at 1; slots 0 to 10 hold distinct texture
	/// numbers.
	/// </summary>
	static int[] ArrayToposTexturas = new int[25];
	
	public static int LongMaxSerie = 10;
	public static int[] ArraySerie = new int[LongMaxSerie];
	public static string[] ArrayCadenas = new string[10];
	public static GameObject[] ObjetosAtexturizar = new GameObject[LongMaxSerie];

	public static GameObject BaseSerie;
	
	//array que contendrá los botones
	public static int MaxBotones = 3;
	public static int[] PosBotones = new int[MaxBotones];
	public static int[] RndText = new int[MaxBotones];


	private int ContadorTiempo;
	public static string Estado;
	private GameObject Timer;
	public static float TiempoTotal;
	public static string Dificult;
	public static string TexturasJuego;
	public static int MaximoImagenes;
	public static int ContadorBotones;
	public static int MyID = 20;


	void Start () {

		//cargamos los gameObjets de la serie que se muestra
		for (int i = 0; i < LongMaxSerie; i++)
		{
			ObjetosAtexturizar[i]=GameObject.Find("s" + (i + 1)+"");
		}
		//Cargamos el array con las combinaciones para la serie
		ArrayCadenas[0]="1234561234";
		ArrayCadenas[1]="1232123212";
		ArrayCadenas[2]="1233123312";
		ArrayCadenas[3]="1213121312";
		ArrayCadenas[4]="1231231231";
		ArrayCadenas[5]="1231221231";
		ArrayCadenas[6]="1213121312";
		ArrayCadenas[7]="1111211311";
		ArrayCadenas[8]="1432143214";

		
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
		int NumTexturas=1;
		if (Dificult == "Facil")
		{
			NumTexturas=1;
		}
		else if (Dificult == "Normal")
		{
			NumTexturas=2;
		}
		// Not an else-if, but the result is the same because the difficulty strings are distinct.
		if (Dificult == "Dificil")
		{
			NumTexturas=3;
		}
		int TipoJ = Random.Range(0,NumTexturas);
		if (TipoJ == 0)
		{
			TexturasJuego="Texturas/Memoria/Simon/";
			// Random.Range with ints excludes the upper bound, so texture numbers run 1 to 15.
			MaximoImagenes=16;	//Añadir una textura más al juego para que quitando la del correcto, se pueda completar la serie.
		}
		else if (TipoJ == 1)
		{
			TexturasJuego="Texturas/Percepcion/Topos/";
			MaximoImagenes=16;
		}
		else if (TipoJ == 2)
		{
			TexturasJuego="Texturas/Percepcion/Dividir/";
			MaximoImagenes=16;
		}

		//cargamos las texturas
		Utiles.IniciarArray(ArrayToposTexturas);
		Utiles.IniciarArray(PosBotones);
		Utiles.IniciarArray(RndText);
		//cargamos en el array numeros aleatorios que corresponden a la textura
		for (int i = 0; i <= LongMaxSerie; i++)
		{
			int rnd=Random.Range(1,MaximoImagenes);
			while (Utiles.inarray(rnd,ArrayToposTexturas,false))
			{
				rnd=Random.Range(1,MaximoImagenes);
			}
			ArrayToposTexturas[i]=rnd;
		}

		//cargamos la serie aleatoria con los numeros de ArrayToposTexturas, sacados del array con las combinaciones en un array de enteros
		int Comb=Random.Range(0,9);
		for (int i = 0; i < LongMaxSerie; i++)
		{
			ArraySerie[i] = int.Parse(ArrayCadenas[Comb][i].ToString());
		}

		// The last element is left blank on screen; it is the answer the player must pick.
		for (int i = 0; i < LongMaxSerie-1; i++)
		{
			ObjetosAtexturizar[i].renderer.material.mainTexture =  Resources.Load("" + TexturasJuego + ArrayToposTexturas[ArraySerie[i]]) as Texture2D;
		}
		//empezamos la génesis de los botones
		//generamos un numero aleatorio del 1 al 3 para poner el boton correcto en cada posición
		for (int i = 0; i < MaxBotones; i++)
		{
			// Draws a permutation of 1 to MaxBotones; the button that receives 1 holds the correct
			// tile.
			int rnd=Random.Range(1,MaxBotones+1);
			while (Utiles.inarray(rnd,PosBotones,false))
			{
				rnd=Random.Range(1,MaxBotones+1);
			}
			PosBotones[i]=rnd;
			Debug.Log("Botones" + PosBotones[i]);
		}

		//como la serie siempre es incremental pondremos el número siguiente de la serie en el botón correcto3, la del error hara un recorrido por el array de la serie
		//cada vez que el jugador acierta se vuelve a comenzar la serie
		//A los botones incorrectos se les asigna un numero aleatorio menos el correcto de forma que no muestre ninguna textura de la serie completa.
		ContadorBotones=0;
		for (int i = 0; i < MaxBotones; i++)
		{
			if( PosBotones[i]==1)
			{
				GameObject.Find("btn" + (i + 1)+"").renderer.material.mainTexture =  Resources.Load( TexturasJuego + ArrayToposTexturas[ArraySerie[LongMaxSerie-1]]) as Texture2D;
				GameObject.Find("Correcto").transform.position=GameObject.Find("btn" + (i + 1)+"").transform.position; 
			}
			else
			{
				//cargar el array de manera que no se repitan numeros.
				int rnd=Random.Range(0,LongMaxSerie);
				// Wrong options must differ from the answer and from each other, so each pattern
				// needs at least three distinct texture numbers.
				while(ArrayToposTexturas[ArraySerie[rnd]] == ArrayToposTexturas[ArraySerie[LongMaxSerie-1]] || Utiles.inarray(ArrayToposTexturas[ArraySerie[rnd]] ,RndText,false))
				{
					rnd=Random.Range(0,LongMaxSerie);
				}
				RndText[i] = ArrayToposTexturas[ArraySerie[rnd]];
				GameObject.Find("btn" + (i + 1)+"").renderer.material.mainTexture =  Resources.Load(TexturasJuego + ArrayToposTexturas[ArraySerie[rnd]]) as Texture2D;
				// Hit areas are moved over the buttons; a click reaches SeriesManager only through
				// these Correcto and Incorrecto objects.
				GameObject.Find("Incorrecto" + (ContadorBotones)+"").transform.position=GameObject.Find("btn" + (i + 1)+"").transform.position; 
				ContadorBotones++;
			}
		}
	}

	public static void StartJuego(string Dificultad)
	{
		Estado = "Jugando";
		Dificult = Dificultad;
		IniciaJuego();
	}
	//Colocaba los botones fuera del game play
	public static void ReiniciaPosicionBotones()
	{
		// Parks the hit areas off to the left of the play area so they cannot be clicked before
		// being placed again.
		GameObject.Find("Correcto").transform.position = new Vector3(GameManager.PosicionPrefabsJuegos.x-10, 0, 7);
		GameObject.Find("Incorrecto0").transform.position = new Vector3(GameManager.PosicionPrefabsJuegos.x-10, 0, 7);
		GameObject.Find("Incorrecto1").transform.position = new Vector3(GameManager.PosicionPrefabsJuegos.x-10, 0, 7);
	}
	
	public static void Acierto()
	{
		if(Estado == "Jugando")
		{
			GameManager.AlertaAcierto();
			GameManager.SumaAcierto(0, MyID);
			ReiniciaPosicionBotones();
			IniciaJuego();
		}
	}
	
	public static void Fallo()
	{
		if(Estado == "Jugando")
		{
			GameManager.AlertaFallo();
			GameManager.SumaFallo(0, MyID);
			ReiniciaPosicionBotones();
			IniciaJuego();
		}
	}
	
	public static void GameOver()
	{
		Estado = "FinJuego";
		GameManager.GameOver();
	}

}
