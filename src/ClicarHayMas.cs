/*
 * Clickable piece for the VerHayMasManager game: a click while playing records a hit or a miss,
 * depending on Ganador, then starts a new round. The object destroys itself once the state reads
 * FinJuego.
 */
using UnityEngine;

public class ClicarHayMas : MonoBehaviour
{

    public bool Ganador;
    // Use this for initialization
    void Start ()
    {
	
    }
	
    // Update is called once per frame
    void Update ()
    {
        if (VerHayMasManager.Estado == "FinJuego") {
            Destroy (gameObject);
        }		
    }

    void OnMouseDown ()
    {
        if (VerHayMasManager.Estado == "Jugando") {
            if (Ganador) {
                VerHayMasManager.Acierto ();
                VerHayMasManager.EmepzarJuego ();
            }else {
                VerHayMasManager.Fallo ();
                VerHayMasManager.EmepzarJuego();
            }
        }
    }
}
