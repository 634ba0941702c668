using UnityEngine;

/// <summary>
/// Tutorial script; Suena plays the standard button sound.
/// </summary>
public class CualNoSuenaTuto : MonoBehaviour {

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    private void Suena()
    {
        SoundManager.GetInstance().PlayEffect("SonidosGenerales/Boton", 1f);
    }
}
