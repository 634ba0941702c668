using UnityEngine;

public class BotonCalculadora : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown() {
			// The button's object name must be an integer; any other name makes int.Parse throw.
			CalculadoraManager.Calculadora(int.Parse(transform.name.ToString()));
	}
}
