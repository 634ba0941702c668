using UnityEngine;

public class TutoBuscarTopos : MonoBehaviour
{
    //Cambiar la textura de topos, de cabezon a topo agachado
    void ChangeTopoNull()
    {
        gameObject.renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Percepcion/Trileros/TopoSecreto");
    }

    //Cuando le de al topo correcto ponemos la textura del buho.
    void ChangeToBuho()
    {
        gameObject.renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Memoria/Simon/9");
    }

    //Escribir el texto de la concha en el memory
    void EscribirTexto(string Texto)
    {
        gameObject.GetComponent<TextMesh>().text = Texto;
    }

    //Giro de cocha para sacar la perla la perla
    void GirarConcha(int Vuelta)
    {
        //primera vuelta
        if (Vuelta == 1)
        {
            gameObject.renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Percepcion/Trileros/concha1");
            // Needs a child named Perla with a renderer.
            gameObject.transform.Find("Perla").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Percepcion/Trileros/perla");
        }
        else
        {
            gameObject.renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Percepcion/Trileros/cocha2");
            gameObject.transform.Find("Perla").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/trns");
        }
    }

    void CambiarColor()
    {
        // Darkens to 20 % grey while keeping the colour fully opaque.
        gameObject.renderer.material.color = new Color(0.2f, 0.2f, 0.2f, 1f);
    }

    void AutoDestroy()
    {
        Destroy(gameObject);
    }

    void SigueGirando()
    {
        //Girar sigue
        gameObject.animation.Play("GiroRayos");
    }

    //Cuando acaba de girar el objeto, aepzamos el juego para ello llamamos metoco de BotonesMenu
    void AcabaIntro()
    {
        // The match starts only while PantallaMenu is 0. Otherwise the intro end does nothing.
        if (BotonesMenu.PantallaMenu == 0)
        {
            Debug.Log("ENTRAAQUIII");
            BotonesMenu.IniciarPartida();
        }

    }

    //Sonido purpurina
    void SonidoEstrellas()
    {
        SoundManager.GetInstance().PlayEffect("SonidosGenerales/Purpurina", 0.2f);
    }

    //Sonido letras
    void SondioLetras()
    {
        SoundManager.GetInstance().PlayEffect("SonidosGenerales/LetrasBum", 0.6f);
    }

    //Sonido focos
    void SondioFocos()
    {
        SoundManager.GetInstance().PlayEffect("SonidosGenerales/FocosBum", 1f);
    }
}
