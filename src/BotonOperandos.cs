using UnityEngine;

public class BotonOperandos : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The first character of the object name must be a digit, the operator index 0 to 3 passed to
	/// OperandosManager.Juego.
	/// </summary>
	void OnMouseDown () {
		OperandosManager.Juego (int.Parse(transform.name[0].ToString()));
	}
}
