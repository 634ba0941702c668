/*
 * Sends a prank to another player: IniciaEnviarTipoBroma must run first to store the target in
 * JuegadorActual, then EnviarTipoBroma sends the message and charges Jugadores[0] one chip.
 */
using UnityEngine;

public class MenuBroma : MonoBehaviour {
	
	public static int Jugador;
	public static string Nombre;
	public static Jugador JugadorActual;
	
	void Start () {
		
	}
	
	void Update () {
	
	}
	
	public static void IniciaEnviarTipoBroma(int Jugador){
		
		Debug.Log("NOMBRE JUGADOR: " + Jugador);
		
		JugadorActual = GameManager.GetJuegadorPorPosicion(Jugador);
		
	}
	
	public static void EnviarTipoBroma(int rand){
		
		// Pipe-separated fields: kind, sender id, target id, prank number.
		string MiMensaje = "Broma"+"|"+GameManager.Jugadores[0].IdentificadorMutiplayer + "|" + JugadorActual.IdentificadorMutiplayer + "|" + rand;
		
		GameManager.SendMessageMultiplayer(MiMensaje);
		
		
		GameManager.Jugadores[0].RestarFichas(1);

		SoundManager.GetInstance().PlayEffect("SonidosGenerales/risa", 1);
		
		Playtomic.Log.CustomMetric("UsarCerebro","Broma" + rand);
		
	}
	
}
