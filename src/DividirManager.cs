/*
 * Sets up and times a variant of the sorting game in which the tiles are separate scene objects
 * found by name rather than held in an array. StartJuego clears the previous tiles, picks an image
 * folder by difficulty and calls CrearPrimerosAnimales, which chooses two different reference
 * textures and spawns six tiles named "0" to "5". NumeroFrutas holds the name of the newest tile;
 * EliminarObjetos and BajarFrutasActivas search a window of seven names ending at it, and
 * BajarFrutasActivas advances it so the next InstanciarObjetos gets a fresh name. Each tile's
 * BajarFrutas component stores its type, 1 or 2.
 */
using UnityEngine;

public class DividirManager : MonoBehaviour {
	
	public static string Estado;
	public static float TiempoTotal;
	private static int ContadorTiempo;
	private static int NumFrutasInicio = 6;
	public static string Dificultad;
	private static GameObject Timer;
	public static int NumeroFrutas;
	private static GameObject Fruta1;
	private static GameObject Fruta2;
	private static int Textura1;
	private static int Textura2;
	private static int NumeroMaxFrutas = 3;
	private static int TotalTexturasFrutas = 11;
	private static int TipoImagenes;
	private static float PosicionXInstancia = -2.719522f;
	private static float PosicionYInstancia = -1.349f;
	private static float PosicionZInstancia = 9f;
	
	public static int MyID = 13;
	
	public static float ContadorBajando;
	public static float ContadorHaBajado;
	
	public static string EstadoJuego = "NoBajo";
	
	// Use this for initialization
	void Start () {
		IniciaVariables();
	}	
	// Update is called once per frame
	void Update () {
		// The timer keeps running in the Pulsando state as well as in Jugando.
		if(Estado == "Jugando" || Estado == "Pulsando"){
			ContadorTiempo = GameManager.ContadorTiempo();
			Timer.GetComponent<TextMesh>().text = ContadorTiempo.ToString();
			CuentaTiempo(ContadorTiempo);
			
			GameManager.UpdateExterno();
		}
	}
	
	public static void StartJuego(string Dificult) {
		Dificultad = Dificult;
		EliminarObjetos();
		NumeroFrutas = 0;
		// Facil always uses folder 1, Normal picks folder 1 or 2, and Dificil any of 0, 1 or 2.
		if(Dificultad == "Facil"){
			TipoImagenes = 1;
		}else if(Dificultad == "Normal"){
			TipoImagenes = Random.Range(1, 3);
		}else if(Dificultad == "Dificil"){
			TipoImagenes = Random.Range(0, 3);
		}
		
		CrearPrimerosAnimales();
		Estado = "Jugando";
	}
	
	public static void IniciaVariables(){
		Timer = GameObject.Find("Tiempo");
		Fruta1 = GameObject.Find("FrutaDer");
		Fruta2 = GameObject.Find("FrutaIzq");
		GameManager.CuentaAtras();
	}

	public static void EliminarObjetos(){
		// Example: with NumeroFrutas at 8 the names 2 to 8 are searched; tiles named outside that
		// window are not removed.
		int Contador = NumeroFrutas - NumFrutasInicio;
		for(int i = Contador; i <= NumeroFrutas; i++){
			if(GameObject.Find("" + i) != null){
			 	Destroy(GameObject.Find("" + i));		
			} 
		}
	}

	public static void BajarFrutasActivas(){
		int Contador = NumeroFrutas - NumFrutasInicio;
		for(int i = Contador; i <= NumeroFrutas; i++){
			GameObject Temporal;
			Temporal = GameObject.Find("" + i);
			if(Temporal != null){
				Temporal.GetComponent<BajarFrutas>().BajarObjetos();
			}
		}
		// Incremented after the move, so a tile spawned next is named one past the newest one.
		NumeroFrutas ++;
	}

	public static void InstanciarObjetos(int Value){
		// Range excludes the maximum 3, giving type 1 or 2; type 1 takes Fruta1's texture and type
		// 2 takes Fruta2's.
		int TipoFruta = Random.Range(1, NumeroMaxFrutas);
		int CogerTextura = 0;
		if(TipoFruta == 1){
			CogerTextura = Textura1;
		}else if(TipoFruta == 2){
			CogerTextura = Textura2;
		}
		
		GameObject NewFruta;
		NewFruta = Instantiate(Resources.Load("Prefabs/Percepcion/Dividir/Frutas"), new Vector3(PosicionXInstancia, PosicionYInstancia + Value, PosicionZInstancia) , Quaternion.Euler(90f,-180f,0f)) as GameObject;
		
		// The numeric name is the only way later lookups find this tile.
		NewFruta.name = "" + NumeroFrutas;
		
		if(TipoImagenes == 0){
			NewFruta.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Percepcion/Topos/" + CogerTextura);
		}else if(TipoImagenes == 1){
			NewFruta.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Memoria/Simon/" + CogerTextura);
		}else if(TipoImagenes == 2){
			NewFruta.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Percepcion/Dividir/" + CogerTextura);
		}
		
		NewFruta.GetComponent<BajarFrutas>().TipoFruta = TipoFruta; 
	}

	public static void CrearPrimerosAnimales(){
		Debug.Log("ENTRAA EN CREAR ANIAMLES------------------------------------------");
		// Textures are drawn from 1 to 10, and the loop redraws the second until it differs from
		// the first.
		Textura1 = Random.Range(1, TotalTexturasFrutas);
		Textura2 = Random.Range(1, TotalTexturasFrutas);
		
		while(Textura1 == Textura2){
			Textura2 = Random.Range(1, TotalTexturasFrutas);
		}
		if(TipoImagenes == 0){
			Fruta1.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Percepcion/Topos/" + Textura1);
			Fruta2.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Percepcion/Topos/" + Textura2);
		}else if(TipoImagenes == 1){
			Fruta1.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Memoria/Simon/" + Textura1);
			Fruta2.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Memoria/Simon/" + Textura2);
		}else if(TipoImagenes == 2){
			Fruta1.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Percepcion/Dividir/" + Textura1);
			Fruta2.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Percepcion/Dividir/" + Textura2);
		}
		
		for(int i = 0; i < NumFrutasInicio; i++){
			// Keeps NumeroFrutas equal to the tile being named, so it ends at 5.
			NumeroFrutas = i;
			InstanciarObjetos(i);
		}
	}
	
	public static void CuentaTiempo(int Tiempo){
		// A count of zero or less ends the game through GameManager.
		if(Tiempo <= 0){
			GameOver();	
		}	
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
