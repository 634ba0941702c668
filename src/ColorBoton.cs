using UnityEngine;

public class ColorBoton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{

		// The first character of the object's name must be a digit 0 to 3 and becomes the colour
		// index; a name such as "2C" picks colores[2].
		FloodFillManager.Juego(int.Parse(transform.name[0].ToString()));
	}



}
