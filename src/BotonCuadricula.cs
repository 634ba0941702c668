/*
 * Sends the clicked cell's name, its number, to CuadriculasManager.Juego.
 */
using UnityEngine;

public class BotonCuadricula : MonoBehaviour {

	void Start () {
	
	}
	
	void OnMouseDown() {

		CuadriculasManager.Juego(int.Parse(transform.name.ToString()));
	}


}
