/*
 * Runs a clock-setting round. IniciaVariables turns both hands to a random start time, picks an
 * offset and whether to add or subtract it, and stores the expected result in HoraFinal and
 * MinutosFinal. Comprobar reads the hands' rotations back as hours and minutes, scores the answer
 * against that result, and then starts a new round. All round state is static, and Update only
 * drives the timer and the game end while Estado is Jugando.
 */
using UnityEngine;

public class RestarHorasManager : MonoBehaviour {
	
	public static int HoraInicial ;
	public static int HoraFinal ;
	public static int HoraFinalBak ;
	public static int DiferenciaHoraria ;
	public static int MinutosInicial ;
	public static int MinutosFinal ;
	public static int MinutosFinalBak ;
	public static int DiferenciaMinutos ;
	public static string cero;
	public static int ContadorTiempo ;
	private GameObject Timer;
	public static float TiempoTotal ;
	public static string Estado ;
	public static int Hora ;
	public static int Minutos;
	public static int HoraActual ;
	public static int MinutosActual ;
	public static int DiferenciaFinalHora;
	public static int DiferenciaFinalMinutos;
	public static int DiferenciaTotalHora ;
	public static int DiferenciaTotalMinutos ;
	public static string Dificult ;
	public static int SumaOResta ;
	public static bool Comprueba ;
	public static int MyID = 0;
	// Use this for initialization
	void Start () {
		GameManager.CuentaAtras();
		Timer = GameObject.Find("Tiempo");		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(RestarHorasManager.Estado == "Jugando"){

			ContadorTiempo = GameManager.ContadorTiempo();
			Timer.GetComponent<TextMesh>().text = ""+ContadorTiempo;
			
			if(ContadorTiempo <= 0){
				GameOver();
			}
			
			GameManager.UpdateExterno();
		}
	}
	
	private static void IniciaVariables(){
			
			// Hour angle from 0 to 330 in steps of 30.
			HoraInicial = UnityEngine.Random.Range(0, 360);
			HoraInicial = HoraInicial / 30;
			HoraInicial = HoraInicial * 30;
			
			if (HoraActual == 0)
				HoraActual = 12;
			
			// After the division by 30 below, the hour offset is 0 on Facil, 0 or 1 on Normal, and
			// 0 to 2 on Dificil.
			if(Dificult == "Facil"){
					DiferenciaHoraria = UnityEngine.Random.Range(0, 30);
				}else if(Dificult == "Normal"){
					DiferenciaHoraria = UnityEngine.Random.Range(0, 60);
				}else if(Dificult == "Dificil"){
					DiferenciaHoraria = UnityEngine.Random.Range(0, 90);
				}
			DiferenciaHoraria = DiferenciaHoraria / 30;
			DiferenciaHoraria = DiferenciaHoraria * 30;
			GameObject.Find("ManillaHora").transform.rotation = Quaternion.Euler(0, 0, 360-HoraInicial);
			
			//Minutos Iniciales
			
			MinutosInicial = UnityEngine.Random.Range(30, 360);
			MinutosInicial = MinutosInicial / 30;
			MinutosInicial = MinutosInicial * 30;
			// Ends as 15, 20 or 25 minutes: 90 to 175 becomes 15 to 29 after dividing by 6, then
			// rounds down to a multiple of 5.
			DiferenciaMinutos = UnityEngine.Random.Range(90, 180);
			
			DiferenciaMinutos = DiferenciaMinutos / 5;
			DiferenciaMinutos = DiferenciaMinutos * 5;
			GameObject.Find("ManillaMinutos").transform.rotation = Quaternion.Euler(0, 0, 360-MinutosInicial);
			
			// Degrees become clock units at 30 per hour and 6 per minute, so MinutosActual is 5 to
			// 55.
			HoraActual = HoraInicial / 30;
			MinutosActual = MinutosInicial / 6;
			MinutosActual = MinutosActual / 5;
			MinutosActual = MinutosActual * 5;
			DiferenciaHoraria = DiferenciaHoraria / 30;
			DiferenciaMinutos = DiferenciaMinutos / 6;
			DiferenciaMinutos = DiferenciaMinutos / 5;
			DiferenciaMinutos = DiferenciaMinutos * 5;
			SumaOResta = UnityEngine.Random.Range(0, 2);
			
			if(SumaOResta == 0){
				HoraFinal = HoraActual - DiferenciaHoraria;
				MinutosFinal = MinutosActual - DiferenciaMinutos;
			}else{
				HoraFinal = HoraActual + DiferenciaHoraria;
				MinutosFinal = MinutosActual + DiferenciaMinutos;
			}
			
			if (HoraFinal == 0) 
				HoraFinal = 12;
			
			// Carries or borrows one hour. For example, 4:10 minus 1:25 gives 3 and -15, then 2
			// and 10 + 60 - 25 = 45, so 2:45.
			if(MinutosFinal > 59){
					HoraFinal += 1;
					MinutosFinal -= 60;
				}
			
			if(MinutosFinal < 0){
				HoraFinal -= 1;
				MinutosFinal = MinutosActual + 60 - DiferenciaMinutos;
			}
				
			// Folds the hour into 1 to 12; for example, 0 minus 2 hours gives -2, which becomes
			// 10.
			if(HoraFinal < 0){
					HoraFinal = HoraFinal + 12;
			}
			
			if(HoraFinal == 0)
				HoraFinal = 12;
			
			if(HoraFinal > 12)
				HoraFinal = HoraFinal - 12;
			
			if(DiferenciaMinutos < 10){
					cero = ":0";
				}else{
					cero = ":";
				}
			
			// Only the Rmenos and Rmas placement depends on SumaOResta; the text is the same in
			// both branches.
			if(SumaOResta == 0){
				GameObject.Find("Reto/Rmenos").transform.localPosition = new Vector3(-1.293478f, 0f, -2f );
				GameObject.Find("Reto/Rmas").transform.localPosition = new Vector3(0f, 3.00f, 0f );
				GameObject.Find ("Txt").GetComponent<TextMesh>().text = "" + DiferenciaHoraria + cero + DiferenciaMinutos;
				
				
			}else{
				GameObject.Find("Reto/Rmenos").transform.localPosition = new Vector3(0f, 3.00f, 0f );
				GameObject.Find("Reto/Rmas").transform.localPosition = new Vector3(-1.293478f, 0f, -2f );
				GameObject.Find ("Txt").GetComponent<TextMesh>().text = "" + DiferenciaHoraria + cero + DiferenciaMinutos;
			
				
			}
			
		Debug.Log("Hora Actual = " + HoraActual + ":" + MinutosActual);
		
	}
	
	public static void StartJuego(string Dificultad){
		Comprueba = false;
		RestarHorasManager.Estado = "Jugando";
		RestarHorasManager.Dificult = Dificultad;


		IniciaVariables();
	}
	
	/// <summary>
	/// Called from BotonComprobar's mouse handler.
	/// </summary>
	public static void Comprobar(){

			if(RestarHorasManager.Estado == "Jugando"){
				// Hour from the hand's z: z 270 gives 90 / 30 = 3, and z 0 gives 360 / 30 = 12.
				Hora = (360 - (int)GameObject.Find("ManillaHora").transform.rotation.eulerAngles.z);
				Hora = Hora / 30;
				
				if(Hora == 0)
					Hora = 12;
					
				// Minutes from the hand's z: z 90 gives 270 / 6 = 45, and z 0 gives 60, which is
				// stored as 0.
				Minutos = (360 - (int)GameObject.Find("ManillaMinutos").transform.rotation.eulerAngles.z);
				Minutos = Minutos / 6;
				
				if(Minutos == 60)
					Minutos = 0;
				

				Debug.Log("Tu Hora es = " + Hora + ":" + Minutos);
				Debug.Log("La Hora Correcta es = " + HoraFinal + ":" + MinutosFinal);
				
				
				if(Hora == HoraFinal){
					// Accepts five minutes either side, so a target of 2:45 takes 40 to 50 minutes
					// with the hour at 2.
					if(Minutos >= MinutosFinal - 5 && Minutos <= MinutosFinal + 5){
						Acierto();
					}else{
						Fallo();
					}
				}else{
					Fallo();
				}
				
				// A new round follows every check, right or wrong.
				IniciaVariables();
				Comprueba = false;
			}
	
	}
	
	public static void Acierto(){
		GameManager.AlertaAcierto();
		GameManager.SumaAcierto(0, MyID);
	}
	
	public static void Fallo(){
		GameManager.AlertaFallo();
		GameManager.SumaFallo(0, MyID);
	}
	
	public static void GameOver(){
		RestarHorasManager.Estado = "FinJuego";
		GameManager.GameOver();
	}
	
}
