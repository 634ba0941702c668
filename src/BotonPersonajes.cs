public class BotonPersonajes : UnityEngine.MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The parent object's name must be a plain integer index into Boton.
	/// </summary>
	void OnMouseDown() {
		PersonajeVistoManager.Juego(int.Parse(transform.parent.name.ToString()));
	}
}
