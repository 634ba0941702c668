using UnityEngine;

public class BotonFallo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		SeriesManager.Fallo();
	}

}
