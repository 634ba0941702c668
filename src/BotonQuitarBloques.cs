/*
 * Clicking this object passes its whole name, parsed as an integer, to QuitarBloquesManager.Juego.
 */
using UnityEngine;

public class BotonQuitarBloques : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	
	void OnMouseDown () {
		QuitarBloquesManager.Juego (int.Parse(transform.name.ToString()));
	}
}
