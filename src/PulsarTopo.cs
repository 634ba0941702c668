/*
 * Answer button for the mole game: a click while the manager is "Jugando" scores a hit when
 * Correcto is set, otherwise a miss.
 */
using UnityEngine;

public class PulsarTopo : MonoBehaviour {

	// Use this for initialization
    public bool Correcto;
	void Start () {
        Debug.Log("EL CORRECTO ES: "+Correcto+"    DEL OBJETO: "+gameObject.transform.Find("Cara").renderer.material.mainTexture.name);
	}
	
	// Update is called once per frame
	void Update () {
        if (CualNoSuenaManager.Estado == "FinJuego") {
			Destroy (transform.parent.gameObject);
		}
	}

    void OnMouseDown()
    {
        
        if (CualNoSuenaManager.Estado == "Jugando") {
            if (Correcto)
            {
                CualNoSuenaManager.Acierto();
            }
            else
            {
                CualNoSuenaManager.Fallo();
            }

            // Clears moles and buttons and re-arms the manager's delay before the next round.
            CualNoSuenaManager.EmpezarJuego();
        }
    }
}
