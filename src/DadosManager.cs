/*
 * Runs a dice round: one to three dice are shown depending on difficulty, each face is drawn at
 * random, and the player types the counted total, which ResultadoDados passes to ComparaValor.
 * StartJuego clears the calculator, sets Estado and Dificult and calls IniciaJuego; a correct or
 * impossible entry scores the round and starts the next one the same way, while Update counts down
 * the timer and ends the game at zero.
 */
using System;
using UnityEngine;

public class DadosManager : MonoBehaviour {
	
	public static int[] ValorDados = new int[1];
	
	private int ContadorTiempo;
	
	public static float TiempoTotal;
	
	public static string Estado;
	
	private GameObject Timer;
	
	public static string Dificult;
	
	public static int ValorTotal;
	
	public static int MyID = 25;
	// Use this for initialization
	void Start () {
		Timer = GameObject.Find("Tiempo");
		GameManager.CuentaAtras();	
	}
	
	// Update is called once per frame
	void Update () {
	if(Estado == "Jugando")
		{
			ContadorTiempo = GameManager.ContadorTiempo();
	        Timer.GetComponent<TextMesh>().text = string.Empty + ContadorTiempo;
			
			if(ContadorTiempo <= 0)
			{
				GameOver();
			}
			GameManager.UpdateExterno();
		}
	}
	
	public static void IniciaJuego()
	{
		int CantidadDados = 1;
		
		GameObject Dado1 = GameObject.Find("Dado1");
		
		GameObject Dado2 = GameObject.Find("Dado2");
		
		GameObject Dado3 = GameObject.Find("Dado3");
		
		
		
		// Dice beyond the count are moved to x - 10.5, away from the played dice at x - 0.5, and
		// the shown dice are spaced vertically, e.g. y 2 and -2 for two dice; any other difficulty
		// keeps one die and leaves positions unchanged.
		if(Dificult == "Facil")
		{
			CantidadDados = 1;
			
			Dado1.transform.position = new Vector3(GameManager.PosicionPrefabsJuegos.x-0.5f, 0, GameObject.Find("Dado1").transform.position.z);
			
			Dado2.transform.position = new Vector3(GameManager.PosicionPrefabsJuegos.x-10.5f, 0, GameObject.Find("Dado2").transform.position.z);
			
			Dado3.transform.position = new Vector3(GameManager.PosicionPrefabsJuegos.x-10.5f, -3, GameObject.Find("Dado3").transform.position.z);

		}
		else if(Dificult == "Normal")
		{
			CantidadDados = 2;
			
			Dado1.transform.position = new Vector3(GameManager.PosicionPrefabsJuegos.x-0.5f, 2, GameObject.Find("Dado1").transform.position.z);		
			
			Dado2.transform.position = new Vector3(GameManager.PosicionPrefabsJuegos.x-0.5f, -2, GameObject.Find("Dado2").transform.position.z);
			
			Dado3.transform.position = new Vector3(GameManager.PosicionPrefabsJuegos.x-10.5f, -3, GameObject.Find("Dado3").transform.position.z);
		}
		else if(Dificult == "Dificil")
		{
			CantidadDados = 3;		
			
			Dado1.transform.position = new Vector3(GameManager.PosicionPrefabsJuegos.x-0.5f, 3, GameObject.Find("Dado1").transform.position.z);		
			
			Dado2.transform.position = new Vector3(GameManager.PosicionPrefabsJuegos.x-0.5f, 0, GameObject.Find("Dado2").transform.position.z);
			
			Dado3.transform.position = new Vector3(GameManager.PosicionPrefabsJuegos.x-0.5f, -3, GameObject.Find("Dado3").transform.position.z);
		}
		
		
		
		Dado1.animation.Play("ApareceDado");
		Dado2.animation.Play("ApareceDado");
		Dado3.animation.Play("ApareceDado");
		
		ValorTotal = 0;
		// ComparaValor replaces this with ValorTotal before EsPosible reads it.
		ValorDados[0] = -999;
		
		for(int cont = 0; cont<CantidadDados; cont++)
		{
			int Aleatorio = UnityEngine.Random.Range(1, 7);
			
			GameObject Clon = GameObject.Find("Dado"+(cont+1));
			
			Clon.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Logica/Dados/"+Aleatorio);
			
			// Texture number n counts as 7 - n, e.g. texture 2 adds 5; each die adds 1 to 6, so
			// three dice total 3 to 18.
			if(Aleatorio == 1)
			{
				Aleatorio = 6;
			}
			else if(Aleatorio == 2)
			{
				Aleatorio = 5;
			}
			else if(Aleatorio == 3)
			{
				Aleatorio = 4;
			}
			else if(Aleatorio == 4)
			{
				Aleatorio = 3;
			}
			else if(Aleatorio == 5)
			{
				Aleatorio = 2;
			}
			else if(Aleatorio == 6)
			{
				Aleatorio = 1;
			}
			
			ValorTotal = ValorTotal + Aleatorio;
			
		}
		
		Debug.Log("ValorTotal = "+ValorTotal);
	}
	
	public static void StartJuego(string Dificultad)
	{
		CalculadoraManager.Valor = " ";
		
		Estado = "Jugando";
		
		Dificult = Dificultad;
	
		IniciaJuego();
	}
	
	/// <summary>
	/// A matching entry scores a hit and an entry that EsPosible rejects scores a miss; either way
	/// the calculator is cleared and StartJuego draws new dice. Any other entry stays in
	/// CalculadoraManager.Valor without scoring.
	/// </summary>
	public static void ComparaValor(int Valor)
	{
		
		if(Estado == "Jugando")
		{
			Debug.Log("Valor = "+Valor);
			ValorDados[0] = ValorTotal;
			
			if(Valor == ValorTotal)
			{
				CalculadoraManager.Valor = " ";
				Acierto();
				StartJuego(Dificult);
			}
			else if(!CalculadoraManager.EsPosible(Valor,ValorDados,1))
			{
				Fallo();
				CalculadoraManager.Valor = " ";
				StartJuego(Dificult);
			}
		}
	}
	
	public static void Juego(int Num){
	}
	
	public static void Acierto()
	{
        Debug.Log("HAS HACERTADO");
		GameManager.AlertaAcierto();
		GameManager.SumaAcierto(0, MyID);
	}
	
	public static void Fallo()
	{
		Debug.Log("HAS FALLADO");
		GameManager.AlertaFallo();
		GameManager.SumaFallo(0, MyID);
	}
	
	public static void GameOver()
	{
		Estado = "FinJuego";
		GameManager.GameOver();
	}
}
