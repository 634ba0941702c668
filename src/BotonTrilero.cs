using UnityEngine;

public class BotonTrilero : MonoBehaviour {

    public BotonTrilero() { }

	// Use this for initialization
	void Start () 
	{
	
	}
	

	// OnMouseDown
	void OnMouseDown () 
	{

        // The button's name must start with a digit; that digit is the number passed to
        // TrilerosManager.Juego.
        TrilerosManager.Juego(int.Parse(transform.name[0].ToString()));
	}
}
