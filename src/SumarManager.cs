/*
 * Runs a falling-sums game in which five TextMesh objects show additions, with their results kept
 * in SumarDat at the same index. ComparaValor checks a calculator value against those results, and
 * a match arms Reinit. After ReinitContadorMax seconds, Update moves that entry to the top with a
 * new sum, and RePos lowers the entries above its old height to close the gap. Entries falling
 * past LimiteInferior are recycled the same way without scoring. MueveSumas runs only while
 * neither flag is set.
 */
using UnityEngine;
using System;
using System.Threading;

public class SumarManager : MonoBehaviour {
	private int ContadorTiempo;
	public static string Estado;
	public static GameObject[] SumasTxt = new GameObject[10];
	/// <summary>
	/// Result of each on-screen sum, at the same index as its object in SumasTxt.
	/// </summary>
	public static int[] SumarDat = new int[10];
	public static int MaxSumas = 5;
	public static float xOffset = -.6f;
	public static float yOffset = 5f;
	public static float MultiOffset = 2.2f;
	public static int DifRndMin = 1;
	public static int DifRndMax = 10;
	private GameObject Timer;
	public static float TiempoTotal;
	public static float Velocidad = 1f;
	public static float LimiteInferior = -5.5f;
	public static float LimiteSuperior = 5f;
	public static GameObject PrefabSuma;
	public static string Dificult;
	public static float PositionY;
	public static bool Reinit;
	public static float ReinitContador;
	public static float ReinitContadorMax = .3f;
	public static int ContadorReiniciar;
	public static int ReinitObj;
	public static bool RePos;
	public static float RePosCont;
	public static int Turbo = 4;
	public static int MyID = 11;

	// Use this for initialization
	void Start () {
		PrefabSuma = (GameObject) Resources.Load("Prefabs/Calculo/Sumar/SumaTxt");
		Timer = GameObject.Find("Tiempo");	
		GameManager.CuentaAtras();
	}
	
	// Update is called once per frame
	void Update () {

		if(SumarManager.Estado == "Jugando"){
			GameManager.UpdateExterno();
			ContadorTiempo = GameManager.ContadorTiempo();
			Timer.GetComponent<TextMesh>().text = ""+ContadorTiempo;

			if(Reinit == true){
				
				ReinitContador -= 1 * Time.deltaTime;
				if(ReinitContador <= 0){
					// Only a solved sum that was not the lowest leaves a gap between the others,
					// so only then does the shift start.
					if(CalculaPosBaja() != ReinitObj){
						RePos = true;
					}
					
					ReiniciaSuma(ReinitObj);
				
					Reinit = false;
				}
			}else if(Reinit == false && RePos == false){
				MueveSumas();
			}
			
			if(RePos == true){
				ReOrganizaPos(PositionY);
			}
			
			if(ContadorTiempo <= 0){
				GameOver();
			}
		}
	}
	
	public static void IniciaJuego(){
		for(int i = 0; i < MaxSumas; i++){
			if(SumasTxt[i] != null)
				Destroy(SumasTxt[i]);
		}
		
		if(Dificult == "Facil"){
				DifRndMin = 1;
				DifRndMax = 10;
				Velocidad = 1f;
			}else if(Dificult == "Normal"){
				DifRndMin = 11;
				DifRndMax = 100;
				Velocidad = .8f;	
			}else if(Dificult == "Dificil"){
				DifRndMin = 99;
				DifRndMax = 999;
				Velocidad = .5f;
			}
	
		int NumeroA;
		int NumeroB;
		
		for(int i = 0; i < MaxSumas; i++){
			
			// Range excludes the maximum, so operands are 1 to 9, 11 to 99, or 99 to 998.
			NumeroA = UnityEngine.Random.Range(DifRndMin, DifRndMax);
			NumeroB = UnityEngine.Random.Range(DifRndMin, DifRndMax);
			
			// Redraws until Utiles.inarray returns false for the sum. SumarDat is not cleared
			// here, so it still holds the previous round's results.
			while(Utiles.inarray(NumeroA + NumeroB, SumarDat, false)){
				
				NumeroA = UnityEngine.Random.Range(DifRndMin, DifRndMax);
				NumeroB = UnityEngine.Random.Range(DifRndMin, DifRndMax);
			}		

			
			// Stacked upward from y 5 in steps of 2.2: 5, 7.2, 9.4, 11.6 and 13.8.
			SumasTxt[i] = (GameObject) Instantiate( PrefabSuma, new Vector3(GameManager.PosicionPrefabsJuegos.x + xOffset, yOffset + (i*MultiOffset), 7), Quaternion.Euler(0,0,0) );
			SumasTxt[i].GetComponent<TextMesh>().text = "" + NumeroA + "+" + NumeroB;
			SumarDat[i] = NumeroA + NumeroB;
			SumasTxt[i].transform.parent = GameObject.Find ("PrefabJuegoActual").transform;
		}
	}
	public static void StartJuego(string Dificultad){
		
			SumarManager.Estado = "Jugando";
			SumarManager.Dificult = Dificultad;
			

			IniciaJuego();
	}
	
	
	public static void ComparaValor(int ValorCalculadora, int Tmp){
		
		if(SumarManager.Estado == "Jugando" && Reinit == false){
			
			int Correcto = 0;
			
			for(int i = 0; i < MaxSumas; i++){
				if(SumarDat[i] == ValorCalculadora){
					Acierto();
					// A shift still closing an earlier gap is finished first, so PositionY can take
					// this one.
					while(RePos){
						ReOrganizaPos(PositionY);
					}
					GameManager.AlertaAciertoPosicion(new Vector3(SumasTxt[i].transform.position.x, SumasTxt[i].transform.position.y, SumasTxt[i].transform.position.z - 1), .5f, SumasTxt[i]);
					// The solved sum's height; entries above it are lowered later by
					// ReOrganizaPos.
					PositionY = SumasTxt[i].transform.position.y;
					ReinitContador = ReinitContadorMax;
					Reinit = true;
					ReinitObj = i;
					Correcto += 1;
					CalculadoraManager.Valor =  " ";
				}
			}
			
			// With no match, the value counts as a failure only when CalculadoraManager.EsPosible
			// returns false for it.
			if(CalculadoraManager.EsPosible(ValorCalculadora, SumarDat, MaxSumas) == false && Correcto == 0){
				CalculadoraManager.Valor =  " ";
				Fallo();
			}
			
			ContadorReiniciar = 0;
		}
	}
	
	public static void MueveSumas(){
		for(int i = 0; i < MaxSumas; i++){
				// Speed is set by the lowest sum. At the start the lowest is at y 5, so every sum
				// moves at four times the speed until that one drops below 3.
				if(SumasTxt[CalculaPosBaja()].transform.position.y < 3f){
					SumasTxt[i].transform.position = new Vector3(SumasTxt[i].transform.position.x, SumasTxt[i].transform.position.y - (Time.deltaTime * Velocidad), SumasTxt[i].transform.position.z);
				}else{
					SumasTxt[i].transform.position = new Vector3(SumasTxt[i].transform.position.x, SumasTxt[i].transform.position.y - (Time.deltaTime * Velocidad * 4), SumasTxt[i].transform.position.z);
				}
				
				
				
				// A sum falling below -5.5 is recycled to the top with no Fallo.
				if(SumasTxt[i].transform.position.y < LimiteInferior){
					ReiniciaSuma(i);
				}
		}
	}
	
	public static float CalculaPosAlta(){
		// Starts at the bottom limit, so the result is never below -5.5.
		float PosActual = LimiteInferior;
		for(int i = 0; i < MaxSumas; i++){
			if(SumasTxt[i].transform.position.y > PosActual){
				PosActual = SumasTxt[i].transform.position.y;
			}
		}
		return PosActual;
	}
	
	public static int CalculaPosBaja(){
		int PosBajaArray = 0;
		// Ties go to the later index, and if every sum is above 5, index 0 is returned.
		float PosActual = LimiteSuperior;
		for(int i = 0; i < MaxSumas; i++){
			if(SumasTxt[i].transform.position.y <= PosActual){
				PosActual = SumasTxt[i].transform.position.y;
				PosBajaArray = i;
			}
		}
		return PosBajaArray;
	}
	
	public static void ReOrganizaPos(float PosY){
		
		// The total shift is counted here and applied to every entry above PosY. For example, with
		// deltaTime 0.02 on Facil each call moves 0.08, so about 28 calls close one 2.2 slot.
		RePosCont += Time.deltaTime * (Velocidad * Turbo);
		
		for(int i = 0; i < MaxSumas; i++){
			
			if(SumasTxt[i].transform.position.y > PosY){
				SumasTxt[i].transform.position = new Vector3(SumasTxt[i].transform.position.x, SumasTxt[i].transform.position.y - (Time.deltaTime * (Velocidad * Turbo)), SumasTxt[i].transform.position.z);	
			}
		}
		
		if(RePosCont >= MultiOffset){
			RePosCont = 0f;
			RePos = false;
		}
	}
	
	public static void ReiniciaSuma(int SumaNum){
		ContadorReiniciar += 1;
		int NumeroA = UnityEngine.Random.Range(DifRndMin, DifRndMax);
		int NumeroB = UnityEngine.Random.Range(DifRndMin, DifRndMax);
		while(Utiles.inarray(NumeroA + NumeroB, SumarDat, false)){
				NumeroA = UnityEngine.Random.Range(DifRndMin, DifRndMax);
				NumeroB = UnityEngine.Random.Range(DifRndMin, DifRndMax);
		}
		// Placed one slot above the current highest sum, which keeps the 2.2 spacing.
		SumasTxt[SumaNum].transform.position = new Vector3(SumasTxt[SumaNum].transform.position.x, CalculaPosAlta() + MultiOffset, SumasTxt[SumaNum].transform.position.z);
		SumasTxt[SumaNum].GetComponent<TextMesh>().text = "" + NumeroA + "+" + NumeroB;
		SumarDat[SumaNum] = NumeroA + NumeroB;
	}
	
	public static void Acierto(){
		Debug.Log("HAS HACERTADO");
		// ComparaValor shows the success alert at the sum's position, so none is shown here.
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
