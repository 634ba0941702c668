/*
 * Runs a sorting game: six tiles stacked in a column each show one of two reference images, and
 * the player sends the bottom tile right or left. IniciaJuego builds the column, Juego scores the
 * bottom tile and starts the descent, and Update calls BajaObjetos each frame until MoverEnArray
 * shifts the arrays and adds a new top tile. EstadoJuego cycles through Esperando, Bajando,
 * MoviendoArray and back to Esperando, so input is taken only while the column is still. Objetos
 * and Tipo are parallel arrays indexed from the bottom tile up.
 */
using UnityEngine;

public class Dividir2Manager : MonoBehaviour {
	
	private int ContadorTiempo;
	public static string Estado;
	private GameObject Timer;
	public static float TiempoTotal;
	
	public static int MaxObjetos = 6;
	public static GameObject[] Objetos = new GameObject[MaxObjetos];
	/// <summary>
	/// Tipo[i] is 0 when tile i shows FrutaDer's texture and 1 when it shows FrutaIzq's, matching
	/// the option numbers Juego receives.
	/// </summary>
	public static int[] Tipo = new int[MaxObjetos];
	public static string Dificult;
	public static GameObject FrutaDer;
	public static GameObject FrutaIzq;
	private static int TipoImagenes;
	private static int TipoTextura1;
	private static int TipoTextura2;
	
	private static int TotalTexturas = 15;
	
	private static float PosicionXInstancia = -2.634597f;
	private static float PosicionYInstancia = -1.349f;
	private static float PosicionZInstancia = 9f;
	
	public static float Velocidad = 6f;
	
	public static int MyID = 13;
	
	public static string EstadoJuego;
	public static float MaxTranslate;
	public static float VelicidadMovimiento;
	
	// Use this for initialization
	void Start () {
		FrutaDer = GameObject.Find("FrutaDer");
		FrutaIzq = GameObject.Find("FrutaIzq");
		Timer = GameObject.Find("Tiempo");
		GameManager.CuentaAtras();
	}
	
	// Update is called once per frame
	void Update () {
		// Estado becomes Jugando in StartJuego and FinJuego in GameOver, so nothing here runs
		// before a game starts or after time runs out.
		if(Estado == "Jugando") {
			GameManager.UpdateExterno();

			ContadorTiempo = GameManager.ContadorTiempo();
			Timer.GetComponent<TextMesh>().text = "" + ContadorTiempo;
			
			if(EstadoJuego == "Bajando"){
				BajaObjetos();	
			}
			
			if(ContadorTiempo <= 0){
				GameOver();
				// Setting EstadoJuego to GameOver makes Juego ignore any further clicks.
				EstadoJuego = "GameOver";
			}
		}
	}

	public static void IniciaJuego(){
		BorrarTodo();
		Dificult = "Dificil";
		switch(Dificult){
	    case "Facil":
		   	TipoImagenes = 0;
		   	// Integer Random.Range excludes its maximum and TotalTexturas/2 is 7, so the first
		   	// texture is 1 to 6 and the second 7 to 14; the two reference images never share a
		   	// number.
		   	TipoTextura1 = Random.Range(1, TotalTexturas/2);
			TipoTextura2 = Random.Range(TotalTexturas/2, TotalTexturas);	
	   	    break;
	    case "Normal":
			TipoImagenes = Random.Range(1, 3);
			TipoTextura1 = Random.Range(1, TotalTexturas/2);
			TipoTextura2 = Random.Range(TotalTexturas/2, TotalTexturas);	
		    break;
	    case "Dificil":
			// Range(0,3) yields 0, 1 or 2, one value for each texture folder below.
			TipoImagenes = Random.Range(0,3);
			TipoTextura1 = Random.Range(1, TotalTexturas/2);
			TipoTextura2 = Random.Range(TotalTexturas/2, TotalTexturas);	
	        break;
	    }
		
		if(TipoImagenes == 0) {
			FrutaDer.renderer.material.mainTexture =(Texture2D) Resources.Load("Texturas/Percepcion/Topos/" + TipoTextura1);
			FrutaIzq.renderer.material.mainTexture =(Texture2D) Resources.Load("Texturas/Percepcion/Topos/" + TipoTextura2);
		}else if(TipoImagenes == 1) {
			FrutaDer.transform.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Memoria/Simon/" + TipoTextura1);
			FrutaIzq.transform.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Memoria/Simon/" + TipoTextura2);
		}else if(TipoImagenes == 2){
			FrutaDer.transform.renderer.material.mainTexture =(Texture2D) Resources.Load("Texturas/Percepcion/Dividir/" + TipoTextura1);
			FrutaIzq.transform.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Percepcion/Dividir/" + TipoTextura2);
		}
		
		for(int i = 0; i < MaxObjetos; i++) {
			// Tile i sits i units above the bottom, so with PosicionYInstancia at -1.349 the six
			// tiles span y -1.349 to 3.651. The rotation turns the tile's local z axis to point
			// down in world space, which BajaObjetos relies on.
			Objetos[i] = Instantiate(Resources.Load("Prefabs/Percepcion/Dividir/Frutas2"), new Vector3(GameManager.PosicionPrefabsJuegos.x + PosicionXInstancia, PosicionYInstancia + i, PosicionZInstancia) , Quaternion.Euler(90f,-180f,0f)) as GameObject;
			int Fruta = Random.Range(0, 2);
			Tipo[i] = Fruta;
			if(Tipo[i] == 0) {
				Objetos[i].renderer.material.mainTexture = FrutaDer.renderer.material.mainTexture;
			}else {
				Objetos[i].renderer.material.mainTexture = FrutaIzq.renderer.material.mainTexture;
			}
			Objetos[i].transform.parent = GameObject.Find("PrefabJuegoActual").transform;
		}
		EstadoJuego = "Esperando";
	}

	public static void Juego(int Opcion) {
		if(EstadoJuego == "Esperando"){

			switch(Opcion){
		    	case 0:
		    		Debug.Log("Derecha");
		    		Destroy(Objetos[0]);
		    		EstadoJuego = "Bajando";
		    	    break;
		    	case 1:
		    		Debug.Log("Izquierda");
		    		Destroy(Objetos[0]);
		    		
		    		EstadoJuego = "Bajando";
		    	    break;
		    	}

			// Choosing 0 is right when the bottom tile's Tipo is 0, and choosing 1 when it is 1.
			if(Tipo[0] == Opcion){
				Acierto();	
			}else{
				Fallo();	
			}
			
			// Records the top tile's height before the descent so BajaObjetos can tell when the
			// column has dropped one full unit.
			MaxTranslate = Objetos[MaxObjetos - 1].transform.position.y;
			Debug.Log("MaxTranslate = " + MaxTranslate);
		}
	}

	public static void BajaObjetos() {
	
		for(int i = 0; i < Objetos.Length; i++){
			// Slot 0 was destroyed by Juego, so it is skipped.
			if(Objetos[i] != null){
				Objetos[i].transform.Translate(0,0,Velocidad * Time.deltaTime);
			}
		}
		
		// Example: a top tile starting at 3.651 stops once it reaches 2.651 or lower. A frame can
		// overshoot, so every tile is then snapped back onto the one-unit grid after the shift.
		if(Objetos[MaxObjetos - 1].transform.position.y <= MaxTranslate - 1){
			EstadoJuego = "MoviendoArray";
			MoverEnArray();
			for(int i = 0; i < Objetos.Length; i++){
				Objetos[i].transform.position = new Vector3(GameManager.PosicionPrefabsJuegos.x + PosicionXInstancia, PosicionYInstancia + i , PosicionZInstancia);
			}
		}
	}
	
	public static void BorrarTodo() {
		for(int i = 0; i < Objetos.Length; i++){
			Destroy(Objetos[i]);
		}
	}

	public static void MoverEnArray(){
	
		// Each entry moves one slot down, overwriting the destroyed bottom tile; the top slot is
		// then refilled with a new tile of random Tipo.
		for(int i = 0; i < Objetos.Length ; i++){
			if(i != 0){
				Objetos[i - 1] = Objetos[i];
				Tipo[i - 1] = Tipo[i];
			}
		}
   	    Objetos[MaxObjetos - 1] = Instantiate(Resources.Load("Prefabs/Percepcion/Dividir/Frutas2"), new Vector3(GameManager.PosicionPrefabsJuegos.x + PosicionXInstancia, PosicionYInstancia + MaxObjetos - 1 , PosicionZInstancia) , Quaternion.Euler(90f,-180f,0f)) as GameObject;
		Objetos[MaxObjetos - 1].transform.parent = GameObject.Find("PrefabJuegoActual").transform;
		int Fruta = Random.Range(0, 2);
		Tipo[MaxObjetos - 1] = Fruta;
		if(Tipo[MaxObjetos - 1] == 0) {
			Objetos[MaxObjetos - 1].renderer.material.mainTexture = FrutaDer.renderer.material.mainTexture;
		}else{
			Objetos[MaxObjetos - 1].renderer.material.mainTexture = FrutaIzq.renderer.material.mainTexture;
		}
		
		// Returning to Esperando lets Juego accept the next choice.
		EstadoJuego = "Esperando";
	}
	
		public static void StartJuego(string Dificultad) {
		Estado = "Jugando";
		Dificult = Dificultad;
		IniciaJuego();
	}
	
	public static void Acierto() {
		GameManager.AlertaAcierto();	
		GameManager.SumaAcierto(0, MyID);
	}

	public static void Fallo() {
		GameManager.AlertaFallo();
		GameManager.SumaFallo(0, MyID);
	}

	public static void GameOver() {
		Estado = "FinJuego";
		GameManager.GameOver();
	}
}
