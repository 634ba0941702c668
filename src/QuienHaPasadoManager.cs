using UnityEngine;

/// <summary>
/// Round cycle: "Mostrando" moves the plane, "Eliminando" removes the faces and builds the buttons,
/// "Seleccionar" waits for a click, and "Solucionando" shows the answer, then a new round starts.
/// </summary>
public class QuienHaPasadoManager : MonoBehaviour {

	static public int MaxBotones = 4;//Botones fijos por juego
	private int ContadorTiempo;
	public static string Estado;
	private GameObject Timer;

	public static float TiempoTotal;						//Duracion total del juego
	public static string Dificult; 						//Determina la dificultad del juego
	static public float MultiplicadorI = 3.5f;				//Separacion en la X entre personas
	public static int MaxPersonas; 							//Numero de personas segun la dificultad
	public static int PersonajeSeleccionado;				//Personaje actual para seleccionar
	public static string PersonajeSeleccionadoCadena;		//Cadena correspondiente ala seleccionada
	public static string EstadoJuego;						//Gestiona los estados: mostrando -> Eliminando -> Seleccionando -> Solucionando;
	public static float TiempoInterno;						//Tiempo variable para cada vuelta de avion
	public static float TiempoSolucionando;					//Tiempo que se muestra la solucion
	static public float Xoffset = 0.5f;						//Separacion en la X al instanciar
	static public float Yoffset = 0.0f;				        //Separacion en la Y para dejar hueco en los botones
	static public Personaje[] Personas = new Personaje[10];           //Array de 10 personajes maximo
	static public Personaje[] Boton = new Personaje[10];              //Array de 10 botones (el maximo es 4)
	static public string[] Cadenas = new string[10];				//Array para guardar las cadenas y evitar personajes repetidos
	static public GameObject[] BotonCollider = new GameObject[10];	//Array de 10 caras para colisionar
	static public GameObject BotonPersonajes;					//Modelo del elemento principal del juego
	static public GameObject FonfoBoton;						//Modelo de la barra que aguanta los botones
	static public GameObject BtnFondo;							//Contiene la barra que hemos instanciado
	public static Vector3 Escala;								//La escala de los personajes (coincide con la del boton)
	public static GameObject Avion;							//Avion que se desplaza para mostrar los personajes
	public static float VelocidadAvion = 8.0f;				//Velocidad de desplazamiento del avion
	public static Vector3 AvionInicio = new Vector3(GameManager.PosicionPrefabsJuegos.x + 9,0.6305599f, 6);
	public static Vector3 AvionAnadeCaras = new Vector3(GameManager.PosicionPrefabsJuegos.x,0,0);
	public static float AceleraAvion;							//Punto en el que el avion acelera, debe cambiar en cada nivel
	public static bool VarAceleraAvion;							//Variable para controlar que no nos quedamos bucleados acelerando
	public static bool SubeDeNivel;							//Sube de nivel si ha acertado
	public static int MyID = 27; 								//Juego del Globo aerostato (Para los informes del profesor)

	void Start () 
	{
		BotonPersonajes = Resources.Load ("Prefabs/Memoria/QuienHaPasado/BotonQuienHaPasado") as GameObject;
		FonfoBoton = Resources.Load ("Prefabs/Memoria/QuienHaPasado/FondoBotonAvion") as GameObject;
		Avion = GameObject.Find ("Avion");
		Timer = GameObject.Find("Tiempo");

		GameManager.CuentaAtras ();
	}
	
	void Update () 
	{
		if (Estado == "Jugando") {
			GameManager.UpdateExterno();
			ContadorTiempo = GameManager.ContadorTiempo();
			Timer.GetComponent<TextMesh>().text = "" + ContadorTiempo;

			if(EstadoJuego == "Mostrando"){
				// Counts down the time the faces stay on screen. It starts at the plane speed (8)
				// and is cut when the plane speeds up.
				TiempoInterno -= 1f * Time.deltaTime;		//Le restamos todo el tiempo que queremos, ahora mismo 1 seg
				Avion.transform.Translate (Vector3.left * VelocidadAvion * Time.deltaTime);		//Movemos el avion

				// VarAceleraAvion makes the speed-up happen only once per round; without it the
				// speed would multiply by 4.5 every frame past the point.
				if (Avion.transform.position.x <= AceleraAvion && VarAceleraAvion == false){
					VelocidadAvion *= 4.5f;		//Originalmente estaba a 3, pero las caras estan a 3.6 unidades de distancia en lugar de 2
					VarAceleraAvion = true;
					// Remaining time shrinks by the same factor as the speed grows, e.g. 8 units/s
					// becomes 36 and 4 s left becomes about 0.89 s.
					TiempoInterno /= 4.5f;
				}

				if (TiempoInterno <= 0.0f){		//Si llegamos a 0, eliminamos los personajes
					EstadoJuego = "Eliminando";
				}
			}

			if(EstadoJuego == "Eliminando"){
				EliminarPersonajes();		//Eliminamos todos los personajes
			}

			if(EstadoJuego == "Solucionando"){
				TiempoSolucionando -= 1f * Time.deltaTime;

				// Scoring runs after the new round is set up. It uses the SubeDeNivel value stored
				// when the button was clicked.
				if (TiempoSolucionando <= 0.0f){
					EliminarBotones();
					IniciaJuego();

					ChequeaSubeNivel();
				}
			}

			// Checked after the round logic, so a round can finish in the same frame the clock
			// hits zero.
			if (ContadorTiempo <= 0) {
				GameOver ();
				EstadoJuego = "Finalizado";
			}
		}
	}

	public static void IniciaJuego()
	{
		// Old faces must be destroyed before InicializaPersonajesBotones replaces the entries, or
		// their objects could no longer be reached.
		EliminarPersonajesInicio (); 

		float PosicionX = GameManager.PosicionPrefabsJuegos.x + Xoffset;
		float PosicionY = Yoffset;
		float PosicionZ = 2.7f;
		PosicionY = -1.5f;

		if (Dificult == "Facil")
		{
			MaxPersonas = 3;
			AceleraAvion = GameManager.PosicionPrefabsJuegos.x - 16.5f;
		}
		else if (Dificult == "Normal")
		{ 
			MaxPersonas = 6;
			AceleraAvion = GameManager.PosicionPrefabsJuegos.x - 27.0f;
		}

		// Any other difficulty leaves MaxPersonas and AceleraAvion as they were.
		if (Dificult == "Dificil"){
			MaxPersonas = 9; 
			AceleraAvion = GameManager.PosicionPrefabsJuegos.x - 38.0f;
		}

		VelocidadAvion = 8.0f;
		VarAceleraAvion = false;
		
		// Integer Random.Range excludes the top value, so the index is 0..MaxPersonas-1 and always
		// points at a face created below.
		PersonajeSeleccionado = Random.Range (0, MaxPersonas);
		
		InicializaPersonajesBotones();
		
		// Faces are placed relative to this spot and parented to the plane. The plane is then
		// moved to AvionInicio, and the faces move with it.
		Avion.transform.position = AvionAnadeCaras;
		
		for(int i=0; i< MaxPersonas; i++)
		{		
			Personas [i] = PersonajesManager.CreateRandomPersonaje();	
			// Draws again until the face's string is not already in Cadenas, so repeated faces are
			// avoided.
			while (Utiles.inarrayString(Personas[i].CadenaTexto,Cadenas) == true)
			{
				Personas [i] = PersonajesManager.CreateRandomPersonaje();		
			}
			
			// Faces sit 3.5 units apart, e.g. face 2 is at PosicionX + 7.
			Personas [i].InstanciarCara(new Vector3 (PosicionX + i*MultiplicadorI, PosicionY, -1.0f));
			Personas [i].Objeto.transform.parent = Avion.transform;

			Cadenas[i] = Personas [i].CadenaTexto;
		}

		PersonajeSeleccionadoCadena = Personas [PersonajeSeleccionado].CadenaTexto;
		TiempoInterno = VelocidadAvion;		//El tiempo es igual a los metros que recorre el avion
		EstadoJuego = "Mostrando";
		Avion.transform.position = AvionInicio;
	}

	public static void EliminarPersonajes(){

		for (int i = 0; i < MaxPersonas; i++)
		{
			// Faces marked "Vacia" have no object to destroy.
			if (Personas[i].CadenaTexto != "Vacia") {
				Destroy(Personas[i].Objeto);
			}
		}

		// Buttons are built in the same frame the faces go, so the selection can start at once.
		CrearBotones();

		EstadoJuego = "Seleccionar";
	}

	//Separado para que no de problemas al inicio
	public static void EliminarPersonajesInicio()
	{
		for (int i = 0; i < MaxPersonas; i++) {
			if ((Personas[i].Objeto) != null) {
				Destroy (Personas [i].Objeto);
			}
		}
	}

	public static void EliminarBotones(){
		for (int i = 0; i < MaxBotones; i++) 
		{
			if(Boton[i].CadenaTexto != "Vacia")
			{
				Destroy(Boton[i].Objeto);
				Destroy(BotonCollider[i]);
			}
		}
		
		Destroy(BtnFondo);
	}
	
	public static void InicializaPersonajesBotones() 
	{
		for(int j = 0; j < Personas.Length; j++)
		{
			Personas[j] = new Personaje();
		}
		
		for(int j = 0; j < Boton.Length; j++)
		{
			Boton[j] = new Personaje();
		}
	}

	public static void MostrarSolucion(){
		for (int i = 0; i < MaxBotones; i++) {
			if(Boton[i].CadenaTexto != PersonajeSeleccionadoCadena && Boton[i].CadenaTexto != "Vacia"){
				Destroy(Boton[i].Objeto);
				Destroy(BotonCollider[i]);
				// Marked "Vacia" so EliminarBotones skips the objects already destroyed here.
				Boton[i].CadenaTexto = "Vacia";
			}
		}
		TiempoSolucionando = 1.0f;
		EstadoJuego = "Solucionando";
	}

	public static void CrearBotones(){
		float PosicionX = 0.0f;
		float PosicionY = 0.0f;
		float PosicionSolucion = 0.0f;
		// The integer result 0..3 is stored as a float and compared with i to pick the slot of the
		// correct face.
		PosicionSolucion = Random.Range (0, MaxBotones);

		BtnFondo = Instantiate (FonfoBoton, new Vector3 (GameManager.PosicionPrefabsJuegos.x-2.5759f, -0.6974f, 7.2f), Quaternion.Euler (90.0f, 180.0f, 0.0f)) as GameObject;
		BtnFondo.transform.parent = GameObject.Find("PrefabJuegoActual").transform;

		for (int i = 0; i < MaxBotones; i++) 
		{
			if(i == PosicionSolucion)
			{
				Boton[i] = new Personaje();
				Boton[i].CrearPersonaje(PersonajeSeleccionadoCadena);
			}
			else
			{
				Boton[i] = PersonajesManager.CreateRandomPersonaje();	
				// Decoys may not match any string in Cadenas, so a decoy is never a face shown
				// this round.
				while (Utiles.inarrayString(Boton[i].CadenaTexto,Cadenas) == true)
				{
					Boton[i] = PersonajesManager.CreateRandomPersonaje();		
				}
			}
			
			// The four slots form a 2x2 grid: two columns and two rows.
			if (i == 0){
				PosicionX = -4.6996f;
				PosicionY = -4.7685f;
			}else if (i == 1){
				PosicionX = -0.6675f;
				PosicionY = -4.7685f;
			}else if (i == 2){
				PosicionX = -4.6996f;
				PosicionY = -1.2341f;
			}else if (i == 3){
				PosicionX = -0.6675f;
				PosicionY = -1.2341f;
			}
			
			BotonCollider[i] = Instantiate(BotonPersonajes, new Vector3(GameManager.PosicionPrefabsJuegos.x + PosicionX, PosicionY , 7.0f), Quaternion.Euler(0.0f, 0.0f, 0.0f)) as GameObject;
			// The object name is the slot index as text, so a clicked collider can be traced back
			// to its Boton entry.
			BotonCollider[i].transform.name = i.ToString();
			
			Boton[i].InstanciarCara(new Vector3(GameManager.PosicionPrefabsJuegos.x + PosicionX, PosicionY , 7.0f));
			Boton[i].Objeto.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
		}
	}

	public static void Juego(int Seleccion){
		// Answers count only in "Seleccionar"; MostrarSolucion leaves that state, so later clicks
		// are ignored.
		if (EstadoJuego == "Seleccionar") {
			if (Boton [Seleccion].CadenaTexto == PersonajeSeleccionadoCadena) {
				Acierto();
				SubeDeNivel = true;
			} else {
				Fallo();
				SubeDeNivel = false;
			}
			MostrarSolucion();
		}
	}

	public static void ChequeaSubeNivel(){
		if (SubeDeNivel == true) {
			EliminarBotones();
			GameManager.SumaAcierto(0, MyID);
		} else {
			EliminarBotones();
			GameManager.SumaFallo(0,MyID);
		}
	}

	public static void StartJuego (string Dificultad) 
	{
		Estado = "Jugando";
		Dificult = Dificultad;

		IniciaJuego ();
	}

	public static void Acierto()
	{
		Debug.Log("HAS HACERTADO");
		GameManager.AlertaAcierto();
	}

	public static void Fallo()
	{
		Debug.Log("HAS FALLADO");
		GameManager.AlertaFallo();
	}

	public static void GameOver()
	{
		Estado = "FinJuego";
		GameManager.GameOver ();
	}
}
