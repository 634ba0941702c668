using UnityEngine;

/// <summary>
/// Runs the end-of-round tally: it drains each player's round score into the total over about
/// SegundosDurancion seconds, then shows positions and the winner.
/// </summary>
public class AddPuntuaciones : MonoBehaviour 
{
	float TimeView;
	bool TimeActivo = false;
	//Hasta que no pasan x segundos se considera que están en pantalla los ganadores
	float MaxTimeView = 4f;
	//Segundos que durará la animación de las puntuaciones
	int SegundosDurancion = 5; 
	//Variable para el desglose de las puntuaciones desde la puntuación antigua a la nueva
	float[] ValoresActuales = new float[10];
	//Valor total (sumandose puntos de la anterior partida)
	float[] ValoresTotales = new float[10]; 
	//Esta variable sirve para saber si estan calculados los cálculos anteriores
	bool Calcular = false;
	//Esta variable sirve para saber si se están calculando las puntuaciones
	public static bool Mueve = false;
	/// <summary>
	/// Points per second taken from each player, based on the largest round score, so the top
	/// scorer drains in about 5 seconds and lower scores finish sooner.
	/// </summary>
	float SumarPuntos = 0;

	//Tabla de ganadores
	int[] TablaGanadores = new int[10];
	int Ganador = 0;
	int TotalGanador = 0;
	//Posición del array del jugador, no su posición del plato (no biunivocas)
	int[] PosicionJugadores = new int[10];

	float ContadorBeep = 0;

	public static GameObject BilletesGandor;
	public static GameObject ParteGanador;

	// Use this for initialization
	void Start () 
	{
		Utiles.IniciarArray(TablaGanadores);
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Calcular los puntos a restar en cada frame

		 
		if(BotonesMenu.PantallaMenu == 5 && Calcular==false && Mueve == false)
		{
			// Totals are committed to the players before the animation starts; the animation only
			// plays back the values copied in CalcularRestarPuntos.
			CalcularRestarPuntos();
			ActualizarPuntuaciones();
			Calcular = true;
		}
		//Decrementar los puntos a cada jugador, le resto el cálculo que he hecho arriba
		else if(BotonesMenu.PantallaMenu == 5 && Calcular == true && Mueve == true)
		{
			//comprobamos si hay algún jugador que tiene puntos que le quedan por decrementar
			int ContadorMaximoPuntos = 0;
			int i;
			for(i = 0; i < GameManager.NumJugadores;i++)
			{
				// Anything at or below 1 point counts as finished, so the fractional leftovers
				// from per-frame subtraction don't keep the loop running.
				if(ValoresActuales[i] > 1){
					ContadorMaximoPuntos ++;
					//Animación decrementando puntos jugadores
					ValoresActuales[i] -= SumarPuntos * Time.deltaTime;
					//Animación sumando puntos jugadores
					ValoresTotales[i] += SumarPuntos * Time.deltaTime;

					// The timer is shared by all players and advanced once per animating player,
					// so the beep comes faster when more players are still counting.
					ContadorBeep += 1 * Time.deltaTime;
					if(ContadorBeep > 0.5f)
					{
						SoundManager.GetInstance().PlayEffect("SonidosGenerales/BeepLed",0.6f);
						ContadorBeep = 0;
					}
					//Las actualizaciones de la puntuación se hacen en la Update
					GameObject.Find("ObjPlato/Pulsador"+(i+1)+"/PuntuacionGlobal").transform.GetComponent<TextMesh>().text= ((int)ValoresTotales[i]).ToString("00000");
					GameObject.Find("ObjPlato/Pulsador"+(i+1)+"/PuntuacionJuego").transform.GetComponent<TextMesh>().text=((int)ValoresActuales[i]).ToString("00000");
				}
				else
				{
					//Limpiar la puntiacion de los juegos de los pulsadores
					GameObject.Find("ObjPlato/Pulsador"+(i+1)+"/PuntuacionJuego").transform.GetComponent<TextMesh>().text="00000";
					// Once a player finishes, the display snaps to the stored total, which hides
					// float drift from the accumulated animation.
					GameObject.Find("ObjPlato/Pulsador"+(i+1)+"/PuntuacionGlobal").transform.GetComponent<TextMesh>().text = GameManager.Jugadores[i].PuntuacionTotalActual.ToString("00000");
				}
			}
			// Runs once, when all players are done; TimeActivo stops positions and the winner
			// sound from repeating on every frame.
			if(ContadorMaximoPuntos <= 0 && !TimeActivo)
			{
				TimeView = MaxTimeView;
				TimeActivo = true;
				TotalGanador = 0;
				GameManager.OrdenarPosicionesJugadores();

				for(i = 0;  i < GameManager.NumJugadores; i ++)
				{
					
						GameObject.Find("ObjPlato/Pulsador"+(i+1)+"/Posicion").transform.GetComponent<TextMesh>().text = string.Empty+GameManager.Jugadores[i].Posicion;
						// Every player in position 1 triggers the spotlight, so on a tie the last
						// one in the loop is the one kept in ValorJugadorGanador.
						if(GameManager.Jugadores[i].Posicion == 1)
						{
							SoundManager.GetInstance().PlayEffect("SonidosGenerales/Pos1",1);
							ElementosPlato.EncenderFocoGanador(i);
							ScriptAnimaciones.ValorJugadorGanador = i;
						}
				}
				
			}
			if(TimeActivo)
			{
				TimeView -= 1 * Time.deltaTime;
				if(TimeView <= 0)
				{
					//Me dice si se han acabado los puntos de calcularse
					TimeActivo = false;
					Calcular = false;
					// Modes other than MultiPlayer and SinglePlayer, and the last game, end with
					// the winner screen instead of moving on to the next game selection.
					if(BotonesMenu.LastGame == false)
					{
						
						if(GameManager.TipoJuego == "MultiPlayer")
						{
							BotonesMenu.SeleccionarJuegoCategoriaMultijugador(4);
						}
						else if(GameManager.TipoJuego == "SinglePlayer")
						{
							BotonesMenu.SeleccionarJuegoCategoria(4);
						}
						else
						{
							RateApp.AddJugada();
							ShowNewGame.AddJugada();
							AnimacionMostrarGanador();
							BotonesMenu.EligiendoJuego = true;
							Calcular = false;
						}
					}else
						{
							RateApp.AddJugada();
							ShowNewGame.AddJugada();
							AnimacionMostrarGanador();
							Calcular = false;
						}
				}
			}
		}
	}

	public static void ActualizarPuntuaciones()
	{
		int i;
		for(i = 0; i < GameManager.NumJugadores; i++)
		{
			// The round score goes into the total and then resets to zero, so calling this twice
			// does not add points twice.
			GameManager.Jugadores[i].AnadirPuntosTotales(GameManager.Jugadores[i].PuntuacionJuegoActual);
			GameManager.Jugadores[i].SetPuntosJuego(0);
			Debug.Log("EL JUGADOR EN POSICION "+GameManager.Jugadores[i].Posicion+ " TIENE "+GameManager.Jugadores[i].PuntuacionTotalActual+ " puntos.");

		}
	}

	public static void AnimacionMostrarGanador()
	{

		BilletesGandor  =  (GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/Bromas/BilleteGanador"), new  Vector3(14, 7.0f, 6), Quaternion.Euler(0.0f, 0.0f, 0.0f));
		BilletesGandor.name = "BilleteGanador";
		ParteGanador  =  (GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/ParteGanador"), new  Vector3(8.2f, -0.6f, 7.5f), Quaternion.Euler(0.0f, 0.0f, 0.0f));
		ParteGanador.name = "ParteGanador";
	}
	public static void Borrarganadores()
	{

		// Assumes AnimacionMostrarGanador has run and that the named objects exist; otherwise
		// these lookups throw.
		Destroy(BilletesGandor.gameObject);
		Destroy(ParteGanador.gameObject);
		Destroy(GameObject.Find("Personaje").gameObject);
		Destroy(GameObject.Find("PulsadorConcurso(Clone)").gameObject);
				
	}
	
	void CalcularRestarPuntos()
	{
		int MaxPuntos = 0;
		for(int i = 0;i < GameManager.NumJugadores;i++ )
		{
			ValoresActuales[i] = GameManager.Jugadores[i].PuntuacionJuegoActual;
			ValoresTotales[i] = GameManager.Jugadores[i].PuntuacionTotalActual;
			if(GameManager.Jugadores[i].PuntuacionJuegoActual > MaxPuntos){ MaxPuntos = GameManager.Jugadores[i].PuntuacionJuegoActual;}
		}
		// Example: a top round score of 1000 over 5 seconds is 200 points per second.
		SumarPuntos = (float)MaxPuntos/SegundosDurancion;
		// Setting Mueve right away switches Update to the draining branch on the next frame.
		Mueve = true;
	}
}
