using UnityEngine;

/// <summary>
/// Abandons the current attempt, which counts as a miss.
/// </summary>
public class BotonReset : MonoBehaviour {

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        PantallaColorManager.Reset();
    }
}
