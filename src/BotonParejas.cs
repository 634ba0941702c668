using UnityEngine;

/// <summary>
/// The first two characters of the name must form an integer card index.
/// </summary>
public class BotonParejas : MonoBehaviour {

    // Use this for initialization
	void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
        


    }

    void OnMouseDown(){
        // Names shorter than two characters make Substring throw.
        ParejasManager.Juego(int.Parse(transform.name.Substring(0,2)));

    }
}
