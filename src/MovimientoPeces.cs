/*
 * Moves one fish sideways at its given speed each frame, destroys it once it passes the far edge
 * of the play area, and decrements the shared TotalPeces count, which triggers
 * CuantosHayManager.ActivarBotones at zero.
 */
using UnityEngine;

public class MovimientoPeces : MonoBehaviour {

	public float NumeroAleatorio;
	public int Direccion;

	public static int TotalPeces;


	// Use this for initialization
	void Start () {
		// Mirrors direction 2 fish horizontally so they face the way they swim.
		if (Direccion == 2) {
			this.gameObject.transform.localScale = new Vector3(this.gameObject.transform.localScale.x * -1, this.gameObject.transform.localScale.y, this.gameObject.transform.localScale.z);
		}
	}
	
	// Update is called once per frame (derecha = 1 y (Positivo), izquierda = 2 (Negativo))
	void Update () {

		if (Direccion == 1) {
			transform.Translate (Vector3.right * NumeroAleatorio * Time.deltaTime); 

			Vector3 posicion = gameObject.transform.position;

			if (posicion.x < GameManager.PosicionPrefabsJuegos.x-8){
				GameObject.Destroy(gameObject);
				TotalPeces--;
			}

		} else {
			transform.Translate (Vector3.left * NumeroAleatorio * Time.deltaTime);

			if(gameObject.transform.position.x > GameManager.PosicionPrefabsJuegos.x+3){
				GameObject.Destroy(gameObject);
				TotalPeces--;
			}
		}
		if (TotalPeces <= 0) {
	
			CuantosHayManager.ActivarBotones ();
		}

	}
}
