using UnityEngine;

/// <summary>
/// Check button for the clock game; a click submits the current hand positions.
/// </summary>
public class BotonComprobar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnMouseDown(){
			RestarHorasManager.Comprobar();
		}
}
