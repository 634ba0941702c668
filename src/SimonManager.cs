/*
 * Runs a Simon memory game: a random digit sequence is played back one step per interval, with a
 * glow and a sound for each step, and then the player's clicks are checked against it. StartJuego
 * must run first, because IniciaJuego sets the sequence length from the difficulty and fills the
 * slot, button and sound lookups. While Estado is "Jugando", Update calls Juego every frame and
 * ends the game when the shared countdown reaches zero. A wrong click, or a finished sequence, is
 * reported to GameManager and starts a new sequence.
 */
using UnityEngine;

public class SimonManager : MonoBehaviour {

	static public GameObject[] BotonesArray = new GameObject[10];
	static public GameObject[] HuecosArray = new GameObject[10];
	public static string Estado;
	private int ContadorTiempo;
	private GameObject Timer;

	private GameObject BotonSim;
	static public bool SimonSuena = false;
	static public bool SimonEscucha = false;
	static public int NumeroBotones;
	static public string Cadena;
	static public float VelocidadTiempo;
	static public float TiempoActual;
	static public float TiempoTotal;
	/// <summary>
	/// Index into Cadena, shared by playback and listening; -1 means no step has been taken yet.
	/// </summary>
	static public int BotonActual;
	static public float AnchoBoton;
	static public int OldBoton;
	
	static public Color[] colores = new Color[10];
	/// <summary>
	/// Written by BotonSimon on click; Juego clears it every frame during playback, so clicks made
	/// then are dropped.
	/// </summary>
	public string BotonClick;
	static public int DiferenciaStatica = 255;
	static public int DiferenciaVE = 0;
	static public int LongitudCadena = 0;

	static public GameObject Musica;
    static public string[] Sonidos = new string[10];
    static public GameObject DestruyeInstantiate;

    //Control de disparos consecutivos
    static public bool HuirExit = false;	
	/// <summary>
	/// Counts seconds after a success, until HuirExit is cleared at one second.
	/// </summary>
	static public float ContadorExit = 0.0f;

    static public int MyID = 29;    //ID del juego para ficheros de informes (Simon -> Tono de llamada)
    static public string Dificult; 

	void Start () 
	{
		Timer = GameObject.Find("Tiempo");
		GameManager.CuentaAtras ();
	}
	
	void Update () 
	{
			if (Estado == "Jugando") {
				GameManager.UpdateExterno();
				ContadorTiempo = GameManager.ContadorTiempo();
				Timer.GetComponent<TextMesh>().text = "" + ContadorTiempo;

				Juego ();

				// Checked after Juego, so a click made in the last frame is still scored.
				if (ContadorTiempo <= 0) {
					GameOver ();
				}
			}
	}

	static private void IniciaJuego()
	{
        //----Niveles----//

        if (Dificult == "Facil")     //Nivel minimo 3 botones
        {
            LongitudCadena = 3;
        }
        else if (Dificult == "Normal")    //Nivel medio, 4 botones
        {
            LongitudCadena = 4;
        }
        else if (Dificult == "Dificil")    //Nivel dificil, 5 botones
        {
            LongitudCadena = 5;
        }
        else
        {
            LongitudCadena = 3;
        } 

			// Seconds between playback steps.
			VelocidadTiempo = 1.0f;
			Cadena = "";
			for (int i = 0; i < LongitudCadena; i++)
			{
				// Random.Range with ints excludes 6, so each digit is 0 to 5. For example, Dificil
				// could give "40215", and each digit indexes one of the six SimBot objects.
				Cadena = "" + Cadena + Random.Range (0, 6);
			}
			BotonActual = -1;
			NumeroBotones = 5;
			AnchoBoton = 0.9f;
            
            //--- Colores de los botones---//

            colores[0] = Color.red;
            colores[1] = Color.green;
            colores[2] = Color.blue;
            colores[3] = Color.cyan;
            colores[4] = Color.magenta;
            colores[5] = Color.yellow;
            colores[6] = new Color(0.2f, 0.3f, 0.4f);
            colores[7] = new Color(1f, 1f, 0.4f);
            colores[8] = new Color(0.4f, 1f, 1f);
            colores[9] = new Color(0.2f, 0.8f, 0.6f);

            //---------------------------//



			HuecosArray[0] = GameObject.Find("Hueco0");
			HuecosArray[1] = GameObject.Find("Hueco1");
			HuecosArray[2] = GameObject.Find("Hueco2");
			HuecosArray[3] = GameObject.Find("Hueco3");
			HuecosArray[4] = GameObject.Find("Hueco4");


			BotonesArray[0] = GameObject.Find("SimBot0");
			BotonesArray[1] = GameObject.Find("SimBot1");
			BotonesArray[2] = GameObject.Find("SimBot2");
			BotonesArray[3] = GameObject.Find("SimBot3");
			BotonesArray[4] = GameObject.Find("SimBot4");
			BotonesArray[5] = GameObject.Find("SimBot5");

			Sonidos[0] = "Simon0";
			Sonidos[1] = "Simon1";
			Sonidos[2] = "Simon2";
			Sonidos[3] = "Simon3";
			Sonidos[4] = "Simon4";
			Sonidos[5] = "Simon5";

		Musica = GameObject.Find("Sonidos");

			// Clearing both flags restarts playback on the next Juego call.
			SimonSuena = false;
			SimonEscucha = false;
			BotonActual = -1;
	}

	public static void StartJuego (string Dificultad) 
	{
		Estado = "Jugando";
		Dificult = Dificultad;
		IniciaJuego ();
	}

	void Juego()
	{
		GameObject Brillo = Resources.Load ("Prefabs/Memoria/Simon/Brillo") as GameObject;

		if(SimonSuena == false)
		{
			TiempoActual += Time.deltaTime*1f;

			if(TiempoActual >= VelocidadTiempo)
			{

                if (BotonActual >= 0)
                {
						// Records the digit just shown.
						OldBoton = (int.Parse (Cadena[BotonActual].ToString ()));
                }
				TiempoActual = 0;

				BotonActual ++;
				// With a length of 3, BotonActual steps 0, 1, 2; reaching 3 switches to listening
				// and resets it to -1, so the first click is compared with index 0.
				if(BotonActual > (Cadena.Length-1))
				{
					Debug.Log("Fin EnseÃ±ar "+ BotonActual + " --- " + Cadena.Length);

					SimonSuena = true;
					SimonEscucha = true;
					BotonActual = -1;
				}
				else
				{
					// The glow copies the texture of the digit's button, is moved one unit toward
					// -z, and is removed after half a second.
					DestruyeInstantiate = Instantiate (Brillo, HuecosArray[BotonActual].transform.position, Quaternion.Euler (90.0f, 180.0f, 0.0f)) as GameObject;
					DestruyeInstantiate.renderer.material.mainTexture = BotonesArray[(int.Parse (Cadena[BotonActual].ToString()))].renderer.material.mainTexture;
					DestruyeInstantiate.transform.position = new Vector3(DestruyeInstantiate.transform.position.x ,DestruyeInstantiate.transform.position.y, DestruyeInstantiate.transform.position.z - 1);
					Destroy(DestruyeInstantiate , 0.5f);

                    // Sound files are numbered from 1, so digit 0 plays "Animales/1".
                    SoundManager.GetInstance().PlayEffect("Animales/" + (int.Parse(Cadena[BotonActual].ToString()) + 1), 1.0f);
				}
			}
			BotonClick = string.Empty;
	}

	if(SimonEscucha == true && BotonClick != string.Empty && BotonClick != null)
	{

		BotonActual ++;
		// The clicked character must match the digit at the next position.
		if( int.Parse(BotonClick) == (int.Parse (Cadena[BotonActual].ToString ())))
		{	
			DestruyeInstantiate = Instantiate (Brillo, HuecosArray[BotonActual].transform.position, Quaternion.Euler (90.0f, 180.0f, 0.0f)) as GameObject;
			DestruyeInstantiate.renderer.material.mainTexture = BotonesArray[(int.Parse (Cadena[BotonActual].ToString()))].renderer.material.mainTexture;
			DestruyeInstantiate.transform.position = new Vector3(DestruyeInstantiate.transform.position.x ,DestruyeInstantiate.transform.position.y, DestruyeInstantiate.transform.position.z - 1);
			Destroy(DestruyeInstantiate , 0.5f);
            SoundManager.GetInstance().PlayEffect("Animales/" + (int.Parse(Cadena[BotonActual].ToString()) + 1), 1.0f);
		}
		else
		{
			Debug.Log("Error !!! = ");

            Fallo();

			// IniciaJuego resets BotonActual to -1, so the completion check below does not fire
			// after a miss.
			IniciaJuego();
		}

		// Reached once the final position was clicked, for example BotonActual 3 for a length of
		// 4.
		if(BotonActual >= (Cadena.Length-1))
		{
			HuirExit = true;
			Acierto();
			Debug.Log("Correctooooooooooooooooooooooooo !!! ");
			IniciaJuego();
		}

		BotonClick = string.Empty;
	}

		if(HuirExit == true)
		{
			ContadorExit += Time.deltaTime*1f;
			if(ContadorExit >= 1)
			{
				HuirExit = false;
				ContadorExit = 0;
			}
		}

	}

	/// <summary>
	/// Shows the success alert and scores a hit under MyID.
	/// </summary>
	public static void Acierto()
	{
		Debug.Log("HAS HACERTADO");
        GameManager.AlertaAcierto();
        GameManager.SumaAcierto(0, MyID);
	}
	
	public static void Fallo()
	{
		Debug.Log("HAS FALLADO");
        GameManager.AlertaFallo();
        GameManager.SumaFallo(0, MyID);
	}
	
	public static void GameOver()
	{
		// Changing Estado stops Update from running the game loop.
		Estado = "FinJuego";
        GameManager.GameOver();
	}

}
