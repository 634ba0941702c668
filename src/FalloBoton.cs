using UnityEngine;

public class FalloBoton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		SumaFormasManager.Fallo();
	}

}
