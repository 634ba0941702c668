/*
 * Central static state and control flow for a game of timed minigames grouped into four
 * categories, played by four player slots that move along a three-step difficulty ladder. The
 * static fields survive scene loads. Start fills the game, category and difficulty tables and
 * attaches the Game Center and GameKit events. In a match, each side fills its slots from
 * SoyTuEnemigo messages, and the human with the largest numeric id becomes server. The server then
 * adds robots and broadcasts the start. During a minigame, SumaAcierto and SumaFallo change score,
 * streak and difficulty and refresh the scoreboard cards, whose names follow ranking positions.
 * GameOver records results, and once every human has reported Finalizado the server moves all
 * peers to the next category.
 */
using UnityEngine;
using System;

public class GameManager : MonoBehaviour
{
	
	/// <summary>
	/// The arrays below take their sizes from these counts when the class is first initialised, so
	/// changing a count at run time does not resize Juegos, Jugadores or the colour arrays.
	/// </summary>
	public static int NumJuegos = 30;
	public static int NumJugadores = 4;
	public static int NumCategorias = 4;
	/// <summary>
	/// Fixed award added by AciertoRotCamera, which ignores difficulty and streak.
	/// </summary>
	public static int PuntosAcierto = 5;
	/// <summary>
	/// Seconds each minigame lasts; IniciaJuego copies it into TiempoTotal, which ContadorTiempo
	/// then counts down and clamps at zero.
	/// </summary>
	public static int TiempoTotalPredefinido = 60;
	public static float TiempoTotal;
	/// <summary>
	/// Round state string: Start sets Iniciando, IniciaJuego sets Jugando and GameOver sets
	/// GameOver; UpdateExterno does its per-frame work only while it is Jugando.
	/// </summary>
	public static string Estado;
	public static string JuegoActivo;
	/// <summary>
	/// Name of the running minigame; DameIJuego resolves it to a Juegos index, and it also names
	/// the scene loaded by ComenzarSiguienteJuego and the prefab loaded by
	/// ComenzarSiguienteJuegoConNombre.
	/// </summary>
	public static string JuegoActual;
	/// <summary>
	/// Difficulty of the local player; IniciaJuego, SubirDificultad and BajarDificultad keep it
	/// equal to slot 0's MiDificultad.
	/// </summary>
	public static string DificultadActual;
	/// <summary>
	/// The scoreboard instance currently in the scene; InstanciarPrefabJugadores destroys and
	/// replaces it, and the score methods find it again by its name FichasJugadores.
	/// </summary>
	public static GameObject FichasJugadores;
	public static string Dificultad;
	/// <summary>
	/// Category being played, one of OrdenesCategorias; AumentarCategoria and SiguienteCategoria
	/// step it through that order, and it picks the background texture, prefab folder and music.
	/// </summary>
	public static string CategoriaActual;
	/// <summary>
	/// Mode string compared literally throughout: SinglePlayer, MultiPlayer or Entrenamiento; only
	/// the MultiPlayer branches send SetPuntos and Finalizado messages.
	/// </summary>
	public static string TipoJuego;
	/// <summary>
	/// Makes the clock sound play once per round: ContadorTiempo sets it when the countdown reaches
	/// 3 and GameOver clears it.
	/// </summary>
	public static bool SonidoTictac = false;
	public static string appItunesIQShowAPP;

	/// <summary>
	/// Card colours for slots 0 to 3, copied into Colores in Start before any player is created.
	/// </summary>
	public static Color Color1=new Color(0.7f,0.04f,1f,1f);
	public static Color Color2=new Color(0.04f,0.7f,1f,1f);
	public static Color Color3=new Color(0.7f,1,0.04f,1f);
	public static Color Color4=new Color(1,0.7f,0.04f,1f);

	/// <summary>
	/// Static tables outlive scene loads, so whatever Start or a match writes here stays visible to
	/// every later scene.
	/// </summary>
	public static Juego[] Juegos = new Juego[NumJuegos];
	/// <summary>
	/// Slot 0 is the local player in every mode; multiplayer opponents and robots fill slots 1 to 3
	/// in the order they are added.
	/// </summary>
	public static Jugador[] Jugadores =new Jugador[NumJugadores];
	public static Color[] Colores = new Color[NumJugadores];
	/// <summary>
	/// Ordered ladder Facil, Normal, Dificil; SubirDificultad, BajarDificultad and GetIDificultad
	/// move along its index.
	/// </summary>
	public static string[] Dificultades = new string[3];
	/// <summary>
	/// Fixed order in which categories are played; index 3 is the last, which AumentarCategoria and
	/// SiguienteCategoria treat as the end of a match.
	/// </summary>
	public static string[] OrdenesCategorias=new string[NumCategorias];
	/// <summary>
	/// Original skin, hair, pupil and clothes colours per slot, saved before LoadSinglePlayerGame
	/// or LoadMultiPlayerGame paints the characters black, so IluminarPersonajes can restore them.
	/// </summary>
	public static Color[] ColorPiel=new Color[NumJugadores];
	public static Color[] ColorPelo=new Color[NumJugadores];
	public static Color[] ColorRopa=new Color[NumJugadores];
	public static Color[] ColorOjos=new Color[NumJugadores];

	/// <summary>
	/// Next free slot for an opponent, starting at 1 because slot 0 is the local player;
	/// AnadirEnemigoMultiplayer advances it and matchmakerFoundMatch resets it to 1.
	/// </summary>
	public static int JugadoresMultiplayer=1;
	public static int MinJugadoresMultiplayer=2; 
	public static int MaxJugadoresMultiplayer=4;
	/// <summary>
	/// Number of human players in the match, counting the local one; when JugadoresMultiplayer
	/// reaches it every human is present and the server is elected.
	/// </summary>
	public static int NumRealJugadoresMultiplayer=0;

	/// <summary>
	/// Seconds accumulated during a multiplayer round; UpdateExterno shows the prank tutorial each
	/// time it passes FinContadorTutorial and then restarts it from zero.
	/// </summary>
	public static float ContadorTutorial=0;
	public static float FinContadorTutorial=25f;
	/// <summary>
	/// Cap on the combo bonus: SumaAcierto adds at most this many extra points, however long the
	/// streak.
	/// </summary>
	public static int MaximosAciertosSeguidos=10;

	/// <summary>
	/// While false, IniciaBatallaMultijugador announces the local player on every connection.
	/// </summary>
	public static bool EnviadoMutiplayer=false;
	/// <summary>
	/// Set after the first Start builds the single-player slots, so later Starts keep the existing
	/// players and their state.
	/// </summary>
	public static bool EstaJugando=false;
	static bool EventosAdjuntos=false;


	public static bool FreeGame=true;

	private GameObject Timer;
	public static string JuegosActivadoPorDefecto="111111111111111111111111111111";
	
	public static string JuegosActivadoPorDefectoFree="001011000001000010011001000000";

	/// <summary>
	/// Passed to Playtomic.Initialize; Start assigns it before that call.
	/// </summary>
	public static int IdPlayTomic=0;

	public static int PrecioJuegos=5;

	/// <summary>
	/// World position of the minigame area: the camera moves here, game prefabs spawn here, and
	/// countdown, tutorial, prank and feedback objects are placed at offsets from its x.
	/// </summary>
	public static Vector3 PosicionPrefabsJuegos=new Vector3(45,0,0);
	public static Vector3 PosicionPrefabsStats=new Vector3(70,0,0);
	/// <summary>
	/// Instance of the running minigame; the start methods destroy it before spawning the next, so
	/// starting a game replaces the previous one.
	/// </summary>
	public static GameObject PrefabJuegoActual;

	// Use this for initialization
	
	public void Start () 
	{	

		// Runs each time a GameManager starts. It initialises the billing plugin and Playtomic,
		// fills the difficulty, category and game tables, loads unlocked games and challenges, and
		// builds the single-player slots on the first run only. Colores must be filled before
		// CargarJugadoresSinglePlayer copies colours from it.
		IABAndroid.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
		if (!FreeGame)
		{
			appItunesIQShowAPP="YOUR_ITUNES_APP_ID";
			IdPlayTomic=0;
		}
		else
		{
			appItunesIQShowAPP="YOUR_ITUNES_APP_ID";
			IdPlayTomic=0;
		}
		Compras.CargarValoresCompras();
		
		Playtomic.Initialize (IdPlayTomic, "YOUR_PLAYTOMIC_GUID", "YOUR_PLAYTOMIC_API_KEY");
		Playtomic.Log.View ();
		Playtomic.Log.Play ();
		RateApp.LoadRateApp();
		ShowNewGame.LoadShowNewGame();
		
		Dificultades[0]="Facil";
		Dificultades[1]="Normal";
		Dificultades[2]="Dificil";

		OrdenesCategorias[0]="Percepcion";
		OrdenesCategorias[1]="Logica";
		OrdenesCategorias[2]="Memoria";
		OrdenesCategorias[3]="Calculo";
		
		// Each entry's second argument equals its array slot, which is the index DameIJuego
		// returns and ComenzarJuegoID takes.
		Juegos[0]=new Juego("RestarHoras",0,"Calculo",10,28,38,3,6,4,5.8f,5.8f,true,"Substracting Hours");
		Juegos[1]=new Juego("OrdenarBolas",1,"Percepcion",8,15,22,5,8,2.7f,3.7f,4.7f,true,"Putting Balls in Order");
		Juegos[2]=new Juego("Topos",2,"Percepcion",2,5,12,5,10,3,3f,3f,true,"Moles");
		Juegos[3]=new Juego("VerHayMas",3,"Percepcion",5,8,10,10,24,0.6f,1.4f,1.8f,false,"See Are There Any More");
		Juegos[4]=new Juego("Cuadricula",4,"Memoria",1,2,3,3,6,1,1.5f,2.3f,true,"Grid");
		Juegos[5]=new Juego("Balanza",5,"Logica",1,2,5,10,22,1.2f,1.8f,2.6f,true,"Logic Scales");
		Juegos[6]=new Juego("QuitarBloques",6,"Calculo",1,2,3,8,16,1.5f,2f,2f,true,"Removing Blocks");
		Juegos[7]=new Juego("CuantosHay",7,"Calculo",1,2,3,10,20,2,2f,2f,true,"How Many Are There");
		Juegos[8]=new Juego("ContarBloques",8,"Logica",3,7,12,10,21,1.2f,2.4f,3.5f,true,"Counting Blocks");
		Juegos[9]=new Juego("Trileros",9,"Percepcion",10,30,50,3,6,5.8f,6f,6.3f,true,"Thimbleriggers");
		Juegos[10]=new Juego("AgujeroNegro",10,"Memoria",5,15,25,5,12,3.8f,3.8f,3.8f,true,"Black Hole");
		Juegos[11]=new Juego("Sumar",11,"Calculo",6,8,20,6,12,1,3,5,true,"Adding Infinities");
		Juegos[12]=new Juego("UnoRepetido",12,"Percepcion",4,6,15,10,20,1,1.2f,2.6f,false,"The Repeated One");
		Juegos[13]=new Juego("Dividir2",13,"Percepcion",2,2,2,99998,99999,0.4f,0.4f,0.4f,false,"Filtering");
		Juegos[14]=new Juego("PersonajeVisto",14,"Memoria",5,10,15,3,6,3.7f,3.7f,3.7f,true,"The Noticed Character");
		Juegos[15]=new Juego("DiferenciaHoras",15,"Calculo",10,15,30,6,10,3,3.5f,4f,false,"Hours Difference");
		Juegos[16]=new Juego("ContarMonedas",16,"Calculo",2,4,8,8,15,1,1,1.4f,false,"Counting Coins");
		Juegos[17]=new Juego("IgualODiferente",17,"Percepcion",2,2,4,40,90,0.5f,0.5f,0.5f,false,"Same or Different");
		Juegos[18]=new Juego("SumaFormas",18,"Logica",6,8,12,6,13,1.8f,2.7f,3.9f,true,"Complex Shapes");
		Juegos[19]=new Juego("CualNoSuena",19,"Memoria",4,12,40,4,9,2,3,6.1f,true,"Which One Doesn't Sound");
		Juegos[20]=new Juego("Series",20,"Logica",2,4,8,8,16,1.2f,1.2f,1.2f,false,"Logic Series");
		Juegos[21]=new Juego("FloodFill",21,"Logica",50,50,100,2,4,5.8f,7.8f,20f,true,"Color Filling");
		Juegos[22]=new Juego("Parejas",22,"Memoria",20,30,60,3,6,5.2f,6.5f,8f,true,"Pairs");
		Juegos[23]=new Juego("BuscaTopos",23,"Percepcion",3,6,12,4,8,2.6f,2.9f,3.2f,true,"Seeking Moles");
		Juegos[24]=new Juego("Operandos",24,"Calculo",1,1,2,10,20,1.1f,1.6f,2.3f,true,"Operations");
		Juegos[25]=new Juego("Dados",25,"Logica",1,4,6,6,12,0.9f,1.5f,3.1f,true,"Reverse Dices");
		Juegos[26]=new Juego("Combinaciones",26,"Calculo",5,8,15,4,7,1.8f,2.4f,4.2f,true,"Permutations");
		Juegos[27]=new Juego("QuienHaPasado",27,"Memoria",20,30,50,2,5,5.5f,7f,7.7f,true,"Who Has Gone Past");
		Juegos[28]=new Juego("PantallaColor",28,"Memoria",15,20,35,2,5,5,5f,6f,true,"Color Screen");
		Juegos[29]=new Juego("Simon",29,"Memoria",20,40,50,3,6,5,7,9,true,"Simon");



		Jugador.CargarJuegosDesbloqueados();
		
		// Takes the filled table, so it must follow the thirty assignments above.
		Juego.MaximoPuntosTodosJuegos(Juegos);
		// Colores must be filled here, before CargarJugadoresSinglePlayer below copies a colour
		// into each slot.
		Colores[0]=Color1;
		Colores[1]=Color2;
		Colores[2]=Color3;
		Colores[3]=Color4;
		
		DesafioManager.CrearDesafios();

		// GameObject.Find returns null when no active object has this name, so the scene must
		// contain an active SocialGC object for this line to succeed.
		GameObject.Find("SocialGC").SetActiveRecursively(false);

		Estado="Iniciando";
		// EstaJugando is static, so the single-player slots are created on the first Start only;
		// later starts, including after a match, keep whatever Jugadores holds.
		if(!EstaJugando)
		{
			CargarJugadoresSinglePlayer();
			EstaJugando=true;
		}
		// Menu screen 0 shows the intro with the theme tune; any other screen resumes the looping
		// menu music.
		if (BotonesMenu.PantallaMenu==0)
		{
			MovimientoJuegos.InstanciarIntro();
			SoundManager.GetInstance().PlayEffect("SonidosGenerales/Musica/IQTemaFinal",0.6f);
		}
		else
		{
			SoundManager.GetInstance().PlaySound("SonidosGenerales/Musica/IQLoop",true,0.3f);
		}

		//ADJUNTAMOS
		// The events outlive the GameManager that each Menu load destroys, and the handlers use
		// only static state, so they are attached on the first Start alone.
		if (!EventosAdjuntos)
		{
		EventosAdjuntos=true;
		// Removing each handler before adding it keeps a delegate from being registered twice;
		// removing one that is not attached does nothing.
		GameKitManager.peerConnected -= onPeerConnected;
		GameKitManager.peerDisconnected -= onPeerDisconnect;
		GameKitManager.peerPickerCancelled -= onPeerPickerCanceled;
		GameKitManager.peerBecameAvailable -= peerBecameAvailable;
		GameKitManager.peerBecameUnavailable -= peerBecameUnavailable;
		GameKitManager.receivedConnectionRequestFromPeer -= receivedConnectionRequestFromPeer;
		GameCenterMultiplayerManager.playerConnected -= playerConnected;
		GameCenterMultiplayerManager.playerDisconnected -= playerDisconnected;
		GameCenterMultiplayerManager.playerConnectionFailed -= playerConnectionFailed;
		GameCenterMultiplayerManager.findMatchFailed -= findMatchFailed;
		GameCenterMultiplayerManager.findMatchFinished -= findMatchFinished;
		GameCenterMultiplayerManager.friendRequestControllerFinished -= friendRequestControllerFinished;
		GameCenterMultiplayerManager.matchmakerFoundMatch -= matchmakerFoundMatch;
		GameCenterMultiplayerManager.matchmakerCancelled -= matchmakerCancelled;
		GameCenterMultiplayerManager.playerConnectionFailed -= playerConnectionFailed;
		GameCenterMultiplayerManager.inviteRequestWasReceived -= inviteRequestWasReceived;

		GameKitManager.peerConnected += onPeerConnected;
		GameKitManager.peerDisconnected += onPeerDisconnect;
		GameKitManager.peerPickerCancelled += onPeerPickerCanceled;
		GameKitManager.peerBecameAvailable += peerBecameAvailable;
		GameKitManager.peerBecameUnavailable += peerBecameUnavailable;
		GameKitManager.receivedConnectionRequestFromPeer += receivedConnectionRequestFromPeer;
		GameCenterMultiplayerManager.playerConnected += playerConnected;
		GameCenterMultiplayerManager.playerDisconnected += playerDisconnected;
		GameCenterMultiplayerManager.playerConnectionFailed += playerConnectionFailed;
		GameCenterMultiplayerManager.findMatchFailed += findMatchFailed;
		GameCenterMultiplayerManager.findMatchFinished += findMatchFinished;
		GameCenterMultiplayerManager.friendRequestControllerFinished += friendRequestControllerFinished;
		GameCenterMultiplayerManager.matchmakerFoundMatch += matchmakerFoundMatch;
		GameCenterMultiplayerManager.matchmakerCancelled += matchmakerCancelled;
		GameCenterMultiplayerManager.inviteRequestWasReceived += inviteRequestWasReceived;
		}
		
		Compras.ActualizarValorCerebros();
		
		
	}
	
	/// <summary>
	/// GameKit peer events are only logged; only playerConnected, inviteRequestWasReceived and
	/// matchmakerFoundMatch lead to IniciaBatallaMultijugador.
	/// </summary>
	void onPeerConnected( string peerId )
	{
		Debug.Log( "PeerConnected event fired with peerId: " + peerId );
	}
	
	
	void onPeerDisconnect( string peerId )
	{
		Debug.Log( "PeerDisconnected event fired with peerId: " + peerId );
	}
	
	
	void receivedConnectionRequestFromPeer( string peerId )
	{
		Debug.Log( "receivedConnectionRequestFromPeer: " + peerId );
	}
	
	void peerBecameAvailable( string peerId )
	{
		Debug.Log( "peerBecameAvailable: " + peerId );
	}
	
	void peerBecameUnavailable( string peerId )
	{
		Debug.Log( "peerBecameUnavailable: " + peerId );
	}
	
	/// <summary>
	/// Unless EnviadoMutiplayer is set, each connection makes the local player announce itself
	/// again, so a peer that joins late still receives a SoyTuEnemigo message. Receivers drop
	/// repeats through ComprobarCargadoMultiplayer.
	/// </summary>
	void playerConnected( string playerId )
	{
		Debug.Log("RECIBIDA CONEXION DE:"+playerId+ " EL MIO ES:"+GameCenterBinding.playerIdentifier());
		
		
		IniciaBatallaMultijugador(playerId);
		
		
	}

	/// <summary>
	/// Linear scan of all four slots for a matching multiplayer id; every slot must already hold a
	/// Jugador. Robots count too, since their ids are their slot numbers as strings.
	/// </summary>
	public static bool ComprobarCargadoMultiplayer(string IdentificadorMutiplayer)
	{
		for (int i=0;i<NumJugadores;i++)
		{
			if (Jugadores[i].IdentificadorMutiplayer==IdentificadorMutiplayer)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Adds a remote human to the next free slot, builds its character from the received string and
	/// strips the G: prefix for the display name. When the filled slots reach the number of humans,
	/// it runs the server election. The winner fills the remaining slots with robots, announces
	/// each one, broadcasts the start order and starts locally. Example with two humans:
	/// NumRealJugadoresMultiplayer is 2, the first opponent goes to slot 1 and the counter becomes
	/// 2, so the server adds robots in slots 2 and 3.
	/// </summary>
	public static void AnadirEnemigoMultiplayer(string jugador,string cadena)
	{
		// All four slots are taken, so a further announcement is dropped and the array is not
		// indexed past its end.
		if (JugadoresMultiplayer>=NumJugadores)
		{
			Debug.Log("NO HAY SITIO PARA MAS JUGADORES");
			return;
		}
		if (!ComprobarCargadoMultiplayer(jugador))
		{
		Debug.Log("NO ESTA AHI");
		Jugadores[JugadoresMultiplayer]=new Jugador();
		Jugadores[JugadoresMultiplayer].Id=JugadoresMultiplayer;
		Jugadores[JugadoresMultiplayer].IdentificadorMutiplayer=jugador;
		Jugadores[JugadoresMultiplayer].Posicion=JugadoresMultiplayer+1;
		Jugadores[JugadoresMultiplayer].Colo=Colores[JugadoresMultiplayer];
		Jugadores[JugadoresMultiplayer].Nombre=jugador.Replace("G:",string.Empty);
		Jugadores[JugadoresMultiplayer].CrearPersonajeConCadena(cadena);
		Jugadores[JugadoresMultiplayer].SoyYo=false;
	
		Jugadores[JugadoresMultiplayer].Robot=false;
			JugadoresMultiplayer+=1;
			Debug.Log("JugadoresMultiplayer"+JugadoresMultiplayer+"---"+NumRealJugadoresMultiplayer);
			// Equality, not greater-or-equal, so the election runs when the last human arrives;
			// later robot announcements on a peer that is not the server push the counter past it.
			if (JugadoresMultiplayer==NumRealJugadoresMultiplayer)
			{
				Debug.Log("JugadoresMultiplayer==NumRealJugadoresMultiplayer");
			Debug.Log("------->YCalcularGetServidor");
			CalcularGetServidor();
				Debug.Log("------->,,c,c,cYCalcularGetServidor");
				if (Jugadores[0].Servidor)
				{
					Debug.Log("YO SOY EL SERVIDOR");
					// Robot ids are their slot numbers as strings, unlike player ids. A peer that
					// is not the server receives each SoyTuEnemigo and stores the robot as an
					// ordinary non-robot slot, so robot AI runs only on the server in
					// SumarPuntosRandom.
					for (int i=JugadoresMultiplayer;i<NumJugadores;i++)
					{
						Jugadores[i]=new Jugador();
						Jugadores[i].Id=i;
						Jugadores[i].IdentificadorMutiplayer=i.ToString();
						Jugadores[i].Posicion=i+1;
						Jugadores[i].Colo=Colores[i];
						Jugadores[i].Nombre="PLAYER"+(i+1);
						Jugadores[i].CrearPersonajeAleatorio();
						Jugadores[i].SoyYo=false;
						Jugadores[i].Robot=true;

						string SoyTu="SoyTuEnemigo|"+Jugadores[i].IdentificadorMutiplayer+"|"+Jugadores[i].Person.CadenaTexto;
						SendMessageMultiplayer(SoyTu);
					}
			
					//ComenzamosMultiplayerConJuego|10
					int Repeticiones=UnityEngine.Random.Range(MovimientoJuegos.MinimasRepeticiones,MovimientoJuegos.MaximasRepeticiones);
					// Integer Random.Range excludes its upper bound, so Repeticiones runs from
					// MinimasRepeticiones to MaximasRepeticiones minus one. The server's
					// unlocked-games string travels in the message, so every peer starts from the
					// same list and repeat count.
					string SoySererEE="ComenzamosMultiplayerConJuego|"+Jugadores[0].IdentificadorMutiplayer+"|"+Repeticiones+"|"+PlayerPrefs.GetString("MisJuegosDesbloqueados");
					Debug.Log("LALALAL"+SoySererEE);
					SendMessageMultiplayer(SoySererEE);
					// LoadDataNormal drops messages carrying the local id, so the server must
					// start its own copy here.
					BotonesMenu.ComenzamosMultiplayerConJuego(Repeticiones,PlayerPrefs.GetString("MisJuegosDesbloqueados"));
				}
			}
		}
		else
		{
			Debug.Log("YA ESTABA");
		}
	}

	/// <summary>
	/// Elects as server the human with the largest numeric id. Each id has its G: prefix removed
	/// and is parsed as a double, so ids must be numeric after that. Every slot that becomes the
	/// running maximum has Servidor cleared, then the final maximum is looked up and set. Example:
	/// G:5 in slot 0 and G:9 in slot 1 give UltimaId G:5, then G:9, and slot 1 becomes server;
	/// peers holding the same ids reach the same choice.
	/// </summary>
	public static void CalcularGetServidor()
	{
		Debug.Log("aaaaaa");
		string UltimaId="0";
		for (int i=0;i<NumRealJugadoresMultiplayer;i++)
		{
			Debug.Log("VOY A HACER EL "+i);
			Debug.Log("Jugadores[i].IdentificadorMutiplayer"+Jugadores[i].IdentificadorMutiplayer);
			Debug.Log("UltimaId4"+UltimaId);
			if (i==0)
			{
				// An empty or null local id is filled from GameCenterBinding.playerIdentifier,
				// retrying at most five times until it is non-empty, because the comparison below
				// parses it.
				if (Jugadores[i].IdentificadorMutiplayer==string.Empty || Jugadores[i].IdentificadorMutiplayer==null || Jugadores[i].IdentificadorMutiplayer==string.Empty)
				{
					Debug.Log("DENTRO");
					int j=0;
					while((Jugadores[i].IdentificadorMutiplayer==string.Empty || Jugadores[i].IdentificadorMutiplayer==null || Jugadores[i].IdentificadorMutiplayer==string.Empty)&&j<5)
					{
						Debug.Log("DENTROX"+j);
						Debug.Log("DENTROX"+j+" "+GameCenterBinding.playerIdentifier());
						Jugadores[i].IdentificadorMutiplayer=GameCenterBinding.playerIdentifier();
						j++;
					}
					Debug.Log("DENTRO2");
				}
			}
			Debug.Log("FUERA");
	
			Debug.Log("ANTES DE DOUBLE");
			// UltimaId starts at 0, so the first human becomes the running maximum whenever its id
			// is positive.
			if (double.Parse(Jugadores[i].IdentificadorMutiplayer.Replace("G:",string.Empty))>double.Parse(UltimaId.Replace("G:",string.Empty)))
			{
				Debug.Log("222aasdads"+i);
				UltimaId=Jugadores[i].IdentificadorMutiplayer;
				Debug.Log("333aasdads"+i);
				//HAY QUE PONER A OTRO EL SERVIDOR
				Jugadores[i].Servidor=false;
				Debug.Log("333aasdads"+i);
			}
			
			Debug.Log("FUERA DE I");
			
		}

		Debug.Log("FUERA DE ELSE");
		Debug.Log(" ES MuLTIPLAyER"+UltimaId);
		GetJuegadorPorIdMultiplayer(UltimaId).Servidor=true;
	}

	/// <summary>
	/// Only the human slots, 0 to NumRealJugadoresMultiplayer minus one, are checked, so robots do
	/// not hold up the next category; with no humans counted it returns true.
	/// </summary>
	public static bool CompruebaTodosFinalizados()
	{
		Debug.Log("COMPRUEBA CompruebaTodosFinalizados");
		for (int i=0;i<NumRealJugadoresMultiplayer;i++)
		{
			if (Jugadores[i].Estado!="Finalizado")
			{
				Debug.Log(Jugadores[i].IdentificadorMutiplayer+" NO ESTA EN FINALIZADO");
				return false;
			}
		}
		return true;
	}

	//METODO PARA LANZAR LA NUEVA CATEGORIA
	public static void LanzaSiguienteCategoriaMultijugador()
	{
		// Server side of the category change: advances CategoriaActual, sends
		// AnimacionCategoriaConJuego with a fresh repeat count and its unlocked games, reloads the
		// Menu scene and plays the animation locally. LoadDataNormal repeats the same steps on
		// each peer, so both must keep the same order of AumentarCategoria, menu flags and
		// LoadLevel. LastGame is true when the category was already the last of the four.
		bool UltimaCategoria=AumentarCategoria();
		

		//ANIMACIONCATEGORIACONJUEGO|1|3
		int Repeticiones=UnityEngine.Random.Range(MovimientoJuegos.MinimasRepeticiones,MovimientoJuegos.MaximasRepeticiones);
					string OrdenMensaje="AnimacionCategoriaConJuego|"+Jugadores[0].IdentificadorMutiplayer+"|"+Repeticiones+"|"+PlayerPrefs.GetString("MisJuegosDesbloqueados");
					Debug.Log("LALALAL"+OrdenMensaje);
				SendMessageMultiplayer(OrdenMensaje);
		BotonesMenu.PantallaMenu=4;
		BotonesMenu.IsLoaded=false;
		if (UltimaCategoria)
		{BotonesMenu.LastGame=true;}
		else
		{BotonesMenu.LastGame=false;}
		Application.LoadLevel("Menu");
					BotonesMenu.AnimacionCategoriaConJuego(Repeticiones,PlayerPrefs.GetString("MisJuegosDesbloqueados"));

	}

	/// <summary>
	/// Puts every slot back to Esperando with no prank, so a later CompruebaTodosFinalizados waits
	/// for fresh Finalizado reports; all four slots must hold a Jugador.
	/// </summary>
	public static void ReiniciarJugadores()
	{
		for (int i=0;i<Jugadores.Length;i++)
		{
			Jugadores[i].Estado="Esperando";
			Jugadores[i].Broma=0;
		}
	}

	/// <summary>
	/// Replaces slots 1 to 3 with blank players, while slot 0, the local player, keeps its id,
	/// character and scores.
	/// </summary>
	public static void ReiniciarJugadoresInicio()
	{
		for (int i=1;i<Jugadores.Length;i++)
		{
			Jugadores[i]=new Jugador();
		}
	}

	/// <summary>
	/// Reads one field as an integer: false when the index is past the end or the text is not an
	/// integer, with Valor left at 0. Example: fields SetPuntos, G:1, abc at index 2 give false.
	/// </summary>
	private static bool LeerEntero(string[] Cadenas,int Indice,out int Valor)
	{
		Valor=0;
		return Cadenas.Length>Indice && int.TryParse(Cadenas[Indice],out Valor);
	}

	/// <summary>
	/// Decodes one multiplayer message of the form order, sender id, further fields, split on the
	/// bar character. Messages whose sender id equals the local Game Center id are dropped and
	/// unknown orders are ignored. A message with too few fields, or from a sender in no slot, is
	/// logged and discarded before anything changes. Example: SetPuntos|G:9|120 sets the player
	/// holding G:9 to 120 points in the current game and refreshes that card and the ranking.
	/// </summary>
	public static void LoadDataNormal(string AllString)
	{
		if (string.IsNullOrEmpty(AllString))
		{
			return;
		}
		string[] Cadenas=AllString.Split(Convert.ToChar("|"));
		if (Cadenas.Length<2)
		{
			Debug.Log("MENSAJE INCOMPLETO"+AllString);
			return;
		}
		string OrdenAEjecutar=Cadenas[0];

		string id_multiplayer=Cadenas[1];

		string MyIdMultiPlayer=GameCenterBinding.playerIdentifier();
		if (id_multiplayer!=MyIdMultiPlayer)
		{
			// SoyTuEnemigo with id and character string adds the sender, or a robot announced by
			// the server, to the next free slot.
			if (OrdenAEjecutar=="SoyTuEnemigo")
			{
				if (Cadenas.Length<3)
				{
					Debug.Log("MENSAJE INCOMPLETO"+AllString);
					return;
				}
				Debug.Log("AÑADO ENEMIGO");
				Debug.Log("id_multiplayer"+id_multiplayer+" cadena"+Cadenas[2]);
				AnadirEnemigoMultiplayer(id_multiplayer,Cadenas[2]);
				//Instancio en orden

			}
			else if (OrdenAEjecutar=="SetPuntos")
			{
				// SetPuntos with id and points replaces the sender's current-game score rather
				// than adding to it, so a repeated message leaves the same score.
				Jugador Emisor=GetJuegadorPorIdMultiplayer(id_multiplayer);
				int Puntos;
				if (Emisor==null || !LeerEntero(Cadenas,2,out Puntos))
				{
					Debug.Log("MENSAJE NO VALIDO"+AllString);
					return;
				}
				Emisor.PuntuacionJuegoActual=Puntos;
				ActualizarPuntuacion(Emisor.Id);
			}
			else if (OrdenAEjecutar=="ComenzamosMultiplayerConJuego")
			{ 
				// ComenzamosMultiplayerConJuego with server id, repeat count and unlocked games
				// starts the match with the server's values.
				int Repeticiones;
				if (Cadenas.Length<4 || !LeerEntero(Cadenas,2,out Repeticiones))
				{
					Debug.Log("MENSAJE NO VALIDO"+AllString);
					return;
				}
				BotonesMenu.ComenzamosMultiplayerConJuego(Repeticiones,Cadenas[3]);
			}
			else if (OrdenAEjecutar=="Finalizado")
			{
				// Finalizado with id and points marks the sender done with its final score. Once
				// every human is done, the server launches the next category; whichever report
				// comes last, this message or the server's own GameOver, triggers it.
				Jugador Emisor=GetJuegadorPorIdMultiplayer(id_multiplayer);
				int Puntos;
				if (Emisor==null || !LeerEntero(Cadenas,2,out Puntos))
				{
					Debug.Log("MENSAJE NO VALIDO"+AllString);
					return;
				}
				Emisor.Estado="Finalizado";
				Emisor.PuntuacionJuegoActual=Puntos;
				if (CompruebaTodosFinalizados()&&Jugadores[0].Servidor)
				{
					LanzaSiguienteCategoriaMultijugador();
					
				}
			}
			//Animacion categoria con juego
			//AnimacionCategoriaConJuego|METECIDJUGADOR|repet|juego
			else if (OrdenAEjecutar=="AnimacionCategoriaConJuego")
			{


				Debug.Log("AnimacionCategoriaConJuego "+id_multiplayer);

				int Repeticiones;
				if (Cadenas.Length<4 || !LeerEntero(Cadenas,2,out Repeticiones))
				{
					Debug.Log("MENSAJE NO VALIDO"+AllString);
					return;
				}

				// Same steps as LanzaSiguienteCategoriaMultijugador without the broadcast, so each
				// peer advances CategoriaActual itself and stays in step only if it starts from
				// the same category.
				bool UltimaCategoria=AumentarCategoria();
				
				BotonesMenu.PantallaMenu=4;
				BotonesMenu.IsLoaded=false;
				if (UltimaCategoria)
				{BotonesMenu.LastGame=true;}
				else
				{BotonesMenu.LastGame=false;}

				Application.LoadLevel("Menu");
				BotonesMenu.AnimacionCategoriaConJuego(Repeticiones,Cadenas[3]);
			}
			else if (OrdenAEjecutar=="Broma")
			{
				// Broma carries sender, target id and prank number. The prank is shown only when
				// the target is the local player and no prank is running on it; the sender's Broma
				// is set whoever the target is.
				Jugador Emisor=GetJuegadorPorIdMultiplayer(id_multiplayer);
				int IdBroma;
				if (Emisor==null || Cadenas.Length<4 || !LeerEntero(Cadenas,3,out IdBroma))
				{
					Debug.Log("MENSAJE NO VALIDO"+AllString);
					return;
				}
				if (Jugadores[0].IdentificadorMutiplayer==Cadenas[2])
				{
					if (Jugadores[0].Broma==0)
					{
				InstanciarBroma(id_multiplayer,IdBroma);
					}
					else
					{
						Debug.Log("NO INSTANCIO BROMA PORQUE YA ESTOY EN BROMA");
					}
				}
				Emisor.Broma=IdBroma;
			}
			else if (OrdenAEjecutar=="FinBroma")
			{
				// FinBroma clears only the sender's prank field; slot 0's own Broma is left as it
				// is.
				Jugador Emisor=GetJuegadorPorIdMultiplayer(id_multiplayer);
				if (Emisor==null)
				{
					Debug.Log("MENSAJE NO VALIDO"+AllString);
					return;
				}
				Emisor.Broma=0;

			}
		}
		else
		{
			Debug.Log("RECIBO MI PROPIO MENSAJE"+OrdenAEjecutar);
		}


	}

	/// <summary>
	/// Loads the prank prefab named Broma plus the number from Resources. If none exists, it
	/// returns before touching slot 0. Otherwise it spawns the prefab in front of the minigame area
	/// and records the number in slot 0's Broma, which blocks further incoming pranks in
	/// LoadDataNormal until it is cleared. Example: IdBroma 3 loads
	/// Prefabs/PrefabsComunes/Bromas/Bromas/Broma3.
	/// </summary>
	public static void InstanciarBroma(string IdentificadorMultiPlayerBromista,int IdBroma)
	{
		UnityEngine.Object RecursoBroma=Resources.Load("Prefabs/PrefabsComunes/Bromas/Bromas/Broma"+IdBroma);
		if (RecursoBroma==null)
		{
			Debug.Log("NO EXISTE LA BROMA "+IdBroma);
			return;
		}
		GameObject PrefabBroma=(GameObject)Instantiate(RecursoBroma,new Vector3(PosicionPrefabsJuegos.x,0,2),Quaternion.Euler(0f,0 ,0f));
		PrefabBroma.name="Broma"+IdBroma;
		Jugadores[0].Broma=IdBroma;
		
	
			Debug.Log("Entro Por Akiiiiii------------");

		

	}
	/// <summary>
	/// Broadcasts SoyTuEnemigo with the local id and character string so each peer adds this player
	/// to a slot. The local id is filled first, in at most five tries, because receivers key the
	/// new slot by it.
	/// </summary>
	private void IniciaBatallaMultijugador(string id_multiplayer)
	{
		Debug.Log("IniciaBatallaMultijugador "+id_multiplayer);
		if (!EnviadoMutiplayer)
		{
		//QUIERO QUE ME DIGA CUAL ES EL MULTIJUGADOR EL 
		if (Jugadores[0].IdentificadorMutiplayer==string.Empty || Jugadores[0].IdentificadorMutiplayer==null || Jugadores[0].IdentificadorMutiplayer==string.Empty)
		{
			Debug.Log("DENTROrrr");
			int j=0;
			while((Jugadores[0].IdentificadorMutiplayer==string.Empty || Jugadores[0].IdentificadorMutiplayer==null || Jugadores[0].IdentificadorMutiplayer==string.Empty)&&j<5)
			{
				Debug.Log("DENTROXr"+j);
				Debug.Log("DENTROXr"+j+" "+GameCenterBinding.playerIdentifier());
				Jugadores[0].IdentificadorMutiplayer=GameCenterBinding.playerIdentifier();
				j++;
			}
			Debug.Log("DENTRO2");
		}
		string MensajeEnviado="SoyTuEnemigo|"+Jugadores[0].IdentificadorMutiplayer+"|"+Jugadores[0].Person.CadenaTexto;

				Debug.Log("LALALALSOYTUdd"+MensajeEnviado);
				SendMessageMultiplayer(MensajeEnviado);
		}


	}

	/// <summary>
	/// Every message goes to all peers at once as the UTF-8 bytes of the whole string, with no
	/// per-player addressing, so targets such as a prank's victim travel inside the message.
	/// </summary>
	public static void SendMessageMultiplayer( string theStr )
	{
		Debug.Log("SendMessageMultiplayer"+theStr);
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes( theStr );
		GameCenterMultiplayerBinding.sendRawMessageToAllPeers( "GCTestObject", "receivedRawBytes", bytes, true );
	}
	
	/// <summary>
	/// Connection failures, disconnections and matchmaking results are only logged; the match state
	/// is not touched.
	/// </summary>
	void playerConnectionFailed( string playerId )
	{

		Debug.Log( "3434playerConnectionFailed: " + playerId );
	}
	
	
	void playerDisconnected( string playerId )
	{
		Debug.Log( "222player disconnected: " + playerId );
	}
	
	void findMatchFinished( int playerId )
	{
		Debug.Log( "333player findMatchFinished: " + playerId );
	}
	
	/// <summary>
	/// cantidad counts the other players, so the human total is one more and the slot counter
	/// restarts at 1; two opponents give NumRealJugadoresMultiplayer 3. When the matchmaker reports
	/// zero, the connected ids are read instead and each is handled as a fresh connection, which
	/// announces the local player once per id.
	/// </summary>
	void matchmakerFoundMatch( int cantidad )
	{

		Debug.Log("matchmakerFoundMatch"+cantidad);
		//EN ESTE LUGAR YA HEMOS ENCONTRADO EL MATCH Y SABEMOS LAS PERSONAS
		
		NumRealJugadoresMultiplayer=cantidad+1;
		JugadoresMultiplayer=1;
		
		if (cantidad==0)
		{
			string[] Ids=GameCenterMultiplayerBinding.getAllConnectedPlayerIds();
			//YO SOY SERVER MULTIJUGADOR
			cantidad=1;
			NumRealJugadoresMultiplayer=(Ids.Length+1);
			for (int i=0;i<Ids.Length;i++)
			{
				Debug.Log("Ids"+i+":"+Ids[i]);
				playerConnected(Ids[i]);
			}
		
		}
		MovimientoJuegos.InstanciarLoading();
	}

	
	void friendRequestControllerFinished()
	{
		Debug.Log( "55555player friendRequestControllerFinished: " );
	}

	void findMatchFailed( string playerId )
	{

		Debug.Log( "66666player findMatchFailed: " + playerId );
	}

	void matchmakerFailedEvent( string playerId )
	{
		
		Debug.Log( "7777player matchmakerFailedEvent: " + playerId );
	}

	void friendRequestControllerFinished( string playerId )
	{
		
		Debug.Log( "88888player friendRequestControllerFinished: " + playerId );
	}
	
	void onPeerPickerCanceled()
	{
		Debug.Log( "99999PeerPickerCancelled event fired " );
	}

	void matchmakerCancelled()
	{

		Debug.Log("10101matchmakerCancelled");
	}
	
	/// <summary>
	/// An invite is handled exactly like a connection, so receiving one makes the local player
	/// announce itself.
	/// </summary>
	void inviteRequestWasReceived( string playerId )
	{
		Debug.Log("131313inviteRequestWasReceived"+playerId);
		playerConnected(playerId);

	}

	


	/// <summary>
	/// Position of the current game's category in OrdenesCategorias, or -1 when it is not listed;
	/// JuegoActual must name a game, because an unknown name gives index -1 into Juegos.
	/// </summary>
	public static int DameICategoriaJuegoActual()
	{
		for (int i=0;i<OrdenesCategorias.Length;i++)
		{
			if (OrdenesCategorias[i]==Juegos[DameIJuego(JuegoActual)].Categoria)
			{
				return i;
			}
		}
		return -1;
	}
	

	public static void SumaAciertoJuegoActual(int Jugador)
	{
		SumaAcierto(Jugador,DameIJuego(JuegoActual));
	}
	
	/// <summary>
	/// Credits one correct answer. Combo games add the streak held before this answer, capped at
	/// MaximosAciertosSeguidos, to the difficulty's points. The streak then grows, and the
	/// difficulty rises when the streak hits one of the game's thresholds exactly. Example: a Combo
	/// game giving 5 points with a streak of 12 adds 5 + 10 = 15, while the first correct answer
	/// adds just 5.
	/// </summary>
	public static void SumaAcierto(int Jugador,int IdJuego)
	{
		Debug.Log("SUMA ACIERTO");
		int aux=Jugadores[Jugador].AciertosSeguidos;
		if(Jugadores[Jugador].AciertosSeguidos>MaximosAciertosSeguidos)
		{
			aux=MaximosAciertosSeguidos;
		}
		if (Juegos[IdJuego].Combo)
		{
			Jugadores[Jugador].AnadirPuntosJuego(Juegos[IdJuego].DamePuntosDificultad(Jugadores[Jugador].MiDificultad)+aux);

		}
		else
		{
			Jugadores[Jugador].AnadirPuntosJuego(Juegos[IdJuego].DamePuntosDificultad(Jugadores[Jugador].MiDificultad));
		}

	
		
		// In multiplayer the new score for this game is sent rather than the increment, matching
		// SetPuntos, which overwrites the receiver's copy.
		if (TipoJuego=="MultiPlayer")
		{
			string SoySererEE="SetPuntos|"+Jugadores[Jugador].IdentificadorMutiplayer+"|"+Jugadores[Jugador].PuntuacionJuegoActual;
			Debug.Log("LALALAL"+SoySererEE);
			SendMessageMultiplayer(SoySererEE);
		} 
		else
		{
			Debug.Log("NO ES MULTIPLAYER");
		}

		Jugadores[Jugador].AciertosSeguidos+=1;


		// Thresholds are tested for equality after the increment, and the streak keeps counting
		// across levels, so a player who climbs to Normal at the first threshold reaches Dificil
		// at the second without restarting the count.
		if ((Juegos[IdJuego].NumeroAciertosCambioFacilANormal==Jugadores[Jugador].AciertosSeguidos)&& Jugadores[Jugador].MiDificultad==Dificultades[0])
		{
			SubirDificultad(Jugador);
		}
		else
		{
			if ((Juegos[IdJuego].NumeroAciertosCambioNormalADificil==Jugadores[Jugador].AciertosSeguidos)&& Jugadores[Jugador].MiDificultad==Dificultades[1])
			{
				SubirDificultad(Jugador);
			}
		}
		ActualizarPuntuacion(Jugador);
	}
	

	public static void SumaFalloJuegoActual(int Jugador)
	{
		SumaFallo(Jugador,DameIJuego(JuegoActual));
	}
	
	/// <summary>
	/// Charges one wrong answer: subtracts the points of the current difficulty, drops one level
	/// and sets the streak to where that level starts, so climbing back needs the same hits as
	/// before. Example with thresholds 3 and 6: a miss on Dificil lowers to Normal with streak 3,
	/// so three correct answers return to Dificil, and a miss on Normal lowers to Facil with streak
	/// 0.
	/// </summary>
	public static void SumaFallo(int Jugador,int IdJuego)
	{
	
		// Points are taken at the difficulty held before this miss lowers it.
		Jugadores[Jugador].RestarPuntosJuego(Juegos[IdJuego].DamePuntosDificultad(Jugadores[Jugador].MiDificultad));
		if (TipoJuego=="MultiPlayer")
		{
			string SoySererEE="SetPuntos|"+Jugadores[Jugador].IdentificadorMutiplayer+"|"+Jugadores[Jugador].PuntuacionJuegoActual;
			Debug.Log("LALALAL"+SoySererEE);
			SendMessageMultiplayer(SoySererEE);
		}
		else
		{
			Debug.Log("NO ES MULTIPLAYER");
		}

		Jugadores[Jugador].AciertosSeguidos=0;
		//Bajar dificultad
		BajarDificultad(Jugador);

		int Id=GetIDificultad(Jugadores[Jugador].MiDificultad);
		if (Id==0)
		{
			Jugadores[Jugador].AciertosSeguidos=0;
		}
		else if (Id==1)
		{
			Jugadores[Jugador].AciertosSeguidos=Juegos[IdJuego].NumeroAciertosCambioFacilANormal;
		}
		ActualizarPuntuacion(Jugador);
	}


	/// <summary>
	/// Index of a difficulty name in Dificultades, or -1 for anything else.
	/// </summary>
	public static int GetIDificultad(string dificultad)
	{
		for (int i=0;i<Dificultades.Length;i++)
		{
			if (dificultad==Dificultades[i])
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Moves the player one step up the ladder and stops; Dificil and unknown names leave it
	/// unchanged. For slot 0 it also updates DificultadActual and restarts the running minigame
	/// through ReiniciJuego with the new level; other slots only change their own MiDificultad.
	/// </summary>
	public static void SubirDificultad(int Jugador)
	{
		for (int i=0;i<Dificultades.Length;i++)
		{
			//Según nombre dificultad
			if (Jugadores[Jugador].MiDificultad==Dificultades[i] &&
			    i<Dificultades.Length-1)
			{
				if (Jugador==0)
				{
					DificultadActual=Dificultades[i+1];
					Jugadores[Jugador].MiDificultad=Dificultades[i+1];
					ReiniciJuego(JuegoActual,DificultadActual);
				}
				else
				{
					Jugadores[Jugador].MiDificultad=Dificultades[i+1];
				}
				return;
			}
		}
	}
	
	/// <summary>
	/// Mirror of SubirDificultad: one step down, Facil stays Facil, and slot 0 again restarts the
	/// minigame with the new level.
	/// </summary>
	public static void BajarDificultad(int Jugador)
	{
		for (int i=0;i<Dificultades.Length;i++)
		{
			//Según nombre dificultad
			if (Jugadores[Jugador].MiDificultad==Dificultades[i] && i>0)
			{
				if (Jugador==0)
				{
					DificultadActual=Dificultades[i-1];
					Jugadores[Jugador].MiDificultad=Dificultades[i-1];
					ReiniciJuego(JuegoActual,DificultadActual);
				}
				else
				{
					Jugadores[Jugador].MiDificultad=Dificultades[i-1];
				}
				return;
			}
		}
	}

	/// <summary>
	/// AI update interval of the current game for a difficulty; any name other than Facil or
	/// Normal, including an unknown one, gets the Dificil value.
	/// </summary>
	public static float DameSegundosJuegoActual(string Dificultad)
	{
		if (Dificultad==Dificultades[0])
		{
			return Juegos[DameIJuego(JuegoActual)].CadaCuantosSegundosActualizamosIAFacil;
		}
		else if (Dificultad==Dificultades[1])
		{
			return Juegos[DameIJuego(JuegoActual)].CadaCuantosSegundosActualizamosIANormal;
		}
		return Juegos[DameIJuego(JuegoActual)].CadaCuantosSegundosActualizamosIADificil;
	}
	
	/// <summary>
	/// Linear search by name returning the slot in Juegos, or -1 when absent; callers index Juegos
	/// with the result directly, so the name must exist.
	/// </summary>
	public static int DameIJuego(string Juego)
	{
		for (int i=0;i<Juegos.Length;i++)
		{
			if (Juegos[i].Nombre==Juego)
			{
				return i;
			}
		}
		return -1;
	}
	 
	 /// <summary>
	 /// Creates four fresh players with ranking positions 1 to 4 in slot order and the card
	 /// colours. Slot 0 is the local player with its saved or random character and stored prefs;
	 /// the others get random characters. Any previous player data, multiplayer ids included, is
	 /// discarded.
	 /// </summary>
	 public static void CargarJugadoresSinglePlayer()
	{
		for (int i=0;i<NumJugadores;i++)
		{
			Jugadores[i]=new Jugador();
			Jugadores[i].Id=i;
			Jugadores[i].Posicion=i+1;
			Jugadores[i].Colo=Colores[i];
			if (i==0)
			{
				Jugadores[i].Nombre="YOU "+(i+1);
				Jugadores[i].CargarPersonajeMemoriaOaleatorio();
				Jugadores[i].LoadPlayerPrefs();
				Jugadores[i].SoyYo=true;
			}
			else
			{
				Jugadores[i].Nombre="PLAYER"+(i+1);
				Jugadores[i].CrearPersonajeAleatorio();
				Jugadores[i].SoyYo=false;
			}
		}
	}

	/// <summary>
	/// Refreshes every card and reruns the ranking check once per slot.
	/// </summary>
	public static void ActualizarPuntuaciones()
	{
		GameObject Prefab=(GameObject)Resources.Load("Prefabs/PrefabsComunes/FichaJugador");
		GameObject Escena=GameObject.Find("FichasJugadores");
		for (int i=0;i<NumJugadores;i++)
		{
			ActualizarPuntuacion(i);
		}
	}

	/// <summary>
	/// CompruebaSuperaciones swaps at most one adjacent pair per call, so each score change moves a
	/// card at most one place.
	/// </summary>
	public static void ActualizarPuntuacion(int i)
	{
		ActualizarDatos(i);
		CompruebaSuperaciones();
	}

	/// <summary>
	/// Cards are found by the name Jugador plus the ranking position, not by slot, so a player's
	/// card follows them when CompruebaSuperaciones renames cards on a swap. Scores are written
	/// nine digits wide, so 42 shows as 000000042. Without a FichasJugadores object the update only
	/// logs.
	/// </summary>
	public static void ActualizarDatos(int i)
	{
		GameObject Prefab=(GameObject)Resources.Load("Prefabs/PrefabsComunes/FichaJugador");
		GameObject Escena=GameObject.Find("FichasJugadores");
		if (Escena!=null)
		{
		GameObject Ficha=Escena.transform.FindChild("Jugador"+Jugadores[i].Posicion).gameObject;
		if (Ficha!=null)
		{
			Ficha.transform.FindChild("Animador/PuntosJuego").GetComponent<TextMesh>().text=""+Jugadores[i].PuntuacionJuegoActual.ToString("000000000");
			Ficha.transform.FindChild("Animador/PuntosGeneral").GetComponent<TextMesh>().text=""+Jugadores[i].PuntuacionTotalActual.ToString("000000000");
			Ficha.transform.FindChild("Animador/Posicion").GetComponent<TextMesh>().text=""+Jugadores[i].Posicion.ToString();


		}
		else
		{
			Debug.Log("CUIDADO! JUGADOR NULL"+i);
		}
		}
		else
		{
			Debug.Log("CUIDADO! FICHASJUGADORES NULL"+i);
		}
	}

	/// <summary>
	/// Scans from the last slot down and returns the first player holding that ranking position, or
	/// null; every slot must hold a Jugador.
	/// </summary>
	public static Jugador GetJuegadorPorPosicion(int Posicion)
	{
		for (int i=Jugadores.Length-1;i>=0;i--)
		{
			if (Jugadores[i].Posicion==Posicion)
			{
				return Jugadores[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Same downward scan by multiplayer id: if two slots share an id the higher slot wins, and
	/// null means the sender is unknown.
	/// </summary>
	public static Jugador GetJuegadorPorIdMultiplayer(string id_multiplayer)
	{
		Debug.Log("GetJuegadorPorIdMultiplayer");
		for (int i=Jugadores.Length-1;i>=0;i--)
		{

			if (Jugadores[i].IdentificadorMutiplayer==id_multiplayer)
			{
				return Jugadores[i];
			}
		}
		Debug.Log("NNO HAY NIGUN JUGADOR CON ESTE ID");
		return null;
	}

	/// <summary>
	/// Compares neighbouring ranks by the current game's score and swaps the first pair where the
	/// higher rank has fewer points, provided neither card is animating. Both cards are renamed
	/// through temporary names; a direct rename would leave two cards briefly sharing a name, and
	/// FindChild could pick the wrong one. It then swaps Posicion, rewrites both cards and plays
	/// the drop and climb animations. Example: rank 1 with 10 points and rank 2 with 15 swap, and
	/// the second player takes rank 1.
	/// </summary>
	public static void CompruebaSuperaciones()
	{
		GameObject Escena=GameObject.Find("FichasJugadores");
		if (Escena!=null)
		{
			// i runs 1 to 3, so the pairs checked are ranks 1-2, 2-3 and 3-4.
			for (int i=1;i<Jugadores.Length;i++)
			{
				int j=i+1;
				Jugador Jugador1=GetJuegadorPorPosicion(i);
				Jugador Jugador2=GetJuegadorPorPosicion(j);
				bool Ficha1BajandoRanking=Escena.transform.FindChild("Jugador"+Jugador1.Posicion+"/Animador").animation.IsPlaying("BajarRanking");
				bool Ficha1SubiendoRanking=Escena.transform.FindChild("Jugador"+Jugador1.Posicion+"/Animador").animation.IsPlaying("SubirRanking");
				
				bool Ficha2BajandoRanking=Escena.transform.FindChild("Jugador"+Jugador2.Posicion+"/Animador").animation.IsPlaying("BajarRanking");
				bool Ficha2SubiendoRanking=Escena.transform.FindChild("Jugador"+Jugador2.Posicion+"/Animador").animation.IsPlaying("SubirRanking");
				
				// Cards still animating are skipped, so a swap that is due waits for the next
				// score update after the animation ends.
				if (Jugador1.Posicion<Jugador2.Posicion &&Jugador1.PuntuacionJuegoActual<Jugador2.PuntuacionJuegoActual
				    && Ficha1BajandoRanking==false
				  &&Ficha1SubiendoRanking==false
				  &&Ficha2BajandoRanking==false
				  &&Ficha2SubiendoRanking==false
				    )
				{
					//Sera 12
					Escena.transform.FindChild("Jugador"+Jugador1.Posicion).transform.name="temporal1";
					Escena.transform.FindChild("Jugador"+Jugador2.Posicion).transform.name="temporal2";
					int Temporal=Jugador2.Posicion;
					Jugador2.Posicion=Jugador1.Posicion;
					Jugador1.Posicion=Temporal;
					//Sera 21
					Escena.transform.FindChild("temporal1").transform.name="Jugador"+Jugador1.Posicion;
					Escena.transform.FindChild("temporal2").transform.name="Jugador"+Jugador2.Posicion;
					
					ActualizarDatos(Jugador1.Id);
					ActualizarDatos(Jugador2.Id);
					Escena.transform.FindChild ("Jugador"+Jugador1.Posicion+"/Animador").animation.Play("BajarRanking");
					Escena.transform.FindChild ("Jugador"+Jugador2.Posicion+"/Animador").animation.Play("SubirRanking");
					break;
				}
			}
		}
	}

	/// <summary>
	/// Bubble sort of ranking positions by total score: passes over neighbouring ranks repeat until
	/// one makes no swap, and equal totals keep their order. Only Posicion changes; no card is
	/// renamed or redrawn. Example: totals by rank 10, 30, 20, 5 become 30, 10, 20, 5 and then 30,
	/// 20, 10, 5 in the first pass, and the second pass changes nothing.
	/// </summary>
	public static void OrdenarPosicionesJugadores()
	{
		int Cambiados=1;
		while(Cambiados!=0)
		{
			Cambiados=0;
			for (int i=1;i<Jugadores.Length;i++)
			{
				int j=i+1;
				Jugador Jugador1=GetJuegadorPorPosicion(i);
				Jugador Jugador2=GetJuegadorPorPosicion(j);
				Debug.Log("Jugador1.Posicion<Jugador2.Posicion"+Jugador1.Posicion+"<"+Jugador2.Posicion);
				Debug.Log("Jugador1.PuntuacionTotalActual<Jugador2.PuntuacionTotalActual"+Jugador1.PuntuacionTotalActual+"<"+Jugador2.PuntuacionTotalActual);

				if (Jugador1.Posicion<Jugador2.Posicion && Jugador1.PuntuacionTotalActual<Jugador2.PuntuacionTotalActual)
				{
					Debug.Log ("LO CAMBIO");
					int Temporal=Jugador2.Posicion;
					Jugador2.Posicion=Jugador1.Posicion;
					Jugador1.Posicion=Temporal;
					Cambiados+=1;
				}
			}
		}
	}
	
	//Creamos la escena sobre otra
	public static void InstanciarPrefabJugadores(Vector3 Posicion,Vector3 Rotacion,bool Padre)
	{
		// Builds a fresh scoreboard from the FichaJugador prefab, replacing any previous one, and
		// fills one card per slot with its colour, face, name and scores. With Padre the board is
		// parented to Main Camera2 with its rotation reset, so it moves with that camera.
		GameObject Prefab=(GameObject)Resources.Load("Prefabs/PrefabsComunes/FichaJugador");
		GameObject mc=GameObject.Find("Main Camera2");
		if (FichasJugadores!=null)
		{
			// Destroy takes effect at the end of the frame, so the old board is renamed first;
			// otherwise a GameObject.Find for FichasJugadores in this frame could return it
			// instead of the new one.
			FichasJugadores.name="FichasJugadoresAnteriores";
			Destroy(FichasJugadores.gameObject);
		}
		FichasJugadores=(GameObject)Instantiate(Prefab,Posicion,Quaternion.Euler(Rotacion));
		FichasJugadores.transform.name="FichasJugadores";
		if (Padre)
		{
			FichasJugadores.transform.parent=mc.transform;
			FichasJugadores.transform.localRotation=Quaternion.Euler(0,0 ,0f);
		}
				for (int i=0;i<NumJugadores;i++)
		{
			// Each slot's card is picked by its ranking position, so Posicion must hold the
			// distinct values 1 to 4 before this runs.
			GameObject ObjetoJugador=FichasJugadores.transform.FindChild("Jugador"+Jugadores[i].Posicion).gameObject;
			GameObject Animador=ObjetoJugador.transform.FindChild("Animador").gameObject;
			//Fondo
			GameObject Cara=Animador.transform.FindChild("Cara").gameObject;
			GameObject Fondo=Animador.transform.FindChild("Fondo").gameObject;
			Fondo.renderer.material.color=Jugadores[i].Colo;

			// The face is created at the origin, parented under Animador and given the Cara
			// placeholder's local position and scale, so it sits where the prefab's placeholder
			// is.
			Jugadores[i].Person.InstanciarCara(new Vector3(0,0,0));
			Jugadores[i].Person.Objeto.transform.parent=Animador.transform;
			Jugadores[i].Person.Objeto.transform.position=new Vector3(Cara.transform.position.x,Cara.transform.position.y,Cara.transform.position.z);
			Jugadores[i].Person.Objeto.transform.localPosition=new Vector3(Cara.transform.localPosition.x,Cara.transform.localPosition.y,Cara.transform.localPosition.z);
			Jugadores[i].Person.Objeto.transform.localScale=new Vector3(Cara.transform.localScale.x,Cara.transform.localScale.y,Cara.transform.localScale.z);

			//Nombre
			ObjetoJugador.transform.FindChild("Animador/Nombre").GetComponent<TextMesh>().text=Jugadores[i].Nombre;
			if (Padre)
			{
				Jugadores[i].Person.Objeto.transform.localRotation=Quaternion.Euler(0,0 ,0f);
			}
			ActualizarDatos(i);
		}
	}
	
	//Obtiene la categoria 
	public static int GetICategoria(string categoria)
	{
		// Index in the play order, or -1 for a name not in it.
		for (int i=0;i<OrdenesCategorias.Length;i++)
		{
			if (OrdenesCategorias[i]==categoria)
			{
				return i;
			}
		}
		return-1;
	}
	
	//De momento nø random
	public static void SiguienteCategoria()
	{
		// Advances to the next category and picks the menu screen: 4 for single player, 2 for
		// training, while multiplayer leaves the screen as it is. At the last category it sets
		// LastGame and screen 4 instead, and VolverSeleccionMenu may still switch training to
		// screen 5. An unknown CategoriaActual gives index -1, which moves to the first category.
		Debug.Log ("SiguienteCategoria"+CategoriaActual);
		int i=GetICategoria(CategoriaActual);
		Debug.Log ("i"+i+"   (OrdenesCategorias.Length-1)"+(OrdenesCategorias.Length-1));
		if (i>=(OrdenesCategorias.Length-1))
		{
			//Se acabó
			
			BotonesMenu.LastGame=true;
			BotonesMenu.PantallaMenu=4;
			VolverSeleccionMenu();
			Debug.Log("8888JUEGO FINALIZADO");
		}
		else
		{
			BotonesMenu.LastGame=false;
			CategoriaActual=OrdenesCategorias[i+1];
		
			Debug.Log("TipoJuego"+TipoJuego);

			if (TipoJuego=="SinglePlayer")
			{
				BotonesMenu.PantallaMenu=4;

				Debug.Log("VolverSeleccionMenu");
				VolverSeleccionMenu();

			}
			else if	(TipoJuego=="MultiPlayer")
			{
				Debug.Log("VolverSeleccionMenu");
				VolverSeleccionMenu();
			}
			else if	(TipoJuego=="Entrenamiento")
			{
				BotonesMenu.PantallaMenu=2;
				Debug.Log("VolverSeleccionMenu");
				VolverSeleccionMenu();
			}
		}
	}


	/// <summary>
	/// Like SiguienteCategoria with no menu change: returns true and leaves CategoriaActual as it
	/// is when it is already the last category; otherwise it moves one step and returns false.
	/// Example: Memoria moves to Calculo and returns false, and Calculo returns true.
	/// </summary>
	public static bool AumentarCategoria()
	{
		Debug.Log ("SiguienteCategoria"+CategoriaActual);
		int i=GetICategoria(CategoriaActual);
		Debug.Log ("i"+i+"   (OrdenesCategorias.Length-1)"+(OrdenesCategorias.Length-1));
		if (i>=(OrdenesCategorias.Length-1))
		{
			Debug.Log("8888JUEGO FINALIZADO");
			return true;
		}
		else
		{
			CategoriaActual=OrdenesCategorias[i+1];
			return false;
		}
	}

	/// <summary>
	/// Gives every slot the round's starting difficulty from DificultadActual and clears all
	/// streaks; all four slots must hold a Jugador.
	/// </summary>
	public static void InicializarJugadores()
	{
		for (int i=0;i<Jugadores.Length;i++)
		{
			Jugadores[i].MiDificultad=DificultadActual;
			Jugadores[i].AciertosSeguidos=0;
		}
	}

	/// <summary>
	/// Draws random games until one is unlocked and in the requested category, then starts it at
	/// Facil by loading the scene named after it. At least one unlocked game must belong to
	/// Categoria, or the draw never ends.
	/// </summary>
	public static void ComenzarSiguienteJuego(string Categoria)
	{
		CategoriaActual=Categoria;
		Debug.Log("DENTRO");
		// Integer Random.Range excludes the upper bound, so indices run 0 to 29.
		int JuegoElegido=UnityEngine.Random.Range(0,Juegos.Length);
		//Comprobamos que este desbloqueado
		while (!Jugador.EstaDesbloqueado(JuegoElegido)||
		       Juegos[JuegoElegido].Categoria!=Categoria)
		{
			JuegoElegido=UnityEngine.Random.Range(0,Juegos.Length);
		}
		
		JuegoActual=Juegos[JuegoElegido].Nombre;
		Debug.Log("CARGAMOS JUEGO ACTUAL "+JuegoActual); //define cual es el juego actual
		DificultadActual=Dificultades[0];//seleccionamos la dificultad
		InicializarJugadores();
		Application.LoadLevel(JuegoActual);//CARGAMOS EL JUEGO
	}


	/// <summary>
	/// Sets up the single-player lineup: rebuilds the four players, places their characters side by
	/// side at fixed x positions, names them Personaje1 to Personaje4 for IluminarPersonajes and
	/// scales them to 0.54. It then saves each character's skin, hair, pupil and clothes colours
	/// and paints every part black, so each character stays dark until lit.
	/// </summary>
	public static void LoadSinglePlayerGame()
	{
		TipoJuego="SinglePlayer";
		CategoriaActual=OrdenesCategorias[0];
		float Scala = 0.54f;
		CargarJugadoresSinglePlayer();
		Jugadores[0].Person.InstanciarPersonaje(new Vector3(9,1.3f,9));
		Jugadores[1].Person.InstanciarPersonaje(new Vector3(11.56f,1.3f,9));
		Jugadores[2].Person.InstanciarPersonaje(new Vector3(14.21f,1.3f,9));
		Jugadores[3].Person.InstanciarPersonaje(new Vector3(16.7f,1.3f,9));
		
		Jugadores[0].Person.Objeto.name="Personaje1";
		Jugadores[1].Person.Objeto.name="Personaje2";
		Jugadores[2].Person.Objeto.name="Personaje3";
		Jugadores[3].Person.Objeto.name="Personaje4";
		
		Jugadores[0].Person.Objeto.transform.localScale=new Vector3(Scala,Scala,Scala);
		Jugadores[1].Person.Objeto.transform.localScale=new Vector3(Scala,Scala,Scala);
		Jugadores[2].Person.Objeto.transform.localScale=new Vector3(Scala,Scala,Scala);
		Jugadores[3].Person.Objeto.transform.localScale=new Vector3(Scala,Scala,Scala);
		
		
		for(int i = 0; i < NumJugadores; i++)
		{
			// The colours are saved before the blackout below, because IluminarPersonajes restores
			// them from these arrays.
			ColorPiel[i]=Jugadores[i].Person.Objeto.transform.FindChild("Cara").renderer.material.color;
			ColorPelo[i]=Jugadores[i].Person.Objeto.transform.FindChild("Pelo").renderer.material.color;
			ColorOjos[i]=Jugadores[i].Person.Objeto.transform.FindChild("Pupila").renderer.material.color;
			ColorRopa[i]=Jugadores[i].Person.Objeto.transform.FindChild("Ropa").renderer.material.color;

			Jugadores[i].Person.Objeto.transform.FindChild("Boca").renderer.material.color=new Color(0,0,0,1);
			Jugadores[i].Person.Objeto.transform.FindChild("Cara").renderer.material.color=new Color(0,0,0,1);
			Jugadores[i].Person.Objeto.transform.FindChild("Cejas").renderer.material.color=new Color(0,0,0,1);
			Jugadores[i].Person.Objeto.transform.FindChild("Manos").renderer.material.color=new Color(0,0,0,1);
			Jugadores[i].Person.Objeto.transform.FindChild("Nariz").renderer.material.color=new Color(0,0,0,1);
			Jugadores[i].Person.Objeto.transform.FindChild("Ojos").renderer.material.color=new Color(0,0,0,1);
			Jugadores[i].Person.Objeto.transform.FindChild("Orejas").renderer.material.color=new Color(0,0,0,1);
			Jugadores[i].Person.Objeto.transform.FindChild("Pelo").renderer.material.color=new Color(0,0,0,1);
			Jugadores[i].Person.Objeto.transform.FindChild("Pupila").renderer.material.color=new Color(0,0,0,1);
			Jugadores[i].Person.Objeto.transform.FindChild("Ropa").renderer.material.color=new Color(0,0,0,1);
			Jugadores[i].Person.Objeto.transform.FindChild("Sexo").renderer.material.color=new Color(0,0,0,1);
		}
	}
	
	/// <summary>
	/// Restores the colours of the character named Personaje plus the 1-based number: skin parts
	/// take the saved skin colour, hair, pupil and clothes take their own saved colours, and mouth,
	/// eyebrows and eyes become white. Example: 2 finds Personaje2 and reads index 1 of the colour
	/// arrays.
	/// </summary>
	public static void IluminarPersonajes(int NumPersonaje)
	{
		
		GameObject Player=GameObject.Find("Personaje"+NumPersonaje);
		
		Player.transform.FindChild("Boca").renderer.material.color=new Color(1,1,1,1);
		Player.transform.FindChild("Cara").renderer.material.color=ColorPiel[NumPersonaje-1];
		Player.transform.FindChild("Cejas").renderer.material.color=new Color(1,1,1,1);
		Player.transform.FindChild("Manos").renderer.material.color=ColorPiel[NumPersonaje-1];
		Player.transform.FindChild("Nariz").renderer.material.color=ColorPiel[NumPersonaje-1];
		Player.transform.FindChild("Ojos").renderer.material.color=new Color(1,1,1,1);
		Player.transform.FindChild("Orejas").renderer.material.color=ColorPiel[NumPersonaje-1];
		Player.transform.FindChild("Pelo").renderer.material.color=ColorPelo[NumPersonaje-1];
		Player.transform.FindChild("Pupila").renderer.material.color=ColorOjos[NumPersonaje-1];
		Player.transform.FindChild("Ropa").renderer.material.color=ColorRopa[NumPersonaje-1];
		Player.transform.FindChild("Sexo").renderer.material.color=ColorPiel[NumPersonaje-1];
	}
	
	
	/// <summary>
	/// Same staging as LoadSinglePlayerGame, but it keeps the slots filled by the match instead of
	/// rebuilding them, so opponents and robots appear with the characters they were given; every
	/// slot needs a character before this runs.
	/// </summary>
	public static void LoadMultiPlayerGame()
	{
		TipoJuego="MultiPlayer";
		CategoriaActual=OrdenesCategorias[0];
		
		float Scala = 0.54f;
		Jugadores[0].Person.InstanciarPersonaje(new Vector3(9,1.3f,9));
		Jugadores[1].Person.InstanciarPersonaje(new Vector3(11.56f,1.3f,9));
		Jugadores[2].Person.InstanciarPersonaje(new Vector3(14.21f,1.3f,9));
		Jugadores[3].Person.InstanciarPersonaje(new Vector3(16.7f,1.3f,9));
		
		Jugadores[0].Person.Objeto.name="Personaje1";
		Jugadores[1].Person.Objeto.name="Personaje2";
		Jugadores[2].Person.Objeto.name="Personaje3";
		Jugadores[3].Person.Objeto.name="Personaje4";
		
		Jugadores[0].Person.Objeto.transform.localScale=new Vector3(Scala,Scala,Scala);
		Jugadores[1].Person.Objeto.transform.localScale=new Vector3(Scala,Scala,Scala);
		Jugadores[2].Person.Objeto.transform.localScale=new Vector3(Scala,Scala,Scala);
		Jugadores[3].Person.Objeto.transform.localScale=new Vector3(Scala,Scala,Scala);

		for(int i = 0; i < NumJugadores; i++)
		{
			ColorPiel[i]=Jugadores[i].Person.Objeto.transform.FindChild("Cara").renderer.material.color;
			ColorPelo[i]=Jugadores[i].Person.Objeto.transform.FindChild("Pelo").renderer.material.color;
			ColorOjos[i]=Jugadores[i].Person.Objeto.transform.FindChild("Pupila").renderer.material.color;
			ColorRopa[i]=Jugadores[i].Person.Objeto.transform.FindChild("Ropa").renderer.material.color;
			
			Jugadores[i].Person.Objeto.transform.FindChild("Boca").renderer.material.color=new Color(0,0,0,1);
			Jugadores[i].Person.Objeto.transform.FindChild("Cara").renderer.material.color=new Color(0,0,0,1);
			Jugadores[i].Person.Objeto.transform.FindChild("Cejas").renderer.material.color=new Color(0,0,0,1);
			Jugadores[i].Person.Objeto.transform.FindChild("Manos").renderer.material.color=new Color(0,0,0,1);
			Jugadores[i].Person.Objeto.transform.FindChild("Nariz").renderer.material.color=new Color(0,0,0,1);
			Jugadores[i].Person.Objeto.transform.FindChild("Ojos").renderer.material.color=new Color(0,0,0,1);
			Jugadores[i].Person.Objeto.transform.FindChild("Orejas").renderer.material.color=new Color(0,0,0,1);
			Jugadores[i].Person.Objeto.transform.FindChild("Pelo").renderer.material.color=new Color(0,0,0,1);
			Jugadores[i].Person.Objeto.transform.FindChild("Pupila").renderer.material.color=new Color(0,0,0,1);
			Jugadores[i].Person.Objeto.transform.FindChild("Ropa").renderer.material.color=new Color(0,0,0,1);
			Jugadores[i].Person.Objeto.transform.FindChild("Sexo").renderer.material.color=new Color(0,0,0,1);
		}
	}
	
	/// <summary>
	/// Starts a named game in the current category for single player and multiplayer; training and
	/// any other mode do nothing. The lookup writes CategoriaActual back from its own entry, so it
	/// must be one of the four names.
	/// </summary>
	public static void PlaySiguienteJuego(string Juego)
	{
		if (TipoJuego=="SinglePlayer")
		{
			CategoriaActual=OrdenesCategorias[GetICategoria(CategoriaActual)];
			ComenzarSiguienteJuegoConNombre(CategoriaActual,Juego);
		}
		else if (TipoJuego=="MultiPlayer")
		{
			CategoriaActual=OrdenesCategorias[GetICategoria(CategoriaActual)];
			ComenzarSiguienteJuegoConNombre(CategoriaActual,Juego);
		}
	}
	
	//Llamado desde play
	public static void StartJuego(string Tipo,string JuegoAleatorio)
	{
		// Entry point for a chosen game: single player starts it in the first category, training
		// in the game's own category, and multiplayer only logs here. Training needs a name
		// present in Juegos.
		if (Tipo=="MultiPlayer")
		{
			Debug.Log("JUEGO MULTIJUGADOR");
		}
		else if (Tipo=="SinglePlayer")
		{
			
			ComenzarSiguienteJuegoConNombre(OrdenesCategorias[0],JuegoAleatorio);
			
		}
		else if (Tipo=="Entrenamiento")
		{
			ComenzarSiguienteJuegoConNombre(Juegos[DameIJuego(JuegoAleatorio)].Categoria,JuegoAleatorio);
		}
	}

	/// <summary>
	/// Destroys the first object found under each leftover name, if any; GameObject.Find matches
	/// only active objects, so inactive ones and further duplicates stay.
	/// </summary>
	public static void Limpiar()
	{
		if(GameObject.Find("BilleteGanador")!=null)
		{
			Destroy(GameObject.Find("BilleteGanador"));
		}
		if(GameObject.Find("PulsadorConcurso(Clone)")!=null)
		{
			Destroy(GameObject.Find("PulsadorConcurso(Clone)"));
		}	
		if(GameObject.Find("Personaje")!=null)
		{
			Destroy(GameObject.Find("Personaje"));
		}	
		if(GameObject.Find("ParteGanador")!=null)
		{
			Destroy(GameObject.Find("ParteGanador"));
		}	
		if(GameObject.Find("ParticulasGanador")!=null)
		{
			Destroy(GameObject.Find("ParticulasGanador"));
		}	
		
	}
	
	/// <summary>
	/// Starts a game without a scene load: moves the main camera to the minigame area, sets the
	/// category background and clears leftovers. It then replaces the previous game prefab and
	/// names the new one PrefabJuegoActual, the name GameOver destroys. The prefab path joins
	/// category and game, so the game must sit in that category's folder; Calculo and Sumar load
	/// Prefabs/Escenas/Calculo/Sumar.
	/// </summary>
	public static void ComenzarSiguienteJuegoConNombre(string Categoria,string JuegNombre)
	{
		CategoriaActual=Categoria;
		Debug.Log("DENTRO DE LA CATEGORIA "+CategoriaActual);
		
		JuegoActual=JuegNombre;
		Debug.Log("CARGAMOS JUEGO ACTUAL "+JuegoActual); //define cual es el juego actual
		DificultadActual=Dificultades[0];//seleccionamos la dificultad
		InicializarJugadores();

		GameObject MainCamera=GameObject.Find("Main Camera");
		MainCamera.transform.position=PosicionPrefabsJuegos;
		// Texture path pattern: the Logica category loads Texturas/Logica/FondoLogica.
		GameObject.Find("FondoJuegosCategoria").renderer.material.mainTexture=(Texture2D)Resources.Load("Texturas/"+CategoriaActual+"/Fondo"+CategoriaActual);
		Limpiar();
		if(PrefabJuegoActual!=null)
		{
			Destroy(PrefabJuegoActual.gameObject);
		}

		PrefabJuegoActual=(GameObject)Instantiate(Resources.Load("Prefabs/Escenas/"+CategoriaActual+"/"+JuegoActual),PosicionPrefabsJuegos,Quaternion.Euler(0,0 ,0f));
		PrefabJuegoActual.transform.name="PrefabJuegoActual";
	}
	
	
	/// <summary>
	/// Same as ComenzarSiguienteJuegoConNombre, but it takes the game by its index in Juegos;
	/// Categoria is not checked against the game and must match the folder that holds its prefab.
	/// </summary>
	public static void ComenzarJuegoID(string Categoria,int IdJuego)
	{
		Debug.Log ("ComenzarSiguienteJuego"+Categoria);
		CategoriaActual=Categoria;
		
		JuegoActual=Juegos[IdJuego].Nombre;
		Debug.Log("CARGAMOS JUEGO ACTUAL "+JuegoActual); //define cual es el juego actual
		DificultadActual=Dificultades[0];//seleccionamos la dificultad
		InicializarJugadores();

		GameObject MainCamera=GameObject.Find("Main Camera");

		MainCamera.transform.position=PosicionPrefabsJuegos;
		Limpiar();
		GameObject.Find("FondoJuegosCategoria").renderer.material.mainTexture=(Texture2D)Resources.Load("Texturas/"+CategoriaActual+"/Fondo"+CategoriaActual);
		if(PrefabJuegoActual!=null)
		{
			Destroy(PrefabJuegoActual.gameObject);
		}
		PrefabJuegoActual=(GameObject)Instantiate(Resources.Load("Prefabs/Escenas/"+CategoriaActual+"/"+JuegoActual),PosicionPrefabsJuegos,Quaternion.Euler(0,0 ,0f));	
		PrefabJuegoActual.transform.name="PrefabJuegoActual";
	}
	
	
	/// <summary>
	/// Starts a random unlocked game from any category at Facil through a scene load, leaving
	/// CategoriaActual unchanged; at least one game must be unlocked for the draw to end.
	/// </summary>
	public static void ComenzarJuegoAleatorio()
	{
		Debug.Log("DENTRO");
		int JuegoElegido=UnityEngine.Random.Range(0,Juegos.Length);
		//Comprobamos que este desbloqueado
		while (!Jugador.EstaDesbloqueado(JuegoElegido))
		{
			JuegoElegido=UnityEngine.Random.Range(0,Juegos.Length);
		}
		
		JuegoActual=Juegos[JuegoElegido].Nombre;
		Debug.Log("CARGAMOS JUEGO ACTUAL "+JuegoActual); //define cual es el juego actual
		DificultadActual=Dificultades[0];//seleccionamos la dificultad


		InicializarJugadores();
		Application.LoadLevel(JuegoActual);//CARGAMOS EL JUEGO
		
		
	}
	

	// Update is called once per frame
	void Update () 
	{

	}
	
	
	
	
	/// <summary>
	/// Meant to be called each frame, as its counters add Time.deltaTime: while a round is Jugando
	/// it feeds AI scores and, in multiplayer, counts toward the prank tutorial.
	/// </summary>
	public static void UpdateExterno()
	{
		if (Estado=="Jugando")
		{
	
			SumarPuntosRandom();
			if (TipoJuego=="MultiPlayer")
			{
				ContadorTutorial+=1*Time.deltaTime;
				// The counter resets to zero rather than subtracting the limit, so the last
				// frame's overshoot is dropped; the tutorial appears about every 25 seconds of
				// play.
				if (ContadorTutorial>FinContadorTutorial)
				{
				MovimientoJuegos.PosicionarTutorialBromas();
				ContadorTutorial=0;
				}
			}
	
		}
	}
	
	/// <summary>
	/// In single player and training every non-local slot scores by AI. In multiplayer only the
	/// server does this, and only for robot slots; human opponents' scores arrive through
	/// SetPuntos.
	/// </summary>
	public static void SumarPuntosRandom()
	{
		if (TipoJuego=="SinglePlayer" || TipoJuego=="Entrenamiento")
		{
			for(int i=1;i<NumJugadores;i++)
			{
				Jugadores[i].SumarPuntosIA(Time.deltaTime);
			}
		}
		else if (TipoJuego=="MultiPlayer")
		{
			if (Jugadores[0].Servidor)
			{
				for(int i=1;i<NumJugadores;i++)
				{
					if (Jugadores[i].Robot)
					{
						Jugadores[i].SumarPuntosIA(Time.deltaTime);
					}
				}
			}
		}
	}
	
	//Al principio cuando hago la cuenta hacia atras de principio
	public static void CuentaAtras()
	{
		// Stages the start of a round: spawns the countdown and tutorial in front of the minigame
		// area and names the tutorial so IniciaJuego can destroy it. It then builds the unparented
		// scoreboard behind them and starts the category music.
		GameObject Prefab=(GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/TiempoInicio"),new Vector3(PosicionPrefabsJuegos.x,0,0.2f),Quaternion.Euler(0,0 ,0f));
		GameObject Tuto=(GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/Tutorial"),new Vector3(PosicionPrefabsJuegos.x-2.5f,-0.5f,2f),Quaternion.Euler(0,0 ,0f));
		Debug.Log("CategoriaActual "+CategoriaActual);
		Debug.Log("DameIJuego(JuegoActual) "+DameIJuego(JuegoActual));
		Tuto.name="Tutorial";
		Vector3 Posicion=new Vector3(PosicionPrefabsJuegos.x,0,4);
		Vector3 Rotacion=new Vector3(0,0,0);
		InstanciarPrefabJugadores(Posicion,Rotacion,false);
		
		SeleccionaMusicaPorCategoria();
	}
	//Seleccionamos la música que se reproduce según el juego establecido
	public static void SeleccionaMusicaPorCategoria()
	{
		// Memoria and Calculo share one track, and Percepcion and Logica the other; any other
		// category leaves the current music playing.
		if(CategoriaActual=="Memoria")
		{
			SoundManager.GetInstance().PlaySound("SonidosGenerales/Musica/IQPantallaA",true,1);
		}
		else if(CategoriaActual=="Calculo")
		{
			SoundManager.GetInstance().PlaySound("SonidosGenerales/Musica/IQPantallaA",true,1);
		}
		else if(CategoriaActual=="Percepcion")
		{
			SoundManager.GetInstance().PlaySound("SonidosGenerales/Musica/IQPantallaB",true,1);
		}
		else if(CategoriaActual=="Logica")
		{
			SoundManager.GetInstance().PlaySound("SonidosGenerales/Musica/IQPantallaB",true,1);
		}
	}

	/// <summary>
	/// Variant of CuentaAtras for a tilted camera: countdown and tutorial are placed and rotated
	/// for that view, the category background gets the trns texture, and the scoreboard is parented
	/// to Main Camera2.
	/// </summary>
	public static void CuentaAtrasRotCamera()
	{
		GameObject Prefab=(GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/TiempoInicio"),new Vector3(PosicionPrefabsJuegos.x-1.343522f,3.502525f,3.645259f),Quaternion.Euler(27.136f,22.46f ,0f));
		GameObject Tuto=(GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/Tutorial"),new Vector3(PosicionPrefabsJuegos.x-3.5f,3.5f,5.987874f),Quaternion.Euler(27.136f,22.46f ,0f));
		Tuto.name="Tutorial";
		GameObject.Find("FondoJuegosCategoria").renderer.material.mainTexture=(Texture2D)Resources.Load("Texturas/trns");
		Vector3 Posicion=new Vector3(PosicionPrefabsJuegos.x+1.2f,0,11.0756f);
		Vector3 Rotacion=new Vector3(0,0,0);
		InstanciarPrefabJugadores(Posicion,Rotacion,true);
		
		SeleccionaMusicaPorCategoria();
	}
	
	
	//Inicia juego llega después del contador y indica el comienzo al juego en ejecución
	public static void IniciaJuego (string JuegoActivo,string Dificultad)
	{
		// Called when the countdown ends: removes the tutorial and switches Estado to Jugando so
		// UpdateExterno starts working. It also syncs the local player's difficulty, refills the
		// clock to TiempoTotalPredefinido and starts the minigame.
		Destroy(GameObject.Find("Tutorial"));
		Estado="Jugando";
		JuegoActual=JuegoActivo;
		DificultadActual=Dificultad;
		Jugadores[0].MiDificultad=DificultadActual;
		TiempoTotal=TiempoTotalPredefinido;
		ReiniciJuego(JuegoActivo,Dificultad);
	}

	
	/// <summary>
	/// Hands the remaining time and a difficulty to the manager of the named game and starts it;
	/// unknown names do nothing. TiempoTotal is refilled only in IniciaJuego, so when a difficulty
	/// change restarts the game mid-round the manager gets the time still left, not the full 60
	/// seconds. A new game needs its own branch here.
	/// </summary>
	public static void ReiniciJuego(string JuegoActivo,string Dificultad)
	{
		Debug.Log("REINICIA JUEGO"+JuegoActivo+" <->"+Dificultad);
		if (JuegoActivo=="RestarHoras")
		{
			RestarHorasManager.TiempoTotal=TiempoTotal;
			RestarHorasManager.StartJuego(Dificultad);
			
		}
		else  if (JuegoActivo=="OrdenarBolas"){OrdenarBolasManager.TiempoTotal=TiempoTotal;OrdenarBolasManager.StartJuego(Dificultad);}
		else  if (JuegoActivo=="Topos"){ToposManager.TiempoTotal=TiempoTotal;ToposManager.StartJuego(Dificultad);}
		else  if (JuegoActivo=="VerHayMas"){VerHayMasManager.TiempoTotal=TiempoTotal;VerHayMasManager.StartJuego(Dificultad);}
		else  if (JuegoActivo=="Cuadricula"){CuadriculasManager.TiempoTotal=TiempoTotal;CuadriculasManager.StartJuego(Dificultad);}
		else  if (JuegoActivo=="Simon"){SimonManager.TiempoTotal=TiempoTotal;SimonManager.StartJuego(Dificultad);}
		else  if (JuegoActivo=="Balanza"){BalanzaManager.TiempoTotal=TiempoTotal;BalanzaManager.StartJuego(Dificultad);}
		else  if (JuegoActivo=="QuitarBloques"){QuitarBloquesManager.TiempoTotal=TiempoTotal;QuitarBloquesManager.StartJuego(Dificultad);}
		else  if (JuegoActivo=="CuantosHay"){CuantosHayManager.TiempoTotal=TiempoTotal;CuantosHayManager.StartJuego(Dificultad);}
		else  if (JuegoActivo=="ContarBloques")
		{CalculadoraManager.Inicializar(GameObject.Find("Resultado"));
			// ContarBloques, Sumar and Dados share CalculadoraManager: it is bound to the scene's
			// Resultado object and told which game owns it before that game starts.
			CalculadoraManager.Componente="ContarBloques";
			ContarBloquesManager.TiempoTotal=TiempoTotal;ContarBloquesManager.StartJuego(Dificultad);}
		else  if (JuegoActivo=="Trileros"){TrilerosManager.TiempoTotal=TiempoTotal;TrilerosManager.StartJuego(Dificultad);}
		else  if (JuegoActivo=="AgujeroNegro"){AgujeroNegroManager.TiempoTotal=TiempoTotal;AgujeroNegroManager.StartJuego(Dificultad);}
		else  if (JuegoActivo=="Sumar"){
			CalculadoraManager.Inicializar(GameObject.Find("Resultado"));CalculadoraManager.Componente="SumarManager";
			SumarManager.TiempoTotal=TiempoTotal;SumarManager.StartJuego(Dificultad);
		}
			else  if (JuegoActivo=="UnoRepetido"){UnoRepetidoManager.TiempoTotal=TiempoTotal;UnoRepetidoManager.StartJuego(Dificultad);}
			else  if (JuegoActivo=="Dividir2"){Dividir2Manager.TiempoTotal=TiempoTotal;Dividir2Manager.StartJuego(Dificultad);}
			else  if (JuegoActivo=="PersonajeVisto"){PersonajeVistoManager.TiempoTotal=TiempoTotal;PersonajeVistoManager.StartJuego(Dificultad);}
			else  if (JuegoActivo=="DiferenciaHoras"){DiferenciaHorasManager.TiempoTotal=TiempoTotal;DiferenciaHorasManager.StartJuego(Dificultad);}
			else  if (JuegoActivo=="ContarMonedas"){MonedasManager.TiempoTotal=TiempoTotal;MonedasManager.StartJuego(Dificultad);}
			else  if (JuegoActivo=="IgualODiferente"){IgualODiferenteManager.TiempoTotal=TiempoTotal;IgualODiferenteManager.StartJuego(Dificultad);}
			else  if (JuegoActivo=="SumaFormas"){SumaFormasManager.TiempoTotal=TiempoTotal;SumaFormasManager.StartJuego(Dificultad);}
			else  if (JuegoActivo=="CualNoSuena"){CualNoSuenaManager.TiempoTotal=TiempoTotal;CualNoSuenaManager.StartJuego(Dificultad);}
			else  if (JuegoActivo=="Series"){SeriesManager.TiempoTotal=TiempoTotal;SeriesManager.StartJuego(Dificultad);}
			else  if (JuegoActivo=="FloodFill"){FloodFillManager.TiempoTotal=TiempoTotal;FloodFillManager.StartJuego(Dificultad);}
			else  if (JuegoActivo=="Parejas"){ParejasManager.TiempoTotal=TiempoTotal;ParejasManager.StartJuego(Dificultad);}
			else  if (JuegoActivo=="BuscaTopos"){BuscaToposManager.TiempoTotal=TiempoTotal;BuscaToposManager.StartJuego(Dificultad);}
			else  if (JuegoActivo=="Operandos"){OperandosManager.TiempoTotal=TiempoTotal;OperandosManager.StartJuego(Dificultad);}
			else  if (JuegoActivo=="Dados"){
			CalculadoraManager.Inicializar(GameObject.Find("Resultado"));CalculadoraManager.Componente="DadosManager";
			DadosManager.TiempoTotal=TiempoTotal;DadosManager.StartJuego(Dificultad);}
			else  if (JuegoActivo=="Combinaciones"){CombinacionesManager.TiempoTotal=TiempoTotal;CombinacionesManager.StartJuego(Dificultad);}
			else  if (JuegoActivo=="QuienHaPasado"){QuienHaPasadoManager.TiempoTotal=TiempoTotal;QuienHaPasadoManager.StartJuego(Dificultad);}
			else  if (JuegoActivo=="PantallaColor"){PantallaColorManager.TiempoTotal=TiempoTotal;PantallaColorManager.StartJuego(Dificultad);}
	}
	
	
	
	//Para el efecto del RelojTime respecto un contador 
	public static int ContadorTiempo()
	{
		// Counts the clock down by the frame time, plays the ticking effect once when the whole
		// seconds reach 3, clamps at zero and returns the whole seconds, truncated. Example: 3.7
		// seconds left returns 3 and starts the ticking, and 0.4 returns 0.
		TiempoTotal-=1*Time.deltaTime;
		if (	(int)TiempoTotal==3 && SonidoTictac==false)
		{

			SoundManager.GetInstance().PlayEffect("SonidosGenerales/reloj",1);
			SonidoTictac=true;
		}
		if (TiempoTotal<=0)
		{
			TiempoTotal=0;

		}
		return (int)TiempoTotal;
	}

	/// <summary>
	/// Feedback only: spawns the MsnValorar message with the ok texture beside the minigame area
	/// and plays the success sound; no score changes.
	/// </summary>
	public static void AlertaAcierto()
	{
		GameObject MsnValorar=(GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/MsnValorar"),new Vector3(PosicionPrefabsJuegos.x-2.7f,-1f,1),Quaternion.Euler(0,0 ,0f));
		MsnValorar.name="MsnValorar";
		MsnValorar.transform.FindChild("Valore").renderer.material.mainTexture=(Texture2D)Resources.Load("Texturas/ok");
		SoundManager.GetInstance().PlayEffect("SonidosGenerales/Acierto",1);
	}

	/// <summary>
	/// Counterpart with the cross texture and the fail sound; no score changes.
	/// </summary>
	public static void AlertaFallo()
	{
		GameObject MsnValorar=(GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/MsnValorar"),new Vector3(PosicionPrefabsJuegos.x-2.7f,-1f,1),Quaternion.Euler(0,0 ,0f));
		MsnValorar.name="MsnValorar";
		MsnValorar.transform.FindChild("Valore").renderer.material.mainTexture=(Texture2D)Resources.Load("Texturas/cruz");
		SoundManager.GetInstance().PlayEffect("SonidosGenerales/Fallo",1);
	}
	//De momento solo 1 jugador pero luego se puede cambiar a conveniencia
	public static void AciertoRotCamera()
	{
		// Adds the fixed PuntosAcierto to the local player alone, with no difficulty, streak,
		// broadcast or card refresh, and shows the ok message at a fixed world position for the
		// tilted view.
		Jugadores[0].AnadirPuntosJuego(PuntosAcierto);

		GameObject MsnValorar=(GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/MsnValorar"),new Vector3(1.6832f,2.88238f,4.885f),Quaternion.Euler(27.136f,22.46f ,0f));
		MsnValorar.name="MsnValorar";
		MsnValorar.transform.FindChild("Valore").renderer.material.mainTexture=(Texture2D)Resources.Load("Texturas/ok");
		SoundManager.GetInstance().PlayEffect("SonidosGenerales/Acierto",1);
	}

	/// <summary>
	/// Shows the cross message for the tilted view; the score is left as it is.
	/// </summary>
	public static void FalloRotCamera()
	{
		GameObject MsnValorar=(GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/MsnValorar"),new Vector3(1.6832f,2.88238f,4.885f),Quaternion.Euler(27.136f,22.46f ,0f));
		MsnValorar.name="MsnValorar";
		MsnValorar.transform.FindChild("Valore").renderer.material.mainTexture=(Texture2D)Resources.Load("Texturas/cruz");
		SoundManager.GetInstance().PlayEffect("SonidosGenerales/Fallo",1);
	}

	/// <summary>
	/// Spawns the ValoraPos marker at the given position under Padre, which must exist, and
	/// destroys it after Duracion seconds.
	/// </summary>
	public static void AlertaAciertoPosicion(Vector3 Posicion,float Duracion,GameObject Padre)
	{
		GameObject MsnValorar=(GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/ValoraPos"),Posicion,Quaternion.Euler(90,180 ,0f));
		MsnValorar.transform.parent=Padre.transform;
		Destroy (MsnValorar,Duracion);
		SoundManager.GetInstance().PlayEffect("SonidosGenerales/Acierto",1);
	}
	
	/// <summary>
	/// Ends the local round: removes the game prefab, reports the game score and the score plus
	/// total to the challenges, calls BotonesMenu.GuardadoGameCenter and records personal bests. In
	/// multiplayer it then broadcasts Finalizado, and the server starts the next category once
	/// every human is done. Otherwise it flags the animations to leave training or to move to the
	/// next category.
	/// </summary>
	public static void GameOver()
	{
		AddPuntuaciones.Mueve=false;
		Destroy(GameObject.Find("PrefabJuegoActual"));
		DesafioManager.UpdateScore(Jugadores[0].PuntuacionJuegoActual,CategoriaActual);
		DesafioManager.UpdateScore(Jugadores[0].PuntuacionJuegoActual+Jugadores[0].PuntuacionTotalActual,"Total");
		BotonesMenu.GuardadoGameCenter();
		Debug.Log("===============================================");
		Debug.Log("===============================================");

		Jugadores[0].SetMaxPuntuacionJuego(Jugadores[0].PuntuacionJuegoActual,JuegoActual);
		Jugadores[0].SetMaxPuntuacionCategoria(Jugadores[0].PuntuacionJuegoActual,CategoriaActual);
		Jugadores[0].SetMaxPuntuacionGlobal(Jugadores[0].PuntuacionJuegoActual+Jugadores[0].PuntuacionTotalActual);

		if (TipoJuego=="MultiPlayer")
		{
			Estado="GameOver";
			
			for (int i=0;i<NumJugadores;i++)
			{
				Jugadores[i].TiempoACero();
			}
			
			//ACABO EL JUEGO FINALIZADO COMPROBAR SI TODO EL MUNDO HA FINALIZADO

			SoundManager.GetInstance().PlayEffect("SonidosGenerales/Campanilla",1);
			// The tick flag is cleared here so the next round's countdown can play it again.
			SonidoTictac=false;

			string OrdenFinalizado="Finalizado|"+Jugadores[0].IdentificadorMutiplayer+"|"+Jugadores[0].PuntuacionJuegoActual;
			
			SendMessageMultiplayer(OrdenFinalizado);
			// Marking slot 0 before the check lets the server advance at once when it is the last
			// to finish; a peer that is not the server waits for the AnimacionCategoriaConJuego
			// message.
			Jugadores[0].Estado="Finalizado";
			if (CompruebaTodosFinalizados()&&Jugadores[0].Servidor)
			{
				LanzaSiguienteCategoriaMultijugador();
				
			}
		}
		else
		{
			Estado="GameOver";
			
			for (int i=0;i<NumJugadores;i++)
			{
				Jugadores[i].TiempoACero();
			}
			
			SoundManager.GetInstance().PlayEffect("SonidosGenerales/Campanilla",1);
			SonidoTictac=false;
			if (TipoJuego=="Entrenamiento")
			{
				ScriptAnimaciones.ExitGame=true;
			}
			else
			{
				ScriptAnimaciones.NextCategoria=true;
			}
		}
	}
	

	/// <summary>
	/// Switches to the menu music and, outside multiplayer, plays the category animation, with
	/// training forced to screen 5 first. Multiplayer does nothing more here; it reaches the menu
	/// through LanzaSiguienteCategoriaMultijugador or the AnimacionCategoriaConJuego message.
	/// </summary>
	public static void VolverSeleccionMenu()
	{
		Debug.Log("Vuelvo a TipoJuego-------------------- "+TipoJuego);
		SoundManager.GetInstance().PlaySound("SonidosGenerales/Musica/IQLoop",true,0.3f);
		if (TipoJuego=="Entrenamiento")
		{
		
			BotonesMenu.PantallaMenu=5;
		
			BotonesMenu.AnimacionCategoria();
			Debug.Log("Tipopantalaaaaa "+BotonesMenu.PantallaMenu);

			
		}
		else if (TipoJuego=="MultiPlayer")	
		{
			
		}
		else
		{
			BotonesMenu.AnimacionCategoria();
		}
	}
	
	/// <summary>
	/// Puts the main camera back at the origin, undoing the move to PosicionPrefabsJuegos made when
	/// a game starts.
	/// </summary>
	public static void VolverCamaraMenu()
	{
		GameObject MainCamera=GameObject.Find("Main Camera");
		MainCamera.transform.position=new Vector3(0,0,0);
	}
	
	
	
}
