using UnityEngine;

/// <summary>
/// Forwards calculator input to the sums game.
/// </summary>
public class Resultado : MonoBehaviour {
	public static int ValorResultado;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void EnviarResultado(int ValorCalculadora){
		// The second argument is passed to ComparaValor as Tmp.
		SumarManager.ComparaValor(ValorCalculadora, 0);
	}
	public void EnviarResultadoTmp(int ValorCalculadora){

		SumarManager.ComparaValor(ValorCalculadora, 1);
	}
	
}
