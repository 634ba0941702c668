using UnityEngine;

/// <summary>
/// Card data with an Id, a Tipo, its object and a state string.
/// </summary>
public class Carta : MonoBehaviour {

	// Use this for initialization
    public int Id;
    public int Tipo;
    public GameObject Objeto;
    public string Estado;
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
