using UnityEngine;

public class ClicarBolas : MonoBehaviour {
	
	/// <summary>
	/// Static, so the expected-next count is shared by every balloon; it is reset after a full
	/// sequence, a mistake or the end of the game.
	/// </summary>
	private static int NumeroClics = 0;
	public int NumeroArray;
	public int TotalGlobos;
	
	// Update is called once per frame
	void Update () {
		if(OrdenarBolasManager.Estado == "FinJuego"){
			NumeroClics = 0;
			Destroy(transform.parent.gameObject);	
		}
	}
	
	void OnMouseDown() {
		if(OrdenarBolasManager.Estado == "Jugando"){
			SoundManager.GetInstance().PlayEffect("SonidosGenerales/Boton",1);
		// A balloon counts only when its NumeroArray equals the number of balloons popped so far,
		// enforcing click order from 0.
		if(NumeroArray == NumeroClics) {
			NumeroClics++;
			Destroy(this.transform.parent.gameObject);
				// The last index is TotalGlobos - 1; popping it completes the set and lets the
				// manager create a new one.
				if(NumeroArray == TotalGlobos - 1){
					NumeroClics = 0;
					OrdenarBolasManager.Acierto();
					OrdenarBolasManager.PuedoCrear = true;
				}
			}
			else {
				NumeroClics = 0;
				OrdenarBolasManager.BorrarGlobos();
				OrdenarBolasManager.Fallo();
				OrdenarBolasManager.PuedoCrear = true;
			}
		}
	}
}
