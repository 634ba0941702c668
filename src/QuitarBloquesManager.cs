/*
 * Runs a round-based block game: a target number is shown, and blocks are drawn whose values are a
 * split of that target plus random extras. IniciaJuego builds each round through ReiniciarValores
 * and DibujaBloques, and the two static arrays, used from index 1 up, tie each value to its block
 * object. Juego removes a block by index, and SumaTotal then compares the remaining total with the
 * target: equal is a success, below is a failure, and either starts a new round. Update only
 * drives the timer and the game end while Estado is Jugando.
 */
using UnityEngine;
using System;
using System.Threading;

public class QuitarBloquesManager : MonoBehaviour {

	private int ContadorTiempo;
	
	public static string Estado;
	
	private GameObject Timer;
	
	public static float TiempoTotal;
	
	/// <summary>
	/// Block values by index. A removed block's value becomes 0, and SumaTotal adds only positive
	/// entries.
	/// </summary>
	public static int[] ArrayValores = new int[9];
	
	public static GameObject[] ArrayObjetos = new GameObject[9];
	
	public static string Dificult;
	
	public static int MyID = 6;

	
	// Use this for initialization
	void Start () {
		Timer = GameObject.Find("Tiempo");	
		GameManager.CuentaAtras();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(QuitarBloquesManager.Estado == "Jugando"){
			GameManager.UpdateExterno();		
			ContadorTiempo = GameManager.ContadorTiempo();
			Timer.GetComponent<TextMesh>().text = ""+ContadorTiempo;	
			if(ContadorTiempo <= 0){
				GameOver();
			}
		}

	}
	
	public static void IniciaJuego(){
		
		ReiniciarValores();
		int Resultado;

		GameObject BloqueDentro = (GameObject)Resources.Load("Prefabs/Calculo/QuitarBloques/Cubo");
		
		int RndMax = 6;
		
			if(Dificult == "Facil"){
				RndMax = 10;
			}else if(Dificult == "Normal"){
				RndMax = 20;
			}else if(Dificult == "Dificil"){
				RndMax = 40;
			}

		// Range with int bounds excludes the maximum, so targets are 5 to 9, 10 to 19 or 20 to 39,
		// or 3 to 5 when Dificult matches none of the three.
		Resultado = UnityEngine.Random.Range(RndMax / 2, RndMax);
		
		GameObject.Find("TxtReto").GetComponent<TextMesh>().text = Resultado.ToString();
		
		int NumeroTemporal = Resultado; 
		
		int ArrayPosition = 1;
		int RndBloques = 0;
		
		int BloqueTemporal = 10;



		
		// Splits the target into parts at indices 1 to 7. For example, target 7 may give 3 (drawn
		// from 1 to 5), then 2 (drawn from 1 to 2), then the remaining 2, so RndBloques is 3.
		while(NumeroTemporal > 0){
			Debug.Log("NumeroTemporal = " + NumeroTemporal);
				
			// Position 7 takes the whole remainder, so the parts never pass index 7.
			if(NumeroTemporal <= 2 || ArrayPosition == 7){
				BloqueTemporal = NumeroTemporal;
			}else{
				BloqueTemporal = UnityEngine.Random.Range(1,NumeroTemporal - 1);
			}
			Debug.Log("BloqueTemporal = " + BloqueTemporal);
			NumeroTemporal -= BloqueTemporal;
			ArrayValores[ArrayPosition] = BloqueTemporal;
			RndBloques++;
			ArrayPosition++;
			

			

		}
		
		// At least one extra block always follows the parts, up to index 7, or index 8 when the
		// parts fill 1 to 7 and Range(8, 8) returns 8.
		int RndMasBloques = UnityEngine.Random.Range(RndBloques+1, 8);
		
		for(int i = RndBloques + 1; i <= RndMasBloques; i++){
			Debug.Log("AÑADIMOS ALEATORIO " + i);
			RndBloques++;
			BloqueTemporal = UnityEngine.Random.Range(1,10);
			// Extras are 1 to 9 and never equal the target itself.
			while(BloqueTemporal == Resultado){
				BloqueTemporal = UnityEngine.Random.Range(1,10);
			}
			ArrayValores[i] = BloqueTemporal;
		}
		
		
		
		
		Utiles.Shuffle(ArrayValores, RndBloques, true);
		
		Debug.Log("RndBloques = " + RndBloques);
		
		DibujaBloques(RndBloques);
	}
	
	private static void DibujaBloques(int RndBloques){
		
		GameObject BloqueDentro = (GameObject)Resources.Load("Prefabs/Calculo/QuitarBloques/Cubo");
		GameObject CuboDentro;
		Debug.Log("RndBloques Dentro = " + RndBloques);
		
		// Indices 1 to 4 stack at x minus 5 and indices 5 to 8 at x, both at heights 2, 4, 6 and
		// 8.
		for(int i = 1; i <= RndBloques; i++){
				
				if(i < 5){
					CuboDentro = (GameObject)Instantiate(BloqueDentro, new Vector3(GameManager.PosicionPrefabsJuegos.x - 5.00f, -0.00f + (i*2), 8.00f), Quaternion.Euler(90,180,0));
				}else{
					CuboDentro = (GameObject)Instantiate(BloqueDentro, new Vector3(GameManager.PosicionPrefabsJuegos.x, -8.00f + (i*2), 8.00f), Quaternion.Euler(90,180,0));
				}
			
			// The object's name is its array index as text.
			CuboDentro.transform.name = ""+i;
				
			CuboDentro.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Calculo/QuitarBloques/" + UnityEngine.Random.Range(1,5));
			
			CuboDentro.transform.Find("NumTxt").GetComponent<TextMesh>().text = ArrayValores[i].ToString();
			
			CuboDentro.transform.parent = GameObject.Find ("PrefabJuegoActual").transform;

			ArrayObjetos[i] = CuboDentro;
			
			

		}
	}
	
	private static void ReiniciarValores(){
		
		Utiles.IniciarArray(ArrayValores);
		
		for(int i = 0; i < ArrayObjetos.Length; i++){
			if(ArrayObjetos[i] != null){
				Destroy(ArrayObjetos[i]);
			}
			ArrayObjetos[i] = null;
		}
	}
	
	public static void StartJuego(string Dificultad){
		
		QuitarBloquesManager.Estado = "Jugando";
		QuitarBloquesManager.Dificult = Dificultad;
		

		IniciaJuego();
	}

		public static void Juego(int BotonClick){
			
			if( QuitarBloquesManager.Estado == "Jugando" && BotonClick > 0){

				// Entries already removed (value 0) are ignored.
				if(ArrayValores[BotonClick] > 0){
					Destroy(ArrayObjetos[BotonClick]);
					ArrayObjetos[BotonClick] = null;
					ArrayValores[BotonClick] = 0;
					BotonClick = 0;
					
					// SumaTotal starts a new round on a miss, so it is judged once.
					bool Correcto = SumaTotal();
					Debug.Log("CORECTO? = " + Correcto);
					if(Correcto == true){
						Acierto();
						IniciaJuego();
					}
					else{
						SoundManager.GetInstance().PlayEffect("SonidosGenerales/Boton", 1f);
					}
				}else if(ArrayValores[BotonClick] == 0){
					BotonClick = 0;
				
				}
			}
			
		}

		public static bool SumaTotal(){
			// The target is read back from the displayed text, so int.Parse throws if that text is
			// not a number.
			int Resultado = int.Parse( GameObject.Find("TxtReto").GetComponent<TextMesh>().text);
			int Total = 0;
			
			for(int i = 0; i < ArrayValores.Length; i++){
				if(ArrayValores[i] > 0){
					Total = Total + ArrayValores[i];
				}
			}

			Debug.Log("Total = " + Total);
			
			// A total still above the target returns false with no new round, so the player keeps
			// removing blocks.
			if(Resultado == Total){
				return true;
			}else if(Total < Resultado){
				Fallo();
				IniciaJuego();
				return false;
			}
			return false;
		}
	
		public static void Acierto(){
			Debug.Log("HAS HACERTADO");
			GameManager.AlertaAcierto();
			GameManager.SumaAcierto(0, MyID);
		}
	
		public static void Fallo(){
			Debug.Log("HAS FALLADO");		
			GameManager.AlertaFallo();
			GameManager.SumaFallo(0, MyID);
		}
		
	public static void GameOver(){
		Estado = "FinJuego";
		GameManager.GameOver();
	}
}
