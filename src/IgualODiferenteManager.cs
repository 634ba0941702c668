/*
 * Runs a same-or-different game: two image planes slide left in turns, and after each step the
 * player says whether the image now in the left slot matches the one that just left. FixedUpdate
 * moves EstadoJuego from Mostrando, a one-second pause, to Moviendo, where Mover animates the
 * step, to Selecciona, where Juego scores the answer and sets Moviendo again. TipoAnterior,
 * TipoActual and TipoSiguiente hold the images leaving, arriving and waiting. Turno says which
 * plane moves out next, and Pos1Tmp and Pos2Tmp are the move targets, restored from PosBak1 and
 * PosBak2 after each turn.
 */
using UnityEngine;

public class IgualODiferenteManager : MonoBehaviour {

	private int ContadorTiempo;
	public static string Estado;
	private GameObject Timer;
	public static float TiempoTotal;
	
	public static string Dificult;
	public static GameObject PlanoObjeto;
	public static GameObject Plano1;
	public static GameObject Plano2;
	public static Vector3 Pos1Tmp;
	public static Vector3 Pos2Tmp;
	public static Vector3 PosBak1;
	public static Vector3 PosBak2;
	public static float TemporizadorInicio;
	
	public static string EstadoJuego;
	public static string TexturasJuego;
	public static int Turno;
	public static int MaximoImagenes;
	public static int Dif;
	public static int TipoAnterior;
	public static int TipoActual;
	public static int TipoSiguiente;
	public static float Scala;
	public static int TipoRandom;
	public static string TipoTextura;
	public static int YaInit;
	
	public static float PosX1 = -2.895019f;
	public static float PosY1 = 0.08795786f;
	public static float PosX2 = 0.7267792f;
	public static float PosY2 = 0.08795786f;
	public static float PosZ = 6f;
	
	/// <summary>
	/// PosX2 minus PosX1 is about 3.62, so one Paso carries the right plane to roughly the left
	/// slot.
	/// </summary>
	public static float Paso = 3.6f;
	public static float VelPaso = 12f;
	
	private static int[] ArrayToposTexturas = new int[25];
	
	public static float OffSetPos = 0.05f;
	
	public static int MyID = 17;
	
	
	// Use this for initialization
	void Start () {
		PlanoObjeto = (GameObject) Resources.Load("Prefabs/Percepcion/IgualODiferente/IgualODifPlano");
		Timer = GameObject.Find("Tiempo");
		GameManager.CuentaAtras();
	}
	
	void FixedUpdate () {
		if(Estado == "Jugando"){
			
			GameManager.UpdateExterno();
			
			ContadorTiempo = GameManager.ContadorTiempo();
			Timer.GetComponent<TextMesh>().text = "" + ContadorTiempo;
			// Any positive TemporizadorInicio forces the pause; Time.deltaTime read inside
			// FixedUpdate is the fixed time step.
			if(TemporizadorInicio > 0 && EstadoJuego != "Mostrando"){
				EstadoJuego = "Mostrando";
			}else if(EstadoJuego == "Mostrando"){
				TemporizadorInicio -= 1 * Time.deltaTime;
				if(TemporizadorInicio <= 0)
					EstadoJuego = "Moviendo";
			}else if(EstadoJuego == "Moviendo" && TemporizadorInicio <= 0){
				Mover();	
			}
			
			if(ContadorTiempo <= 0){
				GameOver();
				EstadoJuego = "GameOver";
			}
		}
	}

	public static void IniciaJuego(){
		switch(Dificult){
	    case "Facil":
		   	// Dif is how many distinct images a game uses: with 2, each new image matches the
		   	// previous one half the time, and with 3 a third of the time.
		   	Dif = 2;
		   	TexturasJuego = "Texturas/Percepcion/Topos/";
		   	TipoTextura = "Topos/";
		   	MaximoImagenes = 15;
		   	Scala = 0.3445291f;
	   	    break;
	    case "Normal":
		   	Dif = 3;
		   	TexturasJuego = "Texturas/Memoria/Simon/";
		   	TipoTextura = "Animales/";
		   	MaximoImagenes = 15;
		  	Scala = 0.3045291f;
		    break;
	    case "Dificil":
		   	Dif = 3;
		   	TexturasJuego = "Texturas/Percepcion/Dividir/";
		   	TipoTextura = "Frutas/";
		   	MaximoImagenes = 15;
		  	Scala = 0.3045291f;
	        break;
	    }
    
		Utiles.IniciarArray(ArrayToposTexturas);
		
		for(int i = 0; i < Dif; i++){
			// Ids run from 1 to 14 and are redrawn until not already chosen, so the Dif ids are
			// distinct.
			int temporal = Random.Range(1,MaximoImagenes);
			while(Utiles.inarray(temporal,ArrayToposTexturas,false)){
				temporal = Random.Range(1,MaximoImagenes);
			}
			
			ArrayToposTexturas[i] = temporal;
		}
		
		// Removes planes left from an earlier round before new ones are made.
		if(Plano1 != null || Plano2 != null){
			Destroy(Plano1);
			Destroy(Plano2);
		}
		
		TipoRandom = ArrayToposTexturas[Random.Range(0,Dif)];
		
		Plano1 = Instantiate(PlanoObjeto, new Vector3(GameManager.PosicionPrefabsJuegos.x + PosX1, PosY1 ,PosZ), Quaternion.Euler(90,180,0)) as GameObject;
		Plano1.transform.localScale = new Vector3(Scala,Scala,Scala);
		Plano1.renderer.material.mainTexture = (Texture2D)Resources.Load(TexturasJuego + TipoRandom);
		
		Plano1.transform.parent =  GameObject.Find("PrefabJuegoActual").transform;
		
		TipoActual = TipoRandom;
		
		TipoRandom = ArrayToposTexturas[Random.Range(0, Dif)];
		
		Plano2 = Instantiate(PlanoObjeto, new Vector3(GameManager.PosicionPrefabsJuegos.x + PosX2,PosY2,PosZ), Quaternion.Euler(90,180,0)) as GameObject;
		Plano2.transform.localScale = new Vector3(Scala,Scala,Scala);
		Plano2.renderer.material.mainTexture = (Texture2D)Resources.Load(TexturasJuego + TipoRandom);
		
		Plano2.transform.parent =  GameObject.Find("PrefabJuegoActual").transform;
		
		TipoSiguiente = TipoRandom;
		
		Plano1.transform.name = "Plano1";
		Plano2.transform.name = "Plano2";
		
		Pos1Tmp = Plano1.transform.position;
		Pos2Tmp = Plano2.transform.position;
		
		Plano1.transform.position = Pos1Tmp;
		Plano2.transform.position = Pos2Tmp;
		
		PosBak1 = Pos1Tmp;
		PosBak2 = Pos2Tmp;
		
		Turno = 0;
		TemporizadorInicio = 1;
		EstadoJuego = "Mostrando";
	}
	
	public static void Mover(){
		// Each call covers VelPaso times the step of the remaining distance; with the default 0.02
		// s step that is 24%, so a 3.6 gap drops below OffSetPos 0.05 after about 16 calls. The y
		// value is kept as it is.
		Plano1.transform.position = Vector3.Lerp(Plano1.transform.position, new Vector3(Pos1Tmp.x - Paso, Plano1.transform.position.y, PosZ), VelPaso * Time.deltaTime);
		Plano2.transform.position = Vector3.Lerp(Plano2.transform.position, new Vector3(Pos2Tmp.x - Paso, Plano2.transform.position.y, PosZ), VelPaso * Time.deltaTime);
		
		// The plane that slid out is moved to the right slot with a new random image, the types
		// shift one place, and the targets swap so the other plane moves out on the next turn.
		if(Plano1.transform.position.x <= Pos1Tmp.x - Paso + OffSetPos && Turno == 0){
			Plano1.transform.position = Pos2Tmp;
			TipoRandom = ArrayToposTexturas[Random.Range(0,Dif)];
			Plano1.renderer.material.mainTexture = (Texture2D)Resources.Load(TexturasJuego + TipoRandom);
			
			TipoAnterior = TipoActual;
			TipoActual = TipoSiguiente;
			TipoSiguiente = TipoRandom;
			
			Pos1Tmp = PosBak2;
			Pos2Tmp = PosBak1;
			EstadoJuego = "Selecciona";
			// Plays the sound for the image that has just reached the left slot.
			SoundManager.GetInstance().PlayEffect(TipoTextura + TipoActual, 1);
			Turno = 1;
		} else if(Plano2.transform.position.x <= Pos2Tmp.x - Paso + OffSetPos && Turno == 1){
			Plano2.transform.position = Pos1Tmp;
			TipoRandom = ArrayToposTexturas[Random.Range(0,Dif)];
			Plano2.renderer.material.mainTexture = (Texture2D)Resources.Load(TexturasJuego + TipoRandom);
			
			TipoAnterior = TipoActual;
			TipoActual = TipoSiguiente;
			TipoSiguiente = TipoRandom;

			Pos1Tmp = PosBak1;
			Pos2Tmp = PosBak2;
			
			SoundManager.GetInstance().PlayEffect(TipoTextura + TipoActual, 1);
			EstadoJuego = "Selecciona";
			Turno = 0;	
		}
	}
	
	public static void StartJuego(string Dificultad) {
		Estado = "Jugando";
		Dificult = Dificultad;
		IniciaJuego();
	}

	/// <summary>
	/// Opcion comes from the first character of the clicked button's name: 1 means same, 2 means
	/// different. Any other value skips scoring but still resumes the movement.
	/// </summary>
	public static void Juego(int Opcion){
		if(Estado == "Jugando" && EstadoJuego == "Selecciona"){
			if(Opcion == 1){//Selecciona IgualQue
				if(TipoAnterior == TipoActual){
					Acierto();
				}else{
					Fallo();	
				}
			}else if(Opcion == 2){//Selecciona DiferenteQue
				if(TipoAnterior != TipoActual){
					Acierto();
				}else{
					Fallo();
				}
			}
			
			// Resumes Mover; TemporizadorInicio is already at or below zero, so no pause comes
			// first.
			EstadoJuego = "Moviendo";
		}
	}
	
	public static void Acierto() {
		Debug.Log("HAS HACERTADO");
		GameManager.AlertaAcierto();	
		GameManager.SumaAcierto(0, MyID);
	}

	public static void Fallo() {
		Debug.Log("HAS FALLADO");
		GameManager.AlertaFallo();
		GameManager.SumaFallo(0, MyID);
	}

	public static void GameOver() {
		Estado = "FinJuego";
		GameManager.GameOver();
	}
}
