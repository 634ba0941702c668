using UnityEngine;

public class ComBoton : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnMouseDown()
	{
		// The object name must be the numeric cell index given when the grid is built.
		CombinacionesManager.Juego(int.Parse(transform.name));
	}

}
