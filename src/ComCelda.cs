using UnityEngine;

public class ComCelda : MonoBehaviour {
	public string Tipo;
	/// <summary>
	/// Col 0 marks an empty grid slot. The manager sets 1 whenever a tile is placed there.
	/// </summary>
	public int Col;
	public int Val;
	public int Id; //Por el momento no se usa, para facilitar futuras posibles animaciones. El Id es el número de celda
	public GameObject Objeto;
	public float PosX;
	public float PosY;
	public string Estado;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}
