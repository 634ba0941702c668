/*
 * Runs an operator-guessing round: a formula prefab shows numbers and a result with hidden
 * operators, and the player clicks operator buttons to fill them in. IniciaJuego picks the formula
 * shape and operators by difficulty, computes the result and writes the text; Juego checks clicks
 * and sets EstadoJuego to Finalizando, after which Update waits TiempoMax seconds and BorrarTodo
 * starts the next round. CrearResultadoSimple numbers operators 0 add, 1 subtract, 2 multiply, 3
 * divide, and the reveal textures are loaded by that number.
 */
using UnityEngine;

public class OperandosManager : MonoBehaviour {

	int ContadorTiempo;
	public static string Estado;
	GameObject Timer;
	public static float TiempoTotal = 0;
	public static string Dificult;

	public static GameObject TipoFormula;
	public static GameObject TipoOperador1;
	public static GameObject TipoOperador2;
	public static int TipoOp1;
	public static int TipoOp2;
	public static int TotalTipos;
	
	public static GameObject Formula1;
	public static GameObject Formula2;

	public static GameObject Num1;
	public static GameObject Num2;
	public static GameObject Num3;
	public static GameObject Resultado;
	public static GameObject Operando1;
	public static GameObject Operando2;

	public static int Nm1;
	public static int Nm2;
	public static int Nm3;
	public static int Result1;
	public static int Result2;
	
	public static int Fase;

	public static float TiempoInter;
	public static string EstadoJuego;
	public static float TiempoMax = 0.4f;

	/// <summary>
	/// My identifier.
	/// </summary>
	public static int MyID = 24;
	// Use this for initialization
	void Start () {
		Formula1 = (GameObject)Resources.Load("Prefabs/Calculo/Operandos/Formula1");
		Formula2 = (GameObject)Resources.Load("Prefabs/Calculo/Operandos/Formula2");
		Timer = GameObject.Find ("Tiempo");
		GameManager.CuentaAtras ();
	}
	
	// Update is called once per frame
	void Update () {

		if(Estado == "Jugando"){
			GameManager.UpdateExterno();
			ContadorTiempo = GameManager.ContadorTiempo();
			
			Timer.GetComponent<TextMesh> ().text = ""+ ContadorTiempo;
			
			// The short pause keeps the revealed operators visible before the formula is replaced;
			// Juego ignores clicks while it runs.
			if (EstadoJuego == "Finalizando"){
				TiempoInter -= 1 * Time.deltaTime;
				if (TiempoInter <= 0){
					BorrarTodo();
				}
			}
			
			
			
			if (ContadorTiempo <= 0){
				GameOver ();
			}
		}
	
	}


	public static void IniciaJuego(){

		float tabulacion = 0.2f;
		int RandomFormula = 1;
		int RandomOperador = 2;
		Fase = 0;
		TiempoInter = TiempoMax;
		if (TipoFormula != null) {
			Object.Destroy (TipoFormula.gameObject);
		}

		//Aleatorizando el tipo de formula
		if (Dificult == "Facil") {
			RandomFormula = 1;
			RandomOperador = 2;
			GameObject.Find("Botones").transform.Find("2").renderer.material.color = new Color(0,0,0,0.4f);
			GameObject.Find("Botones").transform.Find("2").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("Botones").transform.Find("3").renderer.material.color = new Color(0,0,0,0.4f);
			GameObject.Find("Botones").transform.Find("3").GetComponent<BoxCollider>().enabled = false;
		} else if(Dificult == "Normal"){
			RandomFormula = 1;
			RandomOperador = 4;
			GameObject.Find("Botones").transform.Find("2").renderer.material.color = new Color(1,1,1,1);
			GameObject.Find("Botones").transform.Find("2").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("Botones").transform.Find("3").renderer.material.color = new Color(1,1,1,1);
			GameObject.Find("Botones").transform.Find("3").GetComponent<BoxCollider>().enabled = true;
		} else if(Dificult == "Dificil"){
			RandomFormula = 2;
			RandomOperador = 4;
			GameObject.Find("Botones").transform.Find("2").renderer.material.color = new Color(1,1,1,1);
			GameObject.Find("Botones").transform.Find("2").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("Botones").transform.Find("3").renderer.material.color = new Color(1,1,1,1);
			GameObject.Find("Botones").transform.Find("3").GetComponent<BoxCollider>().enabled = true;
		}




		if (TipoFormula != null) {
			Object.Destroy (TipoFormula.gameObject);
		}
		int Tipo = Random.Range (0, RandomFormula);

		// Tipo 0 uses the Formula2 prefab with one operator, Tipo 1 the Formula1 prefab with two;
		// a RandomFormula of 1 always yields 0.
		if (Tipo == 0) {
			TipoFormula = (GameObject)Object.Instantiate(Formula2,new Vector3(GameManager.PosicionPrefabsJuegos.x,0,6),Quaternion.Euler(0,0,0));	
		} else if (Tipo == 1) {
			TipoFormula = (GameObject)Object.Instantiate(Formula1,new Vector3(GameManager.PosicionPrefabsJuegos.x,0,6),Quaternion.Euler(0,0,0));
		}
		TipoFormula.transform.parent = GameObject.Find("PrefabJuegoActual").transform;

		// Hacemos la busqeueda y Asignación de los Numeros de la Fómula
		Num1 = TipoFormula.transform.Find ("Num1").gameObject;
		Num2 = TipoFormula.transform.Find ("Num2").gameObject;
		Num3 = TipoFormula.transform.Find ("Num3").gameObject;
		Resultado = TipoFormula.transform.Find ("Resultado").gameObject;
		Operando1 = TipoFormula.transform.Find ("Operando1").gameObject;
		Operando2 = TipoFormula.transform.Find ("Operando2").gameObject;
		

		// Operands are 3 to 9, the maximum being excluded.
		Nm1 = Random.Range (3, 10);
		Nm2 = Random.Range (3, 10);
		Nm3 = Random.Range (3, 10);
		TipoOp1 = Random.Range (0, RandomOperador);
		TipoOp2 = Random.Range (0, RandomOperador);

		// Si el operador 2 es la resta o la división, vuelvo a calcular el operador 2 para que no lo sea
		if (RandomOperador > 2) {
			while(TipoOp2 == 1 || TipoOp2 == 3){
				TipoOp2  = Random.Range (0, 4);
			}
		}
		// Text is written after the result is computed because CrearResultadoSimple may swap or
		// rescale Nm1 and Nm2.
		if (Tipo == 1) {
			TotalTipos = 2;
			CrearResultadoComplejo();
			Num1.GetComponent<TextMesh> ().text = "("+Nm1;
			Num2.GetComponent<TextMesh> ().text = Nm2+")";
			Num3.GetComponent<TextMesh> ().text = ""+Nm3;
			Resultado.GetComponent<TextMesh> ().text = "="+ Result2;
			
		} else if (Tipo == 0) {
			TotalTipos = 1;
			CrearResultadoSimple();
			Num1.GetComponent<TextMesh> ().text = ""+Nm1;
			Num2.GetComponent<TextMesh> ().text = ""+Nm2;
			Resultado.GetComponent<TextMesh> ().text = "="+ Result1;
		}

		EstadoJuego = "Jugando";

	}

	/// <summary>
	/// Num is the operator index from the clicked button's name; in the two-operator formula the
	/// first click must match TipoOp1 and the second TipoOp2, and any wrong click reveals both
	/// operators and scores a miss.
	/// </summary>
	public static void Juego(int Num){
		if (Estado == "Jugando" && EstadoJuego == "Jugando") {
			if (TotalTipos == 1) {
										TiempoInter = TiempoMax;
										EstadoJuego = "Finalizando";
										Operando1.renderer.material.mainTexture = (Texture2D)Resources.Load ("Texturas/Calculo/Operandos/" + TipoOp1);
										if (Num == TipoOp1) {
												Acierto ();
										} else {
												Fallo ();
										}
								}	else if (TotalTipos == 2) {
										if (Num == TipoOp1 && Fase == 0) {
												Fase = 1;
												Operando1.renderer.material.mainTexture = (Texture2D)Resources.Load ("Texturas/Calculo/Operandos/" + TipoOp1);
										} else if (Num == TipoOp2 && Fase == 1) {
												Fase = 0;
												TiempoInter = TiempoMax;
												EstadoJuego = "Finalizando";
												Operando2.renderer.material.mainTexture = (Texture2D)Resources.Load ("Texturas/Calculo/Operandos/" + TipoOp2);
												Acierto ();
										} else {
												Fase = 0;
												TiempoInter = TiempoMax;
												EstadoJuego = "Finalizando";
												Operando1.renderer.material.mainTexture = (Texture2D)Resources.Load ("Texturas/Calculo/Operandos/" + TipoOp1);
												Operando2.renderer.material.mainTexture = (Texture2D)Resources.Load ("Texturas/Calculo/Operandos/" + TipoOp2);
												Fallo ();
										}
								}
				}
				
		}
	
	/// <summary>
	/// Unity defers Destroy to the end of the frame, and IniciaJuego then builds the next formula.
	/// </summary>
	public static void BorrarTodo(){
		Object.Destroy (TipoFormula.gameObject);
		IniciaJuego ();
	}
	
	public static void StartJuego(string Dificultad){
		Estado = "Jugando";
		Dificult = Dificultad;
		IniciaJuego ();
	}
	
	/// <summary>
	/// Scoring is skipped once the game has ended, for example when the countdown ran out during
	/// the pause.
	/// </summary>
	public static void Acierto(){
				if (Estado == "Jugando") {

						GameManager.AlertaAcierto ();
						GameManager.SumaAcierto (0, MyID);
				}
		}
	public static void Fallo(){
				if (Estado == "Jugando") {
						GameManager.AlertaFallo ();
						GameManager.SumaFallo (0, MyID);
				}
		}
	
	public static void GameOver(){
		Estado = "FinJuego"; 
		GameManager.GameOver ();
	}
	
	
	public static void CrearResultadoSimple(){
		Result1 = 0;
		switch (TipoOp1) {
		case 0:
				Result1 = Nm1 + Nm2;
				break;
		case 1:
				// Subtraction puts the larger number first so the result is never negative, e.g. 4
				// and 7 become 7 - 4 = 3; equal numbers give 0.
				if (Nm1 > Nm2) {
						Result1 = Nm1 - Nm2;
				} else {
						int tmp = Nm1;
						Nm1 = Nm2;
						Nm2 = tmp;
						Result1 = Nm1 - Nm2;
				}
				break;
		case 2:
				Result1 = Nm1 * Nm2;
				break;
		// Division is built backwards to stay exact: Nm1 = 6 and Nm2 = 3 become 18 / 3 with result
		// 6.
		case 3:
				int tmp2 = Nm1;
				Nm1 = Nm2 * tmp2;
				Result1 = tmp2;
				break;
		
		}
	}
	/// <summary>
	/// Computes (Nm1 op1 Nm2) op2 Nm3, e.g. TipoOp1 2 and TipoOp2 0 with 4, 5 and 3 give 4 * 5 + 3
	/// = 23; any TipoOp2 other than 0 or 2 leaves Result2 at 0.
	/// </summary>
	public static void CrearResultadoComplejo(){
		Result2 = 0;
		switch (TipoOp2) {
		case 0:
			CrearResultadoSimple();
			Result2 = Result1 + Nm3;
			break;
		case 2:
			CrearResultadoSimple();
			Result2 = Result1 * Nm3;
			break;
		}
		
		
	}
}
