using UnityEngine;

/// <summary>
/// Relays the calculator's value to the dice game.
/// </summary>
public class ResultadoDados : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void EnviarResultado(int ValorCalculadora) 
	{
		DadosManager.ComparaValor(ValorCalculadora);
	}
}
