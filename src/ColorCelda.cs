using UnityEngine;

/// <summary>
/// Holds per-cell data; Col is the colour index currently shown.
/// </summary>
public class ColorCelda : MonoBehaviour {

	// Use this for initialization
    public int Col;
    public int Val;
    public int Id;
    public GameObject Objeto;
    public float PosX;
    public float PosY;
    public string Estado;
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
