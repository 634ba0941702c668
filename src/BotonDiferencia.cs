using UnityEngine;

public class BotonDiferencia : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The first character of the object name must be a digit. It is the index into
	/// DiferenciaHorasManager.Posibles, 1 to 3.
	/// </summary>
	void OnMouseDown () {
		DiferenciaHorasManager.Juego (int.Parse(transform.name[0].ToString ()));
	}
}
