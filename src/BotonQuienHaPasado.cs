public class BotonQuienHaPasado : UnityEngine.MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The parent object's name must be a plain integer, used as the answer index.
	/// </summary>
	void OnMouseDown() {
		QuienHaPasadoManager.Juego(int.Parse(transform.parent.name.ToString()));
	}
}
