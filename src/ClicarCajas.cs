/*
 * Click handler for a coin box: while the coin game runs, a click scores a hit if this object is
 * named "Caja" plus the winning box number, then starts the next round.
 */
using UnityEngine;

public class ClicarCajas : MonoBehaviour {

	public int Ganador;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CalcularBotonCorrecto()
	{
		Debug.Log("MI NOMBRE "+gameObject.name+"    YoGano? "+Ganador);
	}

	void OnMouseDown()
	{
		if(MonedasManager.Estado == "Jugando")
		{
			if((gameObject.name == "Caja"+Ganador))
			{
				MonedasManager.Acierto();
				MonedasManager.EmpezarJuego();
			}
			else
			{
				MonedasManager.Fallo();
				MonedasManager.EmpezarJuego();
			}
		}
	}

}
