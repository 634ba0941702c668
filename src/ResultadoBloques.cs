using UnityEngine;

/// <summary>
/// Relays the calculator's value to the block game.
/// </summary>
public class ResultadoBloques : MonoBehaviour
{
	public static int ValorResultado;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void EnviarResultado( int ValorCalculadora) 
	{
		ContarBloquesManager.ComparaValor(ValorCalculadora,0);
	}
	
	/// <summary>
	/// The second argument is passed but isn't read by ComparaValor.
	/// </summary>
	public void EnviarResultadoTmp( int ValorCalculadora) 
	{
		ContarBloquesManager.ComparaValor(ValorCalculadora, 1);
	}
}
