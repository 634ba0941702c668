/*
 * Runs the game-selection wheel: screen objects named Pantalla plus a number show game textures,
 * light up in turn, and the cycle stops on an unlocked game, which is then started. All state is
 * static, and Update acts as a set of timers: each raised flag advances a shared counter and, when
 * its time is up, does one step and lowers itself. The usual order is Start or PintarJuegosScena
 * to fill the screens, IniciarSeleccionJuego to start cycling, ActivarRecorridoJuego every 0.05 s
 * until a game is chosen, then InfoJuegoParaJuegar and AccederAlJuego one second apart. In
 * training, InfoPantallaEntrenamiento marks the tapped screen and AccederJuegoEntrenamiento opens
 * it.
 */
using UnityEngine;

public class MovimientoJuegos : MonoBehaviour {

    /// <summary>
    /// Update runs at most one step per frame, so at low frame rates the wheel turns slower than
    /// one step per 0.05 s.
    /// </summary>
    private static float TiempoCrear = 0.05F;

    /// <summary>
    /// NumeroPantalla counts the steps of the current spin; VecesEnciendePantalla is the 1-based
    /// number of the next screen to light, so after a step it points past the screen just lit.
    /// </summary>
    private static int NumeroPantalla = 0;
    private static int MaximasPantallas = 16;
    private static int VecesEnciendePantalla = 1;

    /// <summary>
    /// Target step count, drawn by Random.Range with ints, whose maximum is exclusive: 48 to 62 by
    /// default. With 50 steps at 0.05 s each, the wheel spins about 2.5 s, plus any locked games it
    /// skips.
    /// </summary>
    private static int Repeticiones = 0;

    private static bool CanEnter = false;

    /// <summary>
    /// One timer for every flag in Update except PaintRate; each active block adds the frame time
    /// and resets it to 0 when it fires.
    /// </summary>
    private static float Contador = 0;

    public static int MinimasRepeticiones = 48;
    public static int MaximasRepeticiones = 63;

    public static string[] Juegos = new string[GameManager.NumJuegos];
    private static int NumAleatorioJuego = 0;
    /// <summary>
    /// Game indexes already placed by CargarJuegoRandom; only slots 0 to 15 are filled here.
    /// </summary>
    private static int[] JuegosEnArray = new int[30];
	
	private static int[] IdJuegosCalculo = new int[16];
	private static int[] IdJuegosMemoria = new int[16];
	private static int[] IdJuegosLogica = new int[16];
	private static int[] IdJuegosPercepcion = new int[16];
	
	private static int CantidadJuegos = 16;
	
	/// <summary>
	/// Stages after the wheel stops: SeleccionJuego marks the chosen screen, IniciacionJuego opens
	/// the game, and IniciacionJuegoEntrenamiento is the training counterpart.
	/// </summary>
	private static bool SeleccionJuego = false;
    private static float TiempoSeleccionJuego = 1;
	
	private static bool IniciacionJuegoEntrenamiento  = false;
	private static bool IniciacionJuego = false;

    private static float TiempoIniciacionJuego = 3;
    private static float TiempoTravelling = 1;
    public static bool Travelling = false;
    public static bool TravellingMultiplayer = false;
	
	/// <summary>
	/// Set once the step count is reached; it stops the normal lighting, so only the locked-game
	/// skipping moves the wheel on.
	/// </summary>
	public static bool YaElegido = false;
	
	public static bool NextCategoria = false;
    public static bool ExitGame = false;

    public static bool PaintRate = false;
    private static float RateContador = 0;
    private static float FinRateContador = 1F;

    private static int SuenaContador = 0;
	
	public static int LastNumeroRandom;
	
	/// <summary>
	/// Passed to the server-side unlock checks and, with LastNumeroRandom, to BotonesMenu when
	/// TravellingMultiplayer fires.
	/// </summary>
	public static string MyCadenaServidor;
	
	private static string JuegoInicializar = string.Empty;
	
	void Start () {
		
		Repeticiones = Random.Range(MinimasRepeticiones, MaximasRepeticiones);
		
		// The category tables are filled before PintarJuegosScena can read them, and
		// CargarJuegoRandom fills the screens for the first spin.
		CargarJuegosConTipo();
		CargarJuegoRandom();
		
	}
	
	void Update () {
	
		if(CanEnter){
            Contador += 1 * Time.deltaTime;
            if (Contador >= TiempoCrear) {
				ActivarRecorridoJuego(MyCadenaServidor);
                Contador = 0;
            }
		}
		
		if(SeleccionJuego){
            Contador += 1 * Time.deltaTime;
            if(Contador >= TiempoSeleccionJuego){
                // One second after the stop, the other screens are blanked and the opening stage
                // is armed; a further second later AccederAlJuego starts the game.
                InfoJuegoParaJuegar(VecesEnciendePantalla);
				IniciacionJuego = true;
                Contador = 0;
                SeleccionJuego = false;
            }
        }
		
		if(IniciacionJuegoEntrenamiento){
            Contador += 1 * Time.deltaTime;
            if(Contador >= TiempoSeleccionJuego){
                Contador = 0;
                AccederJuegoEntrenamiento();
                IniciacionJuegoEntrenamiento = false;
            }
        }
		
		if(IniciacionJuego){
            Contador += 1 * Time.deltaTime;
            if(Contador >= TiempoSeleccionJuego){
                Contador = 0;
                AccederAlJuego();
                IniciacionJuego = false;
            }
        }
		
        // After the camera travel, BotonesMenu is marked loaded and the category animation plays;
        // the multiplayer variant also passes LastNumeroRandom and the server string.
        if(Travelling){
            Contador += 1 * Time.deltaTime;
            if (Contador >= TiempoTravelling) {
                Debug.Log("VolverSeleccionMenu");
                BotonesMenu.IsLoaded = true;
                BotonesMenu.AnimacionCategoria();
                Contador = 0;
                Travelling = false;
            }
        }

		if(TravellingMultiplayer){
			Debug.Log("Contador" + Contador);
			
            Contador += 1 * Time.deltaTime;
            if(Contador >= TiempoTravelling){
                Debug.Log("VolverSeleccionMenu");
                BotonesMenu.IsLoaded = true;
                BotonesMenu.AnimacionCategoriaConJuego(LastNumeroRandom,MyCadenaServidor);
                Contador = 0;
                TravellingMultiplayer = false;
            }
        }

        // Has its own RateContador, so the rating prompt can overlap the other timers; it appears
        // one second after PaintRate is raised.
        if (PaintRate) {
            RateContador += 1 * Time.deltaTime;
            if (RateContador >= FinRateContador) {
                RateApp.RateAppIQ(false);
                RateContador = 0;
                PaintRate = false;
            }
        }

	}

	// Inicia el recorrido de las pantallas
	public static void IniciarSeleccionJuego() {

        CanEnter = true;
		
		Debug.Log("Repeticiones " + Repeticiones);
		
	}
	
	// Enciende la pantalla de los juegos
	public static void ActivarRecorridoJuego(string MyCanera) {
		
		// Comprueba que la pantalla exista y le cambia el color
		if(!YaElegido && GameObject.Find("Pantalla" + VecesEnciendePantalla) != null){
            GameObject.Find("Pantalla" + VecesEnciendePantalla).animation.Play("EncenderPantalla");
            VecesEnciendePantalla++;
            NumeroPantalla++;

            // Beeps on every second lit screen: SuenaContador goes 1, 2 (beep, back to 0), 1, 2.
            SuenaContador++;
            if (SuenaContador == 2) {
                SoundManager.GetInstance().PlayEffect("SonidosGenerales/Beep", .6F);
                SuenaContador = 0;
            }
		}
		
		// Si pasa de la última pantalla, empieza de nuevo por la primera
		if(VecesEnciendePantalla > CantidadJuegos){
			// Turns 17 back into 1 before the candidate is looked up, so the screen after
			// Pantalla16 is Pantalla1.
			VecesEnciendePantalla = 1;	
		}
		
		
		// The candidate is the screen VecesEnciendePantalla points to, the one after the last lit.
		// Its texture name is parsed as the game id, so screen textures must be named with numeric
		// ids that also index GameManager.Juegos.
		if(NumeroPantalla >= Repeticiones){
			
			YaElegido = true;
			
			if(GameManager.TipoJuego == "MultiPlayer"){
				// A locked candidate is lit and skipped, and the next call tries the following
				// screen, until an unlocked game comes up.
				if(!Jugador.EstaDesbloqueadoSerividor(int.Parse(GameObject.Find("Pantalla" + VecesEnciendePantalla).renderer.material.mainTexture.name),MyCanera)){
					GameObject.Find("Pantalla" + VecesEnciendePantalla).animation.Play("EncenderPantalla");
					VecesEnciendePantalla++;
			    	NumeroPantalla++;                
					SuenaContador++;
					if (SuenaContador == 2) {
		                SoundManager.GetInstance().PlayEffect("SonidosGenerales/Beep", .6F);
		                SuenaContador = 0;
		            }
				}else{
					
		            // Stops the wheel timer, gives the chosen screen full colour, stores its game
		            // name and arms the marking stage; YaElegido is cleared for the next spin.
		            CanEnter = false;
		            Contador = 0;
					
					GameObject.Find("Pantalla" + VecesEnciendePantalla).renderer.material.color = new Color(1, 1, 1, 1);
					JuegoInicializar = GameManager.Juegos[int.Parse(GameObject.Find("Pantalla" + VecesEnciendePantalla).renderer.material.mainTexture.name)].Nombre;
					
					YaElegido = false;
		            SeleccionJuego = true;
			
				}
			}else{
				// Same skip-or-stop logic, with the local unlock check.
				if(!Jugador.EstaDesbloqueado(int.Parse(GameObject.Find("Pantalla" + VecesEnciendePantalla).renderer.material.mainTexture.name))){
					GameObject.Find("Pantalla" + VecesEnciendePantalla).animation.Play("EncenderPantalla");
					VecesEnciendePantalla++;
			    	NumeroPantalla++;
					SuenaContador++;
					if (SuenaContador == 2) {
		                SoundManager.GetInstance().PlayEffect("SonidosGenerales/Beep", .6F);
		                SuenaContador = 0;
		            }
				}else{
					
		            CanEnter = false;
		            Contador = 0;
					
					GameObject.Find("Pantalla" + VecesEnciendePantalla).renderer.material.color = new Color(1, 1, 1, 1);
					JuegoInicializar = GameManager.Juegos[int.Parse(GameObject.Find("Pantalla" + VecesEnciendePantalla).renderer.material.mainTexture.name)].Nombre;
					
					YaElegido = false;
		            SeleccionJuego = true;
			
				}
			}

        }
		
	}
	
	public static void PosicionarTutorialBromas(){
		
		// Starts at index 1, so Jugadores[0] gets no hint; every other human player gets a
		// TutorialBroma half a unit in front of its chip holder, parented to its Animador child so
		// it moves with that animation.
		for(int i = 1; i < GameManager.Jugadores.Length; i++){
			if(!GameManager.Jugadores[i].Robot){
				
				GameObject PosFicha = GameObject.Find("FichasJugadores/Jugador"+GameManager.Jugadores[i].Posicion);
				Vector3 PosicionFicha = PosFicha.transform.position;
				
				GameObject TutorialBroma = (GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/TutorialBroma"),new Vector3(PosicionFicha.x,PosicionFicha.y,PosicionFicha.z-0.5F), Quaternion.Euler(90,180,0));
				TutorialBroma.name = "TutorialBroma"; 
				
				TutorialBroma.transform.parent = PosFicha.transform.Find("Animador").transform;

			}
		}
		
	}
	
	public static void InfoPantallaEntrenamiento(string Juego,int Cantidad, string NombrePantalla){
		
		JuegoInicializar = Juego;
		
		// Checks Pantalla0 to Pantalla16: every screen not named NombrePantalla is blanked, and
		// the matching one arms the one-second timer for AccederJuegoEntrenamiento.
		for(int i = 0; i <= MaximasPantallas; i++){
			if(GameObject.Find("Pantalla"+i) != null){
				if(GameObject.Find("Pantalla"+i).name != NombrePantalla){
					GameObject.Find("Pantalla"+i).renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/trns");						
				}else{
					IniciacionJuegoEntrenamiento = true;
					SoundManager.GetInstance().PlayEffect("SonidosGenerales/CartasM", .6F);
				}
				
			}
		}
		
	}
	
	public static void InfoJuegoParaJuegar(int Pantalla){
		
		// Pantalla is a 1-based screen number; every other existing screen gets the transparent
		// texture, leaving only the chosen game visible.
		for(int i = 0; i <= MaximasPantallas; i++){
			if(GameObject.Find("Pantalla"+i) != null){
				if(i != Pantalla){
					GameObject.Find("Pantalla"+i).renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/trns");						
				}else{
					IniciacionJuego = true;
					SoundManager.GetInstance().PlayEffect("SonidosGenerales/CartasM", 0.6F);
				}
			}
		}
		
	}
	
	public static void AccederAlJuego() {

        GameManager.PlaySiguienteJuego(JuegoInicializar);

    }
	
	public static void AccederJuegoEntrenamiento() {
		
		GameManager.StartJuego("Entrenamiento", JuegoInicializar);
        
    }
	
	/*
	 * 
	 * PROCESOS DE CARGA DE LOS JUEGOS, JUEGOS Y TIPOS
	 * 
	 */
	
	// Carga primera Empezando por un juego aleatorio
    public static void CargarJuegoRandom() {

        VecesEnciendePantalla = 1;
        NumeroPantalla = 0;

        Utiles.IniciarArray(JuegosEnArray);

        for (int i = 0; i < MaximasPantallas; i++) {
            if (GameObject.Find("Pantalla" + (i + 1)) != null)
            {
                // Redraws while Utiles.inarray reports the index in JuegosEnArray, then records it
                // for the later screens.
                NumAleatorioJuego = Random.Range(0, Juegos.Length);
                while (Utiles.inarray(NumAleatorioJuego, JuegosEnArray, false)) {
                    NumAleatorioJuego = Random.Range(0, Juegos.Length);
                }
                JuegosEnArray[i] = NumAleatorioJuego;

                // Screens start dimmed to 0.27 grey, with the Game collider off, so taps don't hit
                // them; the texture is named by the game's Id, which the wheel later parses back.
                GameObject.Find("Pantalla" + (i + 1)).renderer.material.color = new Color(0.27F, 0.27F, 0.27F, 1);
                GameObject.Find("Pantalla" + (i + 1)).renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Menu/Juegos/" + GameManager.Juegos[NumAleatorioJuego].Id);
				GameObject.Find("Pantalla" + (i + 1)).transform.Find("Game").collider.enabled = false;
            }
        }

    }
	
	private void CargarJuegosConTipo(){
		
		// Each table has 16 entries, one per screen, repeating its ids: Calculo, Memoria and
		// Percepcion list 8 ids twice, and Logica lists 6 ids two and a half times. Across the
		// four tables, each id from 0 to 29 is in exactly one category.
		IdJuegosCalculo[0]  = 0; IdJuegosCalculo[1]  = 6; IdJuegosCalculo[2]  = 7; 
		IdJuegosCalculo[3]  = 11; IdJuegosCalculo[4]  = 15; IdJuegosCalculo[5]  = 16; 
		IdJuegosCalculo[6] = 24; IdJuegosCalculo[7] = 26; IdJuegosCalculo[8] = 0; 
		IdJuegosCalculo[9] = 6; IdJuegosCalculo[10] = 7; IdJuegosCalculo[11] = 11; 
		IdJuegosCalculo[12] = 15; IdJuegosCalculo[13] = 16; IdJuegosCalculo[14] = 24; 
		IdJuegosCalculo[15] = 26; 
		
		IdJuegosMemoria[0]  = 4; IdJuegosMemoria[1]  = 10; IdJuegosMemoria[2]  = 14; 
		IdJuegosMemoria[3]  = 19; IdJuegosMemoria[4]  = 22; IdJuegosMemoria[5]  = 27; 
		IdJuegosMemoria[6] = 28; IdJuegosMemoria[7] = 29; IdJuegosMemoria[8] = 4; 
		IdJuegosMemoria[9] = 10; IdJuegosMemoria[10] = 14; IdJuegosMemoria[11] = 19; 
		IdJuegosMemoria[12] = 22; IdJuegosMemoria[13] = 27; IdJuegosMemoria[14] = 28; 
		IdJuegosMemoria[15] = 29; 
		
		IdJuegosLogica[0]  = 5; IdJuegosLogica[1]  = 8; IdJuegosLogica[2]  = 18; 
		IdJuegosLogica[3]  = 20; IdJuegosLogica[4]  = 21; IdJuegosLogica[5]  = 25; 
		IdJuegosLogica[6] = 5; IdJuegosLogica[7] = 8; IdJuegosLogica[8] = 18; 
		IdJuegosLogica[9] = 20; IdJuegosLogica[10] = 21; IdJuegosLogica[11] = 25; 
		IdJuegosLogica[12] = 5; IdJuegosLogica[13] = 8; IdJuegosLogica[14] = 18; 
		IdJuegosLogica[15] = 20; 
		
		IdJuegosPercepcion[0]  = 1; IdJuegosPercepcion[1]  = 2; IdJuegosPercepcion[2]  = 3; 
		IdJuegosPercepcion[3]  = 9; IdJuegosPercepcion[4]  = 12; IdJuegosPercepcion[5]  = 13; 
		IdJuegosPercepcion[6] = 17; IdJuegosPercepcion[7] = 23; IdJuegosPercepcion[8] = 1; 
		IdJuegosPercepcion[9] = 2; IdJuegosPercepcion[10] = 3; IdJuegosPercepcion[11] = 9; 
		IdJuegosPercepcion[12] = 12; IdJuegosPercepcion[13] = 13; IdJuegosPercepcion[14] = 17; 
		IdJuegosPercepcion[15] = 23; 
		
	}

    public static void InstanciarLoading() {

        // The name check allows one MultiLoad; EliminarLoading finds it by the same name.
        if (GameObject.Find("MultiLoad") == null) {

            Debug.Log("INSTANCIA LA ALERTA DE LOADING MULTIJUGADOR");
            GameObject MultiLoad = (GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/MultiLoad"), new Vector3(0, 0, 3), Quaternion.Euler(90, 180, 0));
            MultiLoad.name = "MultiLoad";

        }

    }
	
	public static void InstanciarIntro(){
		
		GameObject ElementosIntro = (GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/ElementosIntro"), new Vector3(-50, 13, 7.5F), Quaternion.Euler(0, 0, 0));
		ElementosIntro.name = "ElementosIntro";
		
	}

    public static void EliminarLoading() {

        GameObject MultiLoad = GameObject.Find("MultiLoad");

        if (MultiLoad != null) {
            Destroy(MultiLoad);
        }

    }

    /// <summary>
    /// Pinta los juegos por el TYPEGAME
    /// </summary>
    /// <param name="TypeGames">Type games.</param>
    /// <param name="Tipo">Tipo.</param>
    /// <param name="Minimas">Minimas carreras.</param>
    /// <param name="Maximas">Maximas carreras.</param>
    public static void PintarJuegosScena(string TypeGames, string Tipo, int Minimas = 48, int Maximas = 63) {

        NumeroPantalla = 0;
        // New spin: the step count is reset and a new target is drawn from Minimas up to, but not
        // including, Maximas.
        Repeticiones = Random.Range(Minimas, Maximas);

        // Multiplayer starts at Pantalla1; other modes start at a random screen from 1 to 15,
        // since the int maximum is exclusive.
        if (GameManager.TipoJuego == "MultiPlayer")
        {
            VecesEnciendePantalla = 1;
        }else{
			VecesEnciendePantalla = Random.Range(1, CantidadJuegos);
		}
        Debug.Log("Minimas" + Minimas);
        Debug.Log("Maximas" + Maximas);
        Debug.Log("REPETICIONES" + Repeticiones);
        // First pass clears every screen: transparent texture, collider off, and full white in
        // training or dimmed otherwise.
        for (int i = 0; i < MaximasPantallas; i++) {
            if (GameObject.Find("Pantalla" + (i + 1)) != null)
            {
                GameObject.Find("Pantalla" + (i + 1)).transform.Find("Game").collider.enabled = false;
                GameObject.Find("Pantalla" + (i + 1)).renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/trns");
				
				if(Tipo == "Entrenamiento"){
                	GameObject.Find("Pantalla" + (i + 1)).renderer.material.color = new Color(1, 1, 1, 1);	
					
				}else{
					GameObject.Find("Pantalla" + (i + 1)).renderer.material.color = new Color(0.27F, 0.27F, 0.27F, 1);
				}

            }
        }
		// Keeps its last value when TypeGames matches no category, so an unknown type shows id 0
		// on every screen.
		int IdJuego = 0;
		for(int i = 0; i < CantidadJuegos; i ++){
			
			if(TypeGames == "Calculo"){
				IdJuego = IdJuegosCalculo[i];
			}else if(TypeGames == "Logica"){
				IdJuego = IdJuegosLogica[i];
			}else if(TypeGames == "Memoria"){
				IdJuego = IdJuegosMemoria[i];
			}else if(TypeGames == "Percepcion"){
				IdJuego = IdJuegosPercepcion[i];
			}
			
			if (GameObject.Find("Pantalla" + (i + 1)) != null)
            {
				GameObject.Find("Pantalla" + (i + 1)).renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Menu/Juegos/" + IdJuego);
				
				 if (Tipo == "Entrenamiento")
                {
					GameObject.Find("Pantalla" + (i + 1)).transform.Find("Game").collider.enabled = true;
				}
				
				// The Bloqueado child shows the lock texture over games not unlocked and is
				// transparent otherwise; multiplayer checks against the server string.
				if(GameManager.TipoJuego == "MultiPlayer"){
					if(!Jugador.EstaDesbloqueadoSerividor(IdJuego,MyCadenaServidor)){
						GameObject.Find("Pantalla" + (i + 1)).transform.Find("Bloqueado").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Menu/JuegoBloqueado");
					}else{
						GameObject.Find("Pantalla" + (i + 1)).transform.Find("Bloqueado").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/trns");					
					}
				}else{
					if (!Jugador.EstaDesbloqueado(IdJuego))
                	{
						GameObject.Find("Pantalla" + (i + 1)).transform.Find("Bloqueado").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Menu/JuegoBloqueado");
					}else{
						
						GameObject.Find("Pantalla" + (i + 1)).transform.Find("Bloqueado").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/trns");					
					}
				}
				
			}
		}
    }

}
