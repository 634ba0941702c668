using UnityEngine;

public class TiempoInicioPrefab : MonoBehaviour
{
    //Numero que empezara a restarse en 1
    private int NumeroTiempo;

    void Start()
    {
        // Starts at 4 because RestarTiempo decrements before painting, so the first number shown
        // is 3.
        NumeroTiempo = 4;
    }

    void AcabaTiempo()
    {
        //Metodo de game para iniciar juego, se enviar el juego actual y la dificultad de este
        GameManager.IniciaJuego(GameManager.JuegoActual, GameManager.DificultadActual);

        // The game is started before the countdown prefab removes itself.
        Destroy(transform.parent.gameObject);
    }

    //Funcion que cambia la textura del prefab
    void PintarNumero()
    {
        //Cambiar textura de la cuenta atras
        gameObject.renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Menu/Tiempo/" + NumeroTiempo);

        //Sonido de la cuenta atras, con audio de cuenta
        if (NumeroTiempo == 3)
        {
            SoundManager.GetInstance().PlayEffect("SonidosGenerales/3", 0.6f);
        }
        else if (NumeroTiempo == 2)
        {
            SoundManager.GetInstance().PlayEffect("SonidosGenerales/2", 0.6f);
        }
        else if (NumeroTiempo == 1)
        {
            SoundManager.GetInstance().PlayEffect("SonidosGenerales/1", 0.6f);
        }

        //Dice la explicacion
        AnimacionBoca.SayNumberPresentador(NumeroTiempo);
    }

    void RestarTiempo()
    {
        NumeroTiempo--;

        PintarNumero();
    }
}
