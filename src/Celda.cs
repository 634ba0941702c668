using UnityEngine;

/// <summary>
/// Data for one grid cell. No logic of its own.
/// </summary>
public class Celda : MonoBehaviour
{
	public string Tipo;
	public int Col;
	public GameObject Objeto;
	public float PosX;
	public float PosY;
	public string Estado;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
