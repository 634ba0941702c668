/*
 * Makes a clickable object answer a round: while UnoRepetidoManager is playing, a click compares
 * its MyValor with the shared ValorCorrecto, reports a hit or miss, then starts the next round; at
 * FinJuego it destroys itself.
 */
using UnityEngine;

public class ClicarRepetirUno : MonoBehaviour
{
    public static int ValorCorrecto;

    public int MyValor;

    void Start () 
    {
	
	}
    
    // Update is called once per frame
    void Update()
    {
        if (UnoRepetidoManager.Estado == "FinJuego")
        {
            Destroy(gameObject);
        }
	}

	void OnMouseDown ()
    {
        if (UnoRepetidoManager.Estado == "Jugando")
        {
            if (MyValor == ValorCorrecto)
            {
                UnoRepetidoManager.Acierto();
            }
            else
            {
                UnoRepetidoManager.Fallo();
            }
            UnoRepetidoManager.CanPaint = true;
            UnoRepetidoManager.EmepzarJuego();
        }
	}
}
