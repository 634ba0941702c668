/*
 * Sends the clicked button's name, a sphere index, to AgujeroNegroManager.Seleccionar.
 */
using UnityEngine;

public class BotonSeleccion : MonoBehaviour {
	
	void Start () {
	
	}

	void Update () {
	
	}

	void OnMouseDown() {
		AgujeroNegroManager.Seleccionar((int.Parse(transform.name.ToString())));
	}
}
