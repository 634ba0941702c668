/*
 * Runs a "which character did you see" memory game. IniciaJuego shows 3, 6 or 9 random faces for
 * three seconds, and Update then removes them and calls CrearBotones to lay out four answer
 * buttons. One button shows a face chosen from those just shown; the others show faces missing
 * from Cadenas. Juego receives the clicked button index, which BotonPersonajes parses from the
 * button's name. Juego then triggers MostrarSolucion, and a second later Update deals the next
 * round and records the result. All state is static, and Update acts only after StartJuego sets
 * Estado to "Jugando".
 */
using System;
using UnityEngine;

public class PersonajeVistoManager : MonoBehaviour {

	private int ContadorTiempo;
	/// <summary>
	/// Four buttons, which match the four fixed positions in CrearBotones.
	/// </summary>
	public static int MaxBotones = 4;
	public static string Estado;
	private GameObject Timer;
	public static float TiempoTotal;
	public static string Dificult;
	public static int MaxPersonas;
	public static float MultiplicadorI = 3, Xoffset = -5.6f, Yoffset=0;
	public static int PersonajeSeleccionado;
	public static string PersonajeSeleccionadoCadena; 
	public static Personaje[] Personas = new Personaje[10];
	public static Personaje[] Boton = new Personaje[10];
	/// <summary>
	/// Holds the CadenaTexto of shown faces. It keeps shown faces distinct and keeps them out of
	/// the decoy buttons.
	/// </summary>
	public static string[] Cadenas = new string[10];
	public static GameObject BotonPersonajes, FonfoBoton, BtnFondo;
	public static string EstadoJuego;
	public static float TiempoInterno;   
	public static float TiempoSolucionando;
	public static GameObject[] BotonCollider = new GameObject[10];
	public static Vector3 Escala;
	public static bool SubeDeNivel = false;
	public static int MyID = 14;

	// Use this for initialization
	void Start () {
		BotonPersonajes = (GameObject)Resources.Load("Prefabs/Memoria/PersonajeVisto/BotonPersonajes");
		FonfoBoton = (GameObject)Resources.Load("Prefabs/Memoria/PersonajeVisto/FondoBoton");
		Timer = GameObject.Find("Tiempo");
		GameManager.CuentaAtras();
	}
	// Update is called once per frame
	void Update () {
		if (Estado == "Jugando"){
			GameManager.UpdateExterno();
			ContadorTiempo = GameManager.ContadorTiempo();
			Timer.GetComponent<TextMesh>().text = "" + ContadorTiempo;
			// Mostrando changes to Eliminando, which is handled in the same frame and moves
			// straight on to Seleccionar.
			if (EstadoJuego == "Mostrando"){ 
				TiempoInterno -= 1*Time.deltaTime;
				if (TiempoInterno <=0){
					EstadoJuego = "Eliminando";
				}
			}
			if (EstadoJuego == "Eliminando"){ 
				EliminarPersonajes();
			}
			if (EstadoJuego == "Solucionando"){ 
				TiempoSolucionando -= 1*Time.deltaTime;
				// ChequeaSubeNivel runs after the new round is dealt, and it records the answer
				// stored in SubeDeNivel.
				if (TiempoSolucionando <= 0){
					EliminarBotones();
					IniciaJuego();
					ChequeaSubeNivel();
				}
			}
			if (ContadorTiempo <= 0 ){
				GameOver();
				// GameOver sets Estado to "FinJuego", so Update stops doing anything from the next
				// frame.
				EstadoJuego = "Finalizado";
			}
		}
	}
	public static void IniciaJuego(){
		// This still uses the previous MaxPersonas. On the first round that value is 0, so no
		// unallocated Personas entry is touched.
		EliminarPersonajesInicio();
		float OffsetX = GameManager.PosicionPrefabsJuegos.x + Xoffset;
		float OffsetY = Yoffset;
		float MultiplicadorYoffset = 2.7f;
		if (Dificult == "Facil"){
			MaxPersonas = 3;
			OffsetY=-2;
		}else if (Dificult == "Normal"){
			MaxPersonas = 6;
			OffsetY=-4f;
			MultiplicadorYoffset=3.7f;
		}if (Dificult == "Dificil"){
			MaxPersonas = 9;
			OffsetY=-5.4f;
			MultiplicadorYoffset=2.7f;
		}
		PersonajeSeleccionado = UnityEngine.Random.Range(0,MaxPersonas); 
		InicializaPersonajesBotones();
		// Lays the faces out three per row at x = OffsetX + d·3. At d = 3, OffsetX drops by 9, so
		// x returns to the base. At d = 6, it drops by 18 and rises by 9, which gives base again
		// for a 3×3 grid.
		for (int d=0; d<MaxPersonas; ++d){
			if (d==3){
				OffsetX -= d*MultiplicadorI;
				OffsetY += MultiplicadorYoffset;
			}
			if (d==6){
				OffsetX -= d*MultiplicadorI;
				OffsetX += 9;
				OffsetY += MultiplicadorYoffset;
			}
			Personas[d] = PersonajesManager.CreateRandomPersonaje();
			// Redraws until the face's CadenaTexto is not already in Cadenas.
			while (Utiles.inarrayString(Personas[d].CadenaTexto,Cadenas)){
				Personas[d] = PersonajesManager.CreateRandomPersonaje();
			}
			Personas[d].InstanciarCara(new Vector3(OffsetX+d*MultiplicadorI,OffsetY,7)); 
			Personas[d].Objeto.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
			Cadenas[d] = Personas[d].CadenaTexto;
		} 
		PersonajeSeleccionadoCadena= Personas[PersonajeSeleccionado].CadenaTexto;
		TiempoInterno = 3;
		EstadoJuego = "Mostrando";
	}
	public static void EliminarPersonajes(){
		for (int d=0; d<MaxPersonas; ++d){
			if (Personas[d].CadenaTexto!= "Vacia"){
				Destroy(Personas[d].Objeto);
			}
		}
		CrearBotones();
		EstadoJuego = "Seleccionar";
	}
	public static void EliminarPersonajesInicio(){
		for (int d=0; d<MaxPersonas; ++d){
			if (Personas[d].Objeto!=null){
				Destroy(Personas[d].Objeto);
			}
		}
	}
	public static void EliminarBotones(){
		for (int d=0; d<MaxBotones; ++d){
			// "Vacia" marks buttons that MostrarSolucion has already removed, so they are not
			// destroyed twice.
			if (Boton[d].CadenaTexto!= ("Vacia")){
				Destroy(Boton[d].Objeto);
				Destroy(BotonCollider[d]);
			}
		}
		Destroy(BtnFondo);
	}
	public static void InicializaPersonajesBotones(){
		for (int d=0; d<Personas.Length; ++d){
			// Fresh objects in all 10 slots keep the CadenaTexto and Objeto checks in the removal
			// methods valid.
			Personas[d]= new Personaje();
		}
		for (int d=0; d<Boton.Length; ++d){
			Boton[d]= new Personaje();
		}
	}
	public static void MostrarSolucion(){
		for (int d=0; d<MaxBotones; ++d){
			// Leaves only the correct face on screen for one second, then hands over to
			// Solucionando.
			if (Boton[d].CadenaTexto != PersonajeSeleccionadoCadena && Boton[d].CadenaTexto!= ("Vacia")){
				Destroy(Boton[d].Objeto);
				Destroy(BotonCollider[d]);
				Boton[d].CadenaTexto = ("Vacia");
			}
		}
		TiempoSolucionando = 1;
		EstadoJuego = "Solucionando";
	}
	public static void CrearBotones(){
		float OffsetX = 0, OffsetY = 0;
		// The correct face goes in one random slot of the 2×2 layout.
		int PosicionCorrecta = UnityEngine.Random.Range(0,MaxBotones);
		BtnFondo = (GameObject)Instantiate(FonfoBoton, new Vector3(GameManager.PosicionPrefabsJuegos.x-2.5759f,-0.6974f,7.2f), Quaternion.Euler(90, 180, 0));
		BtnFondo.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
		for (int d=0; d<MaxBotones; ++d){
			if (d == PosicionCorrecta){
				Boton[d] = new Personaje();
				Boton[d].CrearPersonaje(PersonajeSeleccionadoCadena);
			}else{
				Boton[d] = PersonajesManager.CreateRandomPersonaje();
				while (Utiles.inarrayString(Boton[d].CadenaTexto,Cadenas)){
					Boton[d] = PersonajesManager.CreateRandomPersonaje();
				}
			}
			if ( d==0){
				OffsetX = -4.6996f;
				OffsetY = -4.7685f;
			}else if ( d==1){
				OffsetX = -0.6675f;
				OffsetY = -4.7685f;
			}else if ( d==2){
				OffsetX = -4.6996f;
				OffsetY = -1.2341f;
			}else if ( d==3){
				OffsetX = -0.6675f;
				OffsetY = -1.2341f;
			}
			BotonCollider[d] = (GameObject)Instantiate(BotonPersonajes, new Vector3(GameManager.PosicionPrefabsJuegos.x + OffsetX,OffsetY,7), Quaternion.Euler(0, 0, 0));
			// The index name is what BotonPersonajes.OnMouseDown parses back into Juego.
			BotonCollider[d].transform.name = d.ToString();
			Boton[d].InstanciarCara(new Vector3(GameManager.PosicionPrefabsJuegos.x + OffsetX,OffsetY,7));
			Boton[d].Objeto.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
		}
	}

	public static void Juego (int Seleccion) {
		// After the first answer, MostrarSolucion changes the state, so later clicks are ignored
		// until the next round.
		if (EstadoJuego == "Seleccionar"){
			if (Boton[Seleccion].CadenaTexto==PersonajeSeleccionadoCadena){
				Acierto();
				SubeDeNivel = true;
			}else{
				Fallo();
				SubeDeNivel = false;
			}
			MostrarSolucion();
		}
	}
	public static void ChequeaSubeNivel(){
		if (SubeDeNivel){
			EliminarBotones();
			GameManager.SumaAcierto(0,MyID);
		}else{
			EliminarBotones();
			GameManager.SumaFallo(0,MyID);
		}
	}
	public static void StartJuego(string Dificultad){
		Estado = "Jugando";
		Dificult = Dificultad; 
		IniciaJuego();
	}
	public static void Acierto(){
		Debug.Log("HAS HACERTADO");
		GameManager.AlertaAcierto();
	}
	public static void Fallo(){
		Debug.Log("HAS FALLADO");
		GameManager.AlertaFallo();
	}
	public static void GameOver(){
		Estado = "FinJuego";
		GameManager.GameOver();
	}
}
