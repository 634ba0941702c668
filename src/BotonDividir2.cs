using UnityEngine;

public class BotonDividir2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		if(transform.name == "FechaDer"){
			// Right arrow sends 0 and left arrow sends 1; these must match the Tipo values in
			// Dividir2Manager.
			Dividir2Manager.Juego(0);
		}else if(transform.name == "FechaIzq"){
			Dividir2Manager.Juego(1);
		}
	}
}
