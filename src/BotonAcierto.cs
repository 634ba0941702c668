using UnityEngine;

public class BotonAcierto : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		SeriesManager.Acierto();
	}

}
