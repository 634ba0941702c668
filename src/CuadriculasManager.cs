/*
 * Runs a grid memory game. Each round places a random number of textured objects on random cells,
 * shows them for one second, then parks them aside so the player must click the cells that held
 * them. A found object returns to its place with a sound. Clicking an empty cell ends the round as
 * a failure, and finding all objects ends it as a success. Update drives the EstadoJuego phases,
 * and half a second after either outcome BorraeInicia starts the next round.
 */
using UnityEngine;

public class CuadriculasManager : MonoBehaviour {

	/// <summary>
	/// Grid cells are stored by the same 1-based number and kept across rounds, since cells are
	/// only recreated when the difficulty changes.
	/// </summary>
	private static GameObject[] ObjetoClone = new GameObject[50];
	private static GameObject ObjetoClon;

	/// <summary>
	/// Indexed by cell number, 1 to Tamano*Tamano (at most 25). Each entry is 0 for empty, the
	/// cell's own number for a hidden object, or 100 for one already found.
	/// </summary>
	public static int[] ArrayObjeto = new int[26];

	public static int BotonNumero;
	public int BotonClick;
	public static bool Borrar = false;

	public static float TiempoVisualizar;
	public static float TiempoTotal;
	public static string Dificult;
	public static int Tamano;
	private int ContadorTiempo;
	public static string Estado;
	public static string EstadoJuego;
	private GameObject Timer;
	public static float Scala;

	public static int RndObjetos;
	public static int ObjPos;


	public static int MinFacil = 2;
	public static int MaxFacil = 5;
	
	public static int MinNormal = 4;
	public static int MaxNormal = 8;

	public static int MinDificil = 6;
	public static int MaxDificil = 10;

	public static float ScalaFacil = 0.25f;
	public static float ScalaNormal = 0.18f;
	public static float ScalaDificil = 0.14f;

	public static int TamanoFacil = 3;
	public static int TamanoNormal = 4;
	public static int TamanoDificil = 5;

	public static GameObject[] ArrayGame = new GameObject[26];
	public static Vector3[] ArrayGamePos = new Vector3[26];

	public static GameObject Cuadricula;
	public static GameObject ObjetoVisual;
	public static string Dificultad;
	public static string OldDificultad;
	public static float TiempoAcierto;

	public static int MyID = 4;
		
	void Start () {
		Cuadricula = (GameObject)Resources.Load ("Prefabs/Memoria/Cuadriculas/Cuadricula");
		ObjetoVisual = (GameObject)Resources.Load ("Prefabs/Memoria/Cuadriculas/Objeto");

		OldDificultad = "";
		// Inicio differs from Facil, Normal and Dificil, so the first IniciaJuego after Start
		// builds the grid.
		Dificultad = "Inicio";

		Timer = GameObject.Find("Tiempo");
		GameManager.CuentaAtras();
	}
	

	void Update () {

		if(Estado == "Jugando"){
			ContadorTiempo = GameManager.ContadorTiempo();
			Timer.GetComponent<TextMesh>().text = ""+ContadorTiempo;

			// CUANDO SE ACABA EL TIEMPO
			if (ContadorTiempo <= 0) {
				// EstadoJuego also becomes GameOver, so none of the phase branches below run.
				GameOver();
				Estado = "GameOver";
				EstadoJuego = Estado;
			}


			// Objects stay visible for TiempoVisualizar seconds, and Borrar makes the hiding step
			// run only once per round.
			if(EstadoJuego == "Ensenando"){

				if(TiempoVisualizar <= 0){

					if(!Borrar){
						HideObjetos();
						Borrar = true;
						EstadoJuego = "Selecciona";
					}

				}else{
					TiempoVisualizar -= (1 * Time.deltaTime);
					BotonClick = 0;
				}
	
			}else if(EstadoJuego == "FinalizandoAcierto"){

				// Both outcomes wait TiempoAcierto, 0.5 seconds, before BorraeInicia clears the
				// objects and starts a new round.
				TiempoAcierto -= (1 * Time.deltaTime);
				if (TiempoAcierto <= 0)
					BorraeInicia();
			}else if(EstadoJuego == "FinalizandoFallo"){

				TiempoAcierto -= (1 * Time.deltaTime);
				if (TiempoAcierto <= 0)
					BorraeInicia();
			}

			GameManager.UpdateExterno();
		}
	}


	public static void IniciaJuego(){

		// Reloaded here so the prefab fields are set even if this static method runs before Start.
		Cuadricula = (GameObject)Resources.Load ("Prefabs/Memoria/Cuadriculas/Cuadricula");
		ObjetoVisual = (GameObject)Resources.Load ("Prefabs/Memoria/Cuadriculas/Objeto");

		Debug.Log ("****************************************** Iniciar Juego");

		Debug.Log ("****************************************** EstadoJuego" + EstadoJuego);

		OldDificultad = Dificultad;
		Dificultad = Dificult;

		// Old cells and objects are destroyed only when the difficulty changes; otherwise the
		// existing grid and Tamano are reused.
		if (Dificultad != OldDificultad) {
			EliminaCuadricula();
		}

		ReiniciaArray();

		Borrar = false;

		// Leftover objects from the previous round are moved aside and destroyed before new ones
		// are placed.
		HideObjetos();
		BorrarObjetos();
		
		int i;
		int j;

		float Xoffset = -5;
		float Yoffset = 1.7f ;

		int Castigo = 10;

		if (Dificultad != OldDificultad) {
			if (Dificultad == "Facil")
						Tamano = TamanoFacil;
			else if (Dificultad == "Normal")
						Tamano = TamanoNormal;

			if (Dificultad == "Dificil")
						Tamano = TamanoDificil;

			Debug.Log ("****************************************** Dificult = " + Dificult);
		}


		if (Tamano == TamanoFacil) {
			Scala = ScalaFacil;
			// Integer Random.Range excludes the maximum, so Facil places 2 to 4 objects, Normal 4
			// to 7, and Dificil 6 to 9.
			RndObjetos = Random.Range (MinFacil, MaxFacil);
		} else if (Tamano == TamanoNormal) {
			Scala = ScalaNormal;
			RndObjetos = Random.Range (MinNormal, MaxNormal);
		} else if (Tamano == TamanoDificil) {
			Scala = ScalaDificil;
			RndObjetos = Random.Range (MinDificil, MaxDificil);
		}

		BotonNumero = 0;
		
		int GC = 0; // Usamos una variable diferente porque si usamos j no nos saldría bien, por que j se usa para crear ObjetoClone y tambien Botones
		
		for (i = 0; i < Tamano; i++) {	
			
			for (j = 0; j < Tamano; j++) {
				
				BotonNumero ++;
				GC++;

				if (Dificultad != OldDificultad) {
					// The cell step is Scala*10, and numbering runs down each column. For Facil
					// the step is 2.5, giving x -5, -2.5, 0 and y 1.7, -0.8, -3.3, with cell
					// number i*3 + j + 1.
					ObjetoClone[GC] = (GameObject)Instantiate (Cuadricula, new Vector3 (GameManager.PosicionPrefabsJuegos.x + Xoffset + (i * (Scala * Castigo)), Yoffset - (j * (Scala * Castigo)), 8), Quaternion.Euler (90, 180, 0));
					ObjetoClone [GC].transform.localScale = new Vector3 (Scala, 1, Scala);
					ObjetoClone [GC].transform.name = "" + BotonNumero;
					ObjetoClone [GC].transform.parent = GameObject.Find ("Botones").transform;

				}
			}
		}
		
		for (i = 0; i < RndObjetos; i++) {
			
			// Picks a cell from 1 to Tamano*Tamano, rerolling while Utiles.inarray reports it
			// already used this round.
			ObjPos = Random.Range(1, Tamano * Tamano + 1);
			
			while(Utiles.inarray(ObjPos, ArrayObjeto, false))
				ObjPos = Random.Range(1, Tamano * Tamano + 1);

			Debug.Log("ObjPos ====================  " + ObjPos);
			
			ObjetoClon = (GameObject)Instantiate (ObjetoVisual, ObjetoClone[ObjPos].transform.position, Quaternion.Euler (90, 180, 0));

			Debug.Log("tEXTURA nuM = " + (1 + i));
			// Object i uses texture 1+i and is named i. Juego plays sound name+1, so the texture
			// and sound numbers match.
			ObjetoClon.renderer.material.mainTexture = (Texture2D)Resources.Load ("Texturas/Memoria/Simon/"+(1 + i));

			ObjetoClon.transform.localScale = new Vector3(Scala/1.1f, 1, Scala/1.1f);
			
			ObjetoClon.transform.name = "" + i;
			ObjetoClon.transform.parent = GameObject.Find ("Objetos").transform;
			
			// Storing the cell's own number, which is always above 0, marks the cell as holding a
			// hidden object.
			ArrayObjeto[ObjPos] = ObjPos;
			ArrayGame[ObjPos] = ObjetoClon;

			ArrayGamePos[ObjPos] = ObjetoClon.transform.position; 

		}

		TiempoVisualizar = 1;
		EstadoJuego = "Ensenando";

	}

	public static void EliminaCuadricula(){
		foreach (Transform child in GameObject.Find ("Botones").transform) {
			Destroy(child.gameObject);
		}
		
		foreach (Transform child in GameObject.Find ("Objetos").transform) {
			Destroy(child.gameObject);
		}

	}

	public static void Juego(int BotonClick){

		if (BotonClick > 0  && EstadoJuego == "Selecciona") {

				// Values 1 to 25 mean a hidden object, and 100 means already found, so a second
				// click on a found cell does nothing.
				if(ArrayObjeto[BotonClick] > 0 && ArrayObjeto[BotonClick] != 100){
					Debug.Log ("Hacertastes = " + BotonClick);
					ArrayGame[BotonClick].transform.position = ArrayGamePos[BotonClick];

				SoundManager.GetInstance().PlayEffect("Animales/" + (int.Parse(ArrayGame[BotonClick].transform.name) + 1) ,1);
		
					ArrayObjeto[BotonClick] = 100; // 100 = ya seleccionado

					BotonClick = 0;

					// The round is won once no entry other than 0 or 100 remains.
					if(ChekeaCuadricula()){
						Debug.Log ("ACERTASTES = " + BotonClick);

						Debug.Log ("============================================== Dificultad : " + Dificultad + " OldDificultad : " + OldDificultad);
					
						EstadoJuego = "FinalizandoAcierto";

						TiempoAcierto = 0.5f;

						Acierto();


					}

				}else if(ArrayObjeto[BotonClick] == 0){
				// Clicking an empty cell ends the round at once as a failure.
				EstadoJuego = "FinalizandoFallo";
					TiempoAcierto = 0.5f;
					Fallo();
					BotonClick = 0;
				}		
		}
	}

	public static void BorraeInicia(){
		BorrarObjetos();
		IniciaJuego();

	}

	public static void ReiniciaArray(){
		for(int i = 0; i < ArrayObjeto.Length; i++)
		{
			ArrayObjeto[i] = 0;
		}
	}
	
	public static bool ChekeaCuadricula(){
		for(int i = 0; i < ArrayObjeto.Length; i++)
		{
			if(ArrayObjeto[i] != 0 && ArrayObjeto[i] != 100){
				return false;
			}
		}
		
		return true;
	}
	
	public static void BorrarObjetos(){
		
		foreach (Transform child in GameObject.Find ("Objetos").transform) {
			Destroy(child.gameObject);
		}
	}

	public static void HideObjetos(){

		foreach (Transform child in GameObject.Find ("Objetos").transform) {
			// Parks every object ten units left of the game origin, at height and depth 0.
			child.gameObject.transform.position = new Vector3(GameManager.PosicionPrefabsJuegos.x - 10, 0, 0);
		}
	}

	public static void StartJuego(string Dificultad){
		Estado = "Jugando";
		Dificult = Dificultad;
		// Cleared so that no phase runs until IniciaJuego sets Ensenando.
		EstadoJuego = "";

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
