using UnityEngine;

/// <summary>
/// The cell's name is its linear index, set when the grid is built.
/// </summary>
public class BotonPantallaColor : MonoBehaviour {

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        // Throws if the name is not a plain integer.
        PantallaColorManager.Juego(int.Parse(transform.name));
    }
}
