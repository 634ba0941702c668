using UnityEngine;

public class BotonesIgualODiferente : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		// The first character of the button's name must be a digit: 1 means "same", 2 means
		// "different".
		IgualODiferenteManager.Juego(int.Parse(transform.name[0].ToString()));
	}
}
