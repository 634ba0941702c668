using UnityEngine;

/// <summary>
/// An answer button. Only buttons marked Activo respond, and SoyVerdadero marks the correct one.
/// </summary>
public class BotonBalanza : MonoBehaviour {
	
	public bool SoyVerdadero;
	public bool Activo;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		if(BalanzaManager.Estado == "Jugando" && Activo){
			if(SoyVerdadero)
			{
				BalanzaManager.Acierto();
			}
			else
			{
				BalanzaManager.Fallo();
			}
			
			// Every click, right or wrong, starts a new round.
			BalanzaManager.IniciaBalanza();
		}
	}
}
