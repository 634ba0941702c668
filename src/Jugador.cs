using UnityEngine;

/// <summary>
/// A player, human or AI: current and shown scores, saved records, coins, and the per-category
/// intelligence that drives the AI.
/// </summary>
public class Jugador : MonoBehaviour {

	//Nombre de nuestro jugador
	public string Nombre;

	//Cuando empezamos una partida a todos los jugadores les es puesto su identificador. SIEMPRE EL CERO ES EL JUGADOR PRINCIPAL
	public int Id=-1;

	//Mi posicion en el juego
	public int Posicion=-1;

	//Mi personaje
	public Personaje Person;

	//Los puntos que tenemos
	public int PuntuacionTotalActual;
	public int PuntuacionJuegoActual;

	//Estos son los puntos que nosotros mismos mostramos, los que estan mostrandose en el HUD
	public int ShowPuntuacionTotalActual;
	public int ShowPuntuacionJuegoActual;

	//Mejor puntuacion global
	public int MejoresPuntuacionesGlobal;

	//Puntuaciones por juego
	public int[] MejoresPuntuacionesJuegos= new int[GameManager.NumJuegos];

	//Puntuaciones por categoria
	public int[] MejoresPuntuacionesCategorias=new int[GameManager.NumCategorias];

	//La dificultad del juego actual que me pertenece, puede ser "facil" "normal" o "dificil"
	public string MiDificultad="Facil";
	
	//Es un strng que me describe el estado actual en el juego
	public string Estado="Esperando";

	//Los aciertos consecutivos que llevamos
	public int AciertosSeguidos;

	//Media de inteligencia por categoria del jugador
	public int[] Inteligencia=new int[GameManager.NumCategorias];

	//Habilidad para no repetirse y esperar todos los números antes de repetirse
	public int Precaucion;

	//Color del jugador
	public Color Colo;

	//Indicamos si es la racqueta del jugador en cuestion o la de un jugador multiplayer
	public bool SoyYo;

	//Contador de tiempo de juego actual para la IA
	public float ContadorTiempo;

	//Este identificador se utiliza en el multipalyer, indica la persona que estaba rodando el pucheron, diciendo asi que numero correspondia
	public string IdentificadorMutiplayer;

	//Indica si su alguien puede establecer el siguiente numero, es decir enviarlo a los demas.
	public bool Servidor=false;

	//Indica si soy un robot artificial o no
	public bool Robot=false;

	//Para ver si estoy haciendo el TONTO xD
	public int Broma=0;

	//Mis monedas
	public int Fichas=0;

	//Minimos y maximos de inteligencia
	public static int MinimoInteligencia=30;
	public static int MaximoInteligencia=90;

	//Minimos y maximos de precaucion
	public static int MinimoPrecaucion=30;
	public static int MaximoPrecaucion=70;

	//Segundos que la IA espera a armarse de valor
	public static float SegungosMeLoPienso=1.0f;

	//Delta de precaucion de la IA, es una forma de hacer mas humano a los robots. En unos casos podrian hacer un lento recorrido y en otros ir muy rapido, asi hacemos mas aleatorio la IA
	public static int MaximaDistanciaPorArriba=100;

	//Delta de precaucion de la IA, es una forma de hacer mas humano a los robots. En unos casos podrian hacer un lento recorrido y en otros ir muy rapido, asi hacemos mas aleatorio la IA
	public static int MaximaDistanciaPorAbajo=100;

	public Jugador()
	{
		Nombre="Jugador";
		for (int i=0;i<Inteligencia.Length;i++)
		{
			// Random.Range with ints excludes the maximum, so the starting values are 30..89, and
			// likewise 30..69 for Precaucion below.
			Inteligencia[i]=Random.Range(MinimoInteligencia,MaximoInteligencia);
		}
		Precaucion=Random.Range(MinimoPrecaucion,MaximoPrecaucion);
		Person=new Personaje();
		Robot=false;
		Broma=0;
	}


	//Este metodo se utiliza para ver los records y otros menesteres con lo de los ranking. Returna un flag en caso de poner un record diciendo si hemos hecho record o no
	public bool SetMaxPuntuacionJuego(int puntos,string juego)
	{
		// The record is updated and saved only when it is strictly greater than the old one, so a
		// tie returns false.
		int Idjuego = GameManager.DameIJuego(juego);
		if (puntos>MejoresPuntuacionesJuegos[Idjuego]){
			MejoresPuntuacionesJuegos[Idjuego]=puntos;
			SavePlayerPrefs();
			return true;
		}
		return false;
	}

	//Este metodo se utiliza para ver los records y otros menesteres con lo de los ranking. Returna un flag en caso de poner un record diciendo si hemos hecho record o no
	public bool SetMaxPuntuacionCategoria(int puntos,string categoria)
	{
		int ICategoria = GameManager.GetICategoria(categoria);
		if (puntos>MejoresPuntuacionesCategorias[ICategoria]){
			MejoresPuntuacionesCategorias[ICategoria]=puntos;
			SavePlayerPrefs();
			return true;
		}
		return false;
	}

	//Este metodo se utiliza para ver los records y otros menesteres con lo de los ranking. Returna un flag en caso de poner un record diciendo si hemos hecho record o no
	public bool SetMaxPuntuacionGlobal(int puntos)
	{
		if (puntos>MejoresPuntuacionesGlobal) {
			MejoresPuntuacionesGlobal=puntos;
			SavePlayerPrefs();
			return true;
		}
		return false;
	}


	//Guardar mis prefs para siempre xD
	public void SavePlayerPrefs()
	{
		// Only the local player's records are written, so AI or remote players never overwrite the
		// stored values.
		if (SoyYo)
		{
			string Cadena=string.Empty;
			string Cadena2=string.Empty;
			for (int i=0;i<MejoresPuntuacionesJuegos.Length ;i++ )
			{
				// Each value is followed by '#', so the saved string has a trailing separator and
				// splitting it yields one extra empty entry.
				Cadena+=MejoresPuntuacionesJuegos[i]+"#";
			}
			for (int j=0;j<MejoresPuntuacionesCategorias.Length ;j++ )
			{
				Cadena2+=MejoresPuntuacionesCategorias[j]+"#";
			}
	
			PlayerPrefs.SetString("MejoresPuntuacionesJuegos",Cadena);
			PlayerPrefs.SetString("MejoresPuntuacionesCategorias",Cadena2);
			PlayerPrefs.SetInt("MejoresPuntuacionesGlobal",MejoresPuntuacionesGlobal);

			Debug.Log("******** MejoresPuntuacionesJuegos = "+Cadena);
			Debug.Log("******** MejoresPuntuacionesCategorias = "+Cadena2);
			Debug.Log("******** MejoresPuntuacionesGlobal = "+MejoresPuntuacionesGlobal);
		}
	}

	//Cargar mis prefs 
	public void LoadPlayerPrefs()
	{
		// Loading expects at least NumJuegos and NumCategorias entries; a shorter saved string
		// throws when indexed.
		if (PlayerPrefs.HasKey("MejoresPuntuacionesJuegos"))
		{
				string Cadena=PlayerPrefs.GetString("MejoresPuntuacionesJuegos");
				string Cadena2=PlayerPrefs.GetString("MejoresPuntuacionesCategorias");
				int IntglobalPuntuacionJuagdor=PlayerPrefs.GetInt("MejoresPuntuacionesGlobal");

			string[] Vector=Cadena.Split("#"[0]);
			string[] Vector2=Cadena2.Split("#"[0]);

			for (int i=0;i<MejoresPuntuacionesJuegos.Length ;i++ )
			{
				MejoresPuntuacionesJuegos[i]=int.Parse(Vector[i]);
			}
			for (int j=0;j<MejoresPuntuacionesCategorias.Length ;j++ )
			{
				MejoresPuntuacionesCategorias[j]=int.Parse(Vector2[j]);
			}

			MejoresPuntuacionesGlobal=IntglobalPuntuacionJuagdor;
		}
		else{
			// On the first run the zeroed arrays are saved, creating the keys for next time.
			SavePlayerPrefs();
		}

		if (PlayerPrefs.HasKey("IQShowFichas"))
		{
			Fichas=PlayerPrefs.GetInt("IQShowFichas");
		}
		else{
				
			// Starting coins depend on FreeGame: 9 in the free build, 50 otherwise, stored at
			// once.
			if (GameManager.FreeGame)
			{
				Fichas=9;
			}
			else{
				Fichas=50;
			}

			PlayerPrefs.SetInt("IQShowFichas",Fichas);
		}
	}

	public void AddFichas(int fichas)
	{
		Fichas+=fichas;
		PlayerPrefs.SetInt("IQShowFichas",Fichas);
	}

	public void RestarFichas(int fichas)
	{
		Fichas-=fichas;
		// Coins never go below zero.
		if (Fichas<0)
		{
			Fichas=0;
		}

		PlayerPrefs.SetInt("IQShowFichas",Fichas);
	}

	//Creamos un nuevo personaje aleatoriamente
	public void CrearPersonajeAleatorio()
	{
		Person=PersonajesManager.CreateRandomPersonaje();
	}

	//Creamos un personaje dando su cadena de informacion de personaje
	public void CrearPersonajeConCadena(string cadena)
	{
		Person.CrearPersonaje(cadena);
	}
	
	//Cargar personaje de memoria o aleatorio (siempre intenta cargar de memoria)
	public void CargarPersonajeMemoriaOaleatorio()
	{
		Person=PersonajesManager.CreateGuardadoORandomPersonaje();
	}

	public int AnadirPuntosTotales(int puntos)
	{
		PuntuacionTotalActual+=puntos;
		return PuntuacionTotalActual;
	}
	public int AnadirPuntosJuego(int puntos)
	{
		// Every game point is scaled by 7 before it is stored, so 3 points add 21.
		puntos*=7;
		if (Id==0)
			Debug.Log("ANTES"+PuntuacionJuegoActual+" "+puntos);
		PuntuacionJuegoActual+=puntos;
		return PuntuacionJuegoActual;
	}
	public int RestarPuntosJuego(int puntos)
	{
		puntos*=7;
		PuntuacionJuegoActual-=puntos;
		// The game score is clamped at zero after the scaled subtraction.
		if (PuntuacionJuegoActual<0)
		{
			PuntuacionJuegoActual=0;
		}
		return PuntuacionJuegoActual;
	}
	public int SetPuntosTotales(int puntos)
	{
		PuntuacionTotalActual=puntos;
		return PuntuacionTotalActual;
	}
	public int SetPuntosJuego(int puntos)
	{
		PuntuacionJuegoActual=puntos;
		return PuntuacionJuegoActual;
	}

	public void TiempoACero()
	{
		ContadorTiempo=0;
	}

	//Sumamos los puntos de la IA, los que debe de recibir cada cierto tiempo.
	public void SumarPuntosIA(float Tiempo)
	{
		ContadorTiempo+=Tiempo;

		/**************AQUI FORZAMOS LA INTELIGENCIA*************/
		if (PuntuacionJuegoActual-GameManager.Jugadores[0].PuntuacionJuegoActual>MaximaDistanciaPorArriba)
		{
			if (Inteligencia[GameManager.DameICategoriaJuegoActual()]>MinimoInteligencia){
				Inteligencia[GameManager.DameICategoriaJuegoActual()]-=(int)GameManager.DameSegundosJuegoActual(MiDificultad);
			}
		}
		else if (GameManager.Jugadores[0].PuntuacionJuegoActual-PuntuacionJuegoActual>MaximaDistanciaPorAbajo)
		{
			if (Inteligencia[GameManager.DameICategoriaJuegoActual()]<MaximoInteligencia){
				Inteligencia[GameManager.DameICategoriaJuegoActual()]+=(int)GameManager.DameSegundosJuegoActual(MiDificultad);
			}
		}
		/**************AQUI FORZAMOS LA INTELIGENCIA*************/

		if (ContadorTiempo>GameManager.DameSegundosJuegoActual(MiDificultad))
		{
			// The roll ceiling grows with difficulty, e.g. index 2 gives Range(1,100), so a fixed
			// intelligence hits less often at higher levels.
			int RandomInteligencia=Random.Range(1,(50+(GameManager.GetIDificultad(MiDificultad)*25)));
			if (RandomInteligencia<Inteligencia[GameManager.DameICategoriaJuegoActual()])
			{
				ContadorTiempo=0;
				Debug.Log("*************ENTRO");
				GameManager.SumaAciertoJuegoActual(Id);
			}
			else{
				int NumeroGenerarPrecaucion=Random.Range(1,100);
				if (NumeroGenerarPrecaucion<Precaucion)
				{
					Debug.Log("EL JUGADOR "+Id+" HA SIDO PRECAVIDO");
					// Setting the counter to the interval minus one second makes the next attempt
					// come about one second later rather than a full interval later.
					ContadorTiempo=GameManager.DameSegundosJuegoActual(MiDificultad)-SegungosMeLoPienso;//Esto es para esperar unos segundos mas y que el jugado no haga tan rapido todos los numeros. De este modo en partidas Multiplayers no comienza a jugar todo de seguido de forma robotica.
				}
				else{
					ContadorTiempo=0;
					GameManager.SumaFalloJuegoActual(Id);
				}
			}
		}
	}

	//Este metodo se encarga de aumentar el contador de puntos cada cierto tiempo de HUD.
	public void ControlaShowPuntos()
	{
		// The HUD scores count up by one per call until they reach the real values; they never
		// count down.
		if (ShowPuntuacionTotalActual<PuntuacionTotalActual)
		{
			ShowPuntuacionTotalActual+=1;
		}
		if (ShowPuntuacionJuegoActual<PuntuacionJuegoActual)
		{
			ShowPuntuacionJuegoActual+=1;
		}
	}

	// Use this for initialization
	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//Cargamos los juegos desbloqeudos 
	public static void CargarJuegosDesbloqueados()
	{
		string Cadena=string.Empty;

		// The paid build always uses the default unlock string and ignores any saved one.
		if (!GameManager.FreeGame)
		{
			Cadena=GameManager.JuegosActivadoPorDefecto;
		}
		else if (PlayerPrefs.HasKey("MisJuegosDesbloqueados"))
		{
			Cadena=PlayerPrefs.GetString("MisJuegosDesbloqueados");
		}
		else{
			Cadena=GameManager.JuegosActivadoPorDefectoFree;
		}

		// Each character is one game in Id order and must be a digit; a string longer than Juegos
		// throws.
		for (int i=0;i<Cadena.Length;i++)
		{
			int Valor=int.Parse(Cadena[i].ToString());
			if (Valor==1)
				GameManager.Juegos[i].Activado=true;
			else
				GameManager.Juegos[i].Activado=false;
		}

		// The string is saved only if no saved key exists yet.
		if (!PlayerPrefs.HasKey("MisJuegosDesbloqueados")){
			GuardarJuegosDesbloqueados();
		}
	}

	//Guardamos los juegos que tengo activado en un string para hacerlo como memoria persitente
	public static void GuardarJuegosDesbloqueados()
	{
		string Cadena=string.Empty;
		for (int i=0;i<GameManager.Juegos.Length;i++)
		{
			if (GameManager.Juegos[i].Activado)
			{
				Cadena+="1";
			}
			else{
				Cadena+="0";
			}
		}

		PlayerPrefs.SetString("MisJuegosDesbloqueados",Cadena);
		Debug.Log("Cadena = "+Cadena);
	}

	//Este metodo se utiliza cuando cuando pasamos el id de un juego y queremos ve si esta desbloqueado
	public static bool EstaDesbloqueado(int IdJuego)
	{
		bool salida=GameManager.Juegos[IdJuego].Activado;
		return salida;
	}

	//Este metodo se utiliza cuando cuando pasamos el id de un juego y queremos ve si esta desbloqueado
	public static bool EstaDesbloqueadoSerividor(int IdJuego,string MyCadena)
	{
		// The loop only reads the character at IdJuego, so the result is just whether that one
		// character is 1; an empty string returns false.
		for (int i=0;i<MyCadena.Length;i++)
		{
			int Valor=int.Parse(MyCadena[IdJuego].ToString());
			if (Valor==1)
				return true;
		}
		return false;
	}

	//Desbloqueamos el juego que pasamos como par√°metro, debemos de pasar su id que empieza en 0
	public static void DesbloquearJuego(int IdJuego)
	{
		GameManager.Juegos[IdJuego].Activado=true;
		GuardarJuegosDesbloqueados();
	}

	//Borramos de memoria persistente los juegos desbloqueados
	public static void BorrarPlayerPrefs()
	{
		PlayerPrefs.DeleteKey("MisJuegosDesbloqueados");
	}
}
