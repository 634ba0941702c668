using UnityEngine;

public class AciertoBoton : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		SumaFormasManager.Acierto();
	}

}
