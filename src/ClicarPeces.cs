/*
 * Click handler for a counting-game item: while that game runs, a click scores a hit if Ganador is
 * true on this object, otherwise a miss, then starts the next round.
 */
using UnityEngine;

public class ClicarPeces : MonoBehaviour {
	
	public bool Ganador;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void CalcularBotonCorrecto()
	{
	}
	
	void OnMouseDown()
	{
		if(CuantosHayManager.Estado == "Jugando")
		{
			if(Ganador)
			{
				Debug.Log("PULSO AQUI EN EL CORRECTO");
				CuantosHayManager.Acierto();
				CuantosHayManager.EmepzarJuego();
			}
			else
			{
				Debug.Log("HE FALLADO");
				CuantosHayManager.Fallo();
				CuantosHayManager.EmepzarJuego();
			}
		}
	}
	
}
