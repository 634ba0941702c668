/*
 * Runs a clock subtraction round: it shows a start time and a duration as HH:MM and asks which of
 * three times equals the start minus the duration, wrapping past midnight. Start caches the text
 * objects and starts the countdown; StartJuego stores the difficulty and builds the first round;
 * each click through Juego scores the answer and builds the next round.
 */
using UnityEngine;

public class DiferenciaHorasManager : MonoBehaviour {

	int ContadorTiempo;
	public static string Estado;
	GameObject Timer;
	public static float TiempoTotal = 0;
	public static string Dificult;

	public static int[] Posibles = new int[4];
	public static GameObject RDTxt1;
	public static GameObject RDTxt2;
	public static GameObject Txt1;
	public static GameObject Txt2;
	public static GameObject Txt3;

	public static int Opcion1;
	public static int Opcion2;
	public static int OpcionCorrecta;

	/// <summary>
	/// My identifier.
	/// </summary>
	public static int MyID = 15;

	// Use this for initialization
	void Start () {
		RDTxt1 = GameObject.Find ("RD1Text");
		RDTxt2 = GameObject.Find ("RD2Text");
		Txt1 = GameObject.Find ("1txt");
		Txt2 = GameObject.Find ("2txt");
		Txt3 = GameObject.Find ("3txt");

		Timer = GameObject.Find ("Tiempo");
		GameManager.CuentaAtras ();
	

	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(Estado == "Jugando"){
			ContadorTiempo = GameManager.ContadorTiempo();
			
			Timer.GetComponent<TextMesh> ().text = ""+ ContadorTiempo;
			
			if (ContadorTiempo <= 0){
				GameOver ();
			}
			GameManager.UpdateExterno();
		}

	}

	public static void IniciaJuego(){

		ReiniciaVariables ();


		//Aleatorizamos el dvalor de la diferencia
		int MaxTiempo = 4;
		// Sets how far, in minutes, the wrong options may lie from the answer: 120 on Facil, 60 on
		// Normal, 30 on Dificil, 4 otherwise.
		if (Dificult == "Facil") {
						MaxTiempo = 120;
				} else if (Dificult == "Normal") {
						MaxTiempo = 60;
				} else if (Dificult == "Dificil") {
						MaxTiempo = 30;
				}

		int MaxMinutos = 24 * 60;
		// Times are minutes since midnight, 1 to 1439, because the int overload of Random.Range
		// excludes its upper bound.
		int MinTiempo1 = Random.Range (1, MaxMinutos);
		int MinTiempo2 = Random.Range (1, MaxMinutos);

		int Diferencia = MinTiempo1 - MinTiempo2;
		int Restar;
		// A negative difference is wrapped past midnight; MinTiempo1 minus it wraps back to
		// MinTiempo2, which stays the answer.
		if (Diferencia < 0) {
			// Example: 600 (10:00) and 900 (15:00) give -300, which becomes 1440 - 300 = 1140
			// (19:00); 10:00 minus 19:00 wraps to 15:00.
			Restar = MinTiempo2 - MinTiempo1;
			Diferencia = MaxMinutos - Restar;
			Debug.Log("Restar = "+ Mathf.Abs(Diferencia - MinTiempo1));
		} 

		int Hora = MinTiempo1 / 60;
		string H = Hora.ToString ("00");
		
		int Minutos = MinTiempo1 % 60;
		string M = Minutos.ToString ("00");
		
		int HoraR = Diferencia / 60;
		string HR = HoraR.ToString ("00");
		
		int MinutosR = Diferencia % 60;
		string MR = MinutosR.ToString ("00");

		RDTxt1.GetComponent<TextMesh> ().text = string.Empty+H+":"+M;
		RDTxt2.GetComponent<TextMesh> ().text = string.Empty+HR+":"+MR;

		// Añadimos la opción correcta al array de opciones
		OpcionCorrecta = MinTiempo2;
		// Slot 0 of Posibles holds no option; slots 1 to 3 hold the answer and two decoys.
		Posibles [1] = MinTiempo2;

		// Calculamos las otras  2 opciones falsas
		int NumFalso1 = (Random.Range (MinTiempo2-MaxTiempo, MinTiempo2+MaxTiempo) + MaxMinutos) % MaxMinutos;
		// Decoys fall within MaxTiempo minutes of the answer and are wrapped into 0 to 1439 by
		// adding 1440 before the modulo, e.g. answer 10 with 30 draws -20 to 39 and maps -20 to
		// 1420; redrawing any value already in Posibles keeps the three options distinct.
		while(Utiles.inarray(NumFalso1,Posibles,false)){
			NumFalso1 = (Random.Range (MinTiempo2-MaxTiempo, MinTiempo2+MaxTiempo) + MaxMinutos) % MaxMinutos;
		}
		Posibles [2] = NumFalso1;
		
		int NumFalso2 = (Random.Range (MinTiempo2-MaxTiempo, MinTiempo2+MaxTiempo) + MaxMinutos) % MaxMinutos;
		while(Utiles.inarray(NumFalso2,Posibles,false)){
			NumFalso2 = (Random.Range (MinTiempo2-MaxTiempo, MinTiempo2+MaxTiempo) + MaxMinutos) % MaxMinutos;
		}
		Posibles [3] = NumFalso2;

		Utiles.Shuffle(Posibles, 3, true);

		// Despite the variable names, these are hours and minutes, split as value / 60 and value %
		// 60 like the labels above.
		int MinR1 = Posibles [1] / 60;
		string MR1 = MinR1.ToString("00");
		int SecR1 = Posibles [1] % 60;
		string SR1 = SecR1.ToString("00");
		Txt1.GetComponent<TextMesh> ().text = string.Empty+MR1+":"+SR1;
		
		int MinR2 = Posibles [2] / 60;
		string MR2 = MinR2.ToString("00");
		int SecR2 = Posibles [2] % 60;
		string SR2 = SecR2.ToString("00");
		Txt2.GetComponent<TextMesh> ().text = string.Empty+MR2+":"+SR2;
		
		int MinR3 = Posibles [3] / 60;
		string MR3 = MinR3.ToString("00");
		int SecR3 = Posibles [3] % 60;
		string SR3 = SecR3.ToString("00");
		Txt3.GetComponent<TextMesh> ().text = string.Empty+MR3+":"+SR3;
	
	}

	public static void StartJuego(string Dificultad){
		Estado = "Jugando";
		Dificult = Dificultad;
		IniciaJuego ();
	}
	
	public static void ReiniciaVariables(){
		Utiles.IniciarArray (Posibles);
	}

	
	/// <summary>
	/// Opcion is the slot index taken from the first character of the clicked button's name; right
	/// or wrong, a new round is built immediately.
	/// </summary>
	public static void Juego(int Opcion){
		if (Estado == "Jugando") {

						if (Posibles[Opcion] == OpcionCorrecta) {
							Acierto ();
						} else {
							Fallo ();
						}

						IniciaJuego ();
				}

	}
	
	public static void Acierto(){
		Debug.Log ("HAS HACERTADO");
		GameManager.AlertaAcierto ();
		GameManager.SumaAcierto (0, MyID);
	}
	public static void Fallo(){
		Debug.Log ("HAS FALLADO");
		GameManager.AlertaFallo ();
		GameManager.SumaFallo (0, MyID);
	}
	
	public static void GameOver(){
		Estado = "FinJuego"; 
		GameManager.GameOver ();
	}

}
