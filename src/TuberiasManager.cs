using UnityEngine;

public class TuberiasManager : MonoBehaviour {

	private int ContadorTiempo;
	public static string Estado;
	private GameObject Timer;
	public static float TiempoTotal;
	public static string Dificult;

	void Start () {
		Timer = GameObject.Find("Tiempo");
		GameManager.CuentaAtras();
	}
	// Update is called once per frame
	void Update () {
		if(Estado == "Jugando")
		{	
			GameManager.UpdateExterno();
			ContadorTiempo = GameManager.ContadorTiempo();
			Timer.GetComponent<TextMesh>().text = "" + ContadorTiempo;
			//Acaba el juego cuando se termina el tiempo
			if (ContadorTiempo <= 0)
			{
				// Sets a different end state from the other games.
				Estado = "GameOver";
				GameManager.GameOver();
			}
		}
	}
	public static void IniciaJuego()//aqui se lee la dificultad y se inicia el juego
	{
	}
	
	public static void StartJuego(string Dificultad)
	{
		Estado = "Jugando";
		Dificult = Dificultad;
		IniciaJuego();
	}
	
	/// <summary>
	/// Empty, so a click on the pipes board has no effect.
	/// </summary>
	public static void Juego(int Num)
	{
	}
	
	/// <summary>
	/// Shows the alert but does not add to the score, unlike the other games.
	/// </summary>
	public static void Acierto()
	{
		if(Estado == "Jugando")
		{
			GameManager.AlertaAcierto();
		}
	}
	
	public static void Fallo()
	{
		if(Estado == "Jugando")
		{
			GameManager.AlertaFallo();
		}
	}

}
