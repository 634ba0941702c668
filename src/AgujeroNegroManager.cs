/*
 * Runs a memory round in which one of several falling spheres vanishes and the player picks it
 * from buttons. IniciaJuego spawns spheres with distinct textures and chooses DeleteObject. Update
 * removes that sphere at height 0, DestruyeObjeto counts the rest out at -6, and
 * ContarObjetosDestruidos then shows one button per sphere in shuffled places. All state is static
 * and shared with those scripts, and each pick is scored through GameManager and starts the next
 * round.
 */
using UnityEngine;

public class AgujeroNegroManager : MonoBehaviour {

	public static GameObject[] ArrayObjetos = new GameObject[9];
	public static GameObject[] ArrayBotones = new GameObject[9];
	public static Vector3[] ArrayPosBotones = new Vector3[9];
	public static int[] ArrayTexturas = new int[9];

	private int ContadorTiempo;
	public static string Estado;
	private GameObject Timer;
	public static float TiempoTotal;
	public static string Dificult;
	public static int DeleteObject;

	public static string EstadoJuego;

	public static GameObject Objetos;
	public static GameObject BotonSelect;
	public static int Destruidos;

	public static int Dificultad = 3;


	public static int MyID = 10;

	public static float Xoff;
	public static float XoffMulti;

	void Start () {
		Objetos = (GameObject)Resources.Load ("Prefabs/Memoria/AgujeroNegro/Objetos");
		BotonSelect = (GameObject)Resources.Load ("Prefabs/Memoria/AgujeroNegro/BotonSelect");

		Timer = GameObject.Find("Tiempo");
		GameManager.CuentaAtras();
	}
	

	void Update () {

		if (Estado == "Jugando") {
			ContadorTiempo = GameManager.ContadorTiempo();
			Timer.GetComponent<TextMesh>().text = ""+ContadorTiempo;

			if(EstadoJuego == "Moviendo"){
				// The chosen sphere is destroyed and nulled at y <= 0, and switching to
				// MoviendoEliminado lets DestruyeObjeto start counting the others.
				if(ArrayObjetos[DeleteObject].transform.position.y <= 0){
					Destroy(ArrayObjetos[DeleteObject]);
					ArrayObjetos[DeleteObject] = null;
					EstadoJuego = "MoviendoEliminado";
				}
			}

			// CUANDO SE ACABA EL TIEMPO
			if (ContadorTiempo <= 0) {
				// GameOver sets Estado to FinJuego, which the next line replaces with GameOver;
				// either way the Jugando branch stops from the next frame.
				GameOver();
				Estado = "GameOver";
				EstadoJuego = "GameOver";
			}
			GameManager.UpdateExterno();
		}

	}

	public static void IniciaJuego(){
		ReiniciaArrays();

		// Any other Dificult leaves the previous sphere count and button spacing in place.
		if (Dificult == "Facil") {
			Dificultad = 3;
			XoffMulti = 2.3f;
			Xoff = -5;
		}else if(Dificult == "Normal"){
			XoffMulti = 1.7f;
			Xoff = -6;
			Dificultad = 5;
		}else if(Dificult == "Dificil"){
			XoffMulti = 1.1f;
			Xoff = -6.3f;
			Dificultad = 8;
		}

		// RELLENAMOS EL ARRAY DE TEXTURAS ALEATORIO
		for (int a = 0; a < ArrayTexturas.Length; a++) {
			// Integer Random.Range excludes the maximum, so values are 1 to 9. Rerolling while
			// Utiles.inarray reports the value present gives the nine slots nine different
			// textures.
			int Objeto = Random.Range(1,10);

			while(Utiles.inarray(Objeto, ArrayTexturas, false))
				Objeto = Random.Range(1,10);
			
			ArrayTexturas[a] = Objeto;
		}

		// CREA LAS ESFERAS
		for (int a = 0; a < Dificultad; a++) {

			// There are three spheres per row, each row one unit higher. Indices 0-2 get x offsets
			// -5,-3,-1, indices 3-5 get -4,-2,0, and indices 6-7 get -3,-1.
			if(a < 3)
				ArrayObjetos[a] = (GameObject)Instantiate(Objetos, new Vector3(GameManager.PosicionPrefabsJuegos.x - 5 + (a * 2), 5, 7), Quaternion.Euler(0, 90, 0));
			else if(a < 6)
				ArrayObjetos[a] = (GameObject)Instantiate(Objetos, new Vector3(GameManager.PosicionPrefabsJuegos.x - 10 + (a * 2), 6, 7), Quaternion.Euler(0, 90, 0));
			else
				ArrayObjetos[a] = (GameObject)Instantiate(Objetos, new Vector3(GameManager.PosicionPrefabsJuegos.x - 15 + (a * 2), 7, 7), Quaternion.Euler(0, 90, 0));


			ArrayObjetos[a].renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Memoria/Simon/" + ArrayTexturas[a]);
			ArrayObjetos [a].transform.name = "OBJ"+a;
			ArrayObjetos[a].transform.parent = GameObject.Find("PrefabJuegoActual").transform;
		}

		// This is the index, 0 to Dificultad-1, of the sphere that vanishes; Seleccionar compares
		// the picked button name against it.
		DeleteObject = Random.Range(0, Dificultad);

		EstadoJuego = "Moviendo";
	}

	public static void Seleccionar(int Seleccionado){

		if (EstadoJuego == "Selecciona") {
			if(Seleccionado == DeleteObject)
				Acierto();
			else
				Fallo();

			// A new round starts right after scoring, and ReiniciaArrays there destroys the
			// current buttons.
			IniciaJuego();
		}
	}

	public static void ContarObjetosDestruidos(){
		Destruidos++;
		
		if (Destruidos == Dificultad-1) {
			EstadoJuego = "Selecciona";
			MostrarBotones();
			Destruidos = 0;
		}
	}

	public static void MostrarBotones(){
		for (int a = 0; a < Dificultad; a++) {
			// For Facil, Xoff -5 and XoffMulti 2.3 give x offsets -5, -2.7 and -0.4. Button a
			// reuses sphere a's texture and is named a.
			ArrayBotones[a] = (GameObject)Instantiate(BotonSelect, new Vector3(GameManager.PosicionPrefabsJuegos.x + Xoff + (a * XoffMulti), -0.3f, 5), Quaternion.Euler(90, 180, 0));
			ArrayBotones[a].renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Memoria/Simon/" + ArrayTexturas[a]);
			ArrayBotones [a].transform.name = ""+a;
			ArrayBotones [a].transform.parent = GameObject.Find("PrefabJuegoActual").transform;
			

			ArrayPosBotones[a] = ArrayBotones[a].transform.position;
		}

		// Only positions are shuffled. Names keep their index, so a button's texture and name
		// still match sphere a while its place no longer follows the sphere order.
		Utiles.ShuffleVector3(ArrayPosBotones, Dificultad, false);

		for (int a = 0; a < Dificultad; a++) {
			ArrayBotones[a].transform.position = ArrayPosBotones[a];
		}
	}

	public static void ReiniciaArrays(){
		for (int a = 0; a < ArrayObjetos.Length; a++) {
			if(ArrayObjetos[a] != null)
				Destroy(ArrayObjetos[a]);
			
			ArrayObjetos[a] = null;
		}

		for (int a = 0; a < ArrayBotones.Length; a++) {
			if(ArrayBotones[a] != null)
				Destroy(ArrayBotones[a]);
			
			ArrayBotones[a] = null;
		}

		Utiles.IniciarArray(ArrayTexturas);
	}

	
	public static void StartJuego(string Dificultad){
		Estado = "Jugando";
		Dificult = Dificultad;
		EstadoJuego = "Iniciando";

		IniciaJuego();
	}
	
	public static void Acierto(){
		Debug.Log ("HAS HACERTADO");
		
		GameManager.AlertaAcierto();
		GameManager.SumaAcierto(0, MyID);
	}
	
	public static void Fallo(){
		Debug.Log ("HAS FALLADO");
		
		GameManager.AlertaFallo();
		GameManager.SumaFallo(0, MyID);
	}
	
	public static void GameOver(){
		Estado = "FinJuego";
		GameManager.GameOver();
	}
}
