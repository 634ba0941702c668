using UnityEngine;

public class ScriptAnimaciones : MonoBehaviour
{

    public GameObject Particulas;
    /// <summary>
    /// Shared by every instance, and only the object named Jugador1 reads them. NextCategoria is
    /// checked before ExitGame.
    /// </summary>
    public static bool NextCategoria;
    public static bool ExitGame;
    /// <summary>
    /// A single timer serves both flags. It is reset to 0 each time one of them fires after
    /// FinContador seconds.
    /// </summary>
    private static float Contador;
    private static float FinContador = 3f;
    private static GameObject NombreTuto;
    public static int ValorJugadorGanador;

    private void EliminarPadre()
    {
        Destroy(transform.parent.gameObject);
    }
    private void EliminarPrefab()
    {
        Destroy(gameObject);
    }

    private void EliminarConParticulas()
    {
        // The particles are created before the parent is destroyed, at this object's position.
        Instantiate(Particulas, gameObject.transform.position, Quaternion.Euler(90, 180, 0));
        Destroy(transform.parent.gameObject);
    }

    private void InstanciarParticulas1()
    {
        // Spawns 0.2 units closer along -z than this object.
        Instantiate(Resources.Load("Prefabs/PrefabsComunes/Billetes1"), new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 0.2f), Quaternion.Euler(0, 0, 0));
    }

    private void InstanciarParticulas2()
    {
        Instantiate(Resources.Load("Prefabs/PrefabsComunes/Billetes2"), new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 0.2f), Quaternion.Euler(0, 0, 0));
    }

    private void CrearTutorial()
    {
        GameObject PrefabInstanciado;
        // The game at Juegos[8] gets its own position and rotation for the tutorial prefab.
        if (GameManager.JuegoActual != GameManager.Juegos[8].Nombre)
        {
            PrefabInstanciado = (GameObject)Instantiate(Resources.Load("Prefabs/Tutoriales/" + GameManager.CategoriaActual + "/" + GameManager.DameIJuego(GameManager.JuegoActual)), new Vector3(GameManager.PosicionPrefabsJuegos.x - 1f, -1, 1.5f), Quaternion.Euler(0, 0, 0));
        }
        else
        {
            PrefabInstanciado = (GameObject)Instantiate(Resources.Load("Prefabs/Tutoriales/" + GameManager.CategoriaActual + "/" + GameManager.DameIJuego(GameManager.JuegoActual)), new Vector3(GameManager.PosicionPrefabsJuegos.x + .4551086f, 1.899251f, 4.596319f), Quaternion.Euler(27.13628f, 22.45999f, 0f));
        }
        // The parent needs a child named TutorialName with a TextMesh.
        transform.parent.gameObject.transform.Find("TutorialName").GetComponent<TextMesh>().text = GameManager.Juegos[GameManager.DameIJuego(GameManager.JuegoActual)].NombreOriginal;

        //Tamaño del prefab
        PrefabInstanciado.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);

        // EliminarTutorial finds the prefab by this exact name. JuegoActual must not change
        // between creating and removing the tutorial, or the lookup misses it.
        PrefabInstanciado.name = "Tutorial" + GameManager.DameIJuego(GameManager.JuegoActual);
    }

    //Cuando dejo un tutorial, eliminar al prefab de la escena
    private void EliminarTutorial()
    {
        // GameObject.Find returns null when nothing has this name.
        NombreTuto = GameObject.Find("Tutorial" + GameManager.DameIJuego(GameManager.JuegoActual).ToString());
        transform.parent.gameObject.transform.Find("TutorialName").GetComponent<TextMesh>().text = string.Empty;
        Destroy(NombreTuto);
    }

    private void Update()
    {

        //Evento controlado por el jugador 1, controla el cambio de categoria
        if (gameObject.name == "Jugador1")
        {
            if (NextCategoria)
            {
                Debug.Log("SIGUIENTE CATEGORIA");
                // Adds real seconds, so the change fires about 3 s after the flag is set, whatever
                // the frame rate.
                Contador += 1f * Time.deltaTime;
                if (Contador >= FinContador)
                {
                    Contador = 0;
                    GameManager.SiguienteCategoria();
                    // Clearing the flag stops the action from firing again on the next frame.
                    NextCategoria = false;
                }
            }
            else if (ExitGame)
            {
                Debug.Log("FIN ENTRENAMIENTO");
                Contador += 1f * Time.deltaTime;
                if (Contador >= FinContador)
                {
                    Contador = 0;
                    GameManager.VolverSeleccionMenu();
                    ExitGame = false;
                }
            }
        }
    }

    //Método que instanciará el personaje que selecciona el jugador en el concurso
    private void CargarMiPersonaje()
    {
        GameObject PrefabInstanciado;

        //Obtener boton
        PrefabInstanciado = (GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/PulsadorConcurso"),
            new Vector3(13.47f, -6.6f, 7f), Quaternion.Euler(90, 180, 0));

        //Tamaño del Boton
        PrefabInstanciado.transform.localScale = new Vector3(0.4111164f, 0.1388923f, 0.8326685f);

        //Instanciar su modeloide personaje
        GameManager.Jugadores[ValorJugadorGanador].Person.InstanciarPersonaje(new Vector3(13.38375f,-0.4232199f,7.3f));
    }

    //Método para cargar los valores de tipo fichero y el activar el multijugador
    private void CargarValoresMenu()
    {
        Debug.Log("GameManager.TipoJuego " + GameManager.TipoJuego);
        // Only the exact string "Entrenamiento" selects the training path. Any other value loads
        // the started menu.
        if (GameManager.TipoJuego == "Entrenamiento")
        {
            BotonesMenu.SeleccionarJuegoCategoria(3);
        }
        else
        {
            BotonesMenu.CargarMenuIniciado();
        }
    }

    //Método que escribe en un textMesh su valor
    private void EscribirAnimacion(string Value)
    {
        gameObject.GetComponent<TextMesh>().text = Value;
    }

    //Método que pone el sonido de error
    private void SonidoError()
    {
        SoundManager.GetInstance().PlayEffect("SonidosGenerales/Fallo", 0.6f);
    }

    //Método que gira la camara boca abajo
    private void GirarCamaraReves()
    {
        // Relies on the camera object keeping the name "Main Camera". GameObject.Find returns null
        // otherwise, and the next line throws.
        GameObject CamaraMain = GameObject.Find("Main Camera");

        CamaraMain.transform.rotation = Quaternion.Euler(0, 0, -180);
    }

    //Método que pone la camara de forma normal
    private void GirarCamaraNormal()
    {
        GameObject CamaraMain = GameObject.Find("Main Camera");

        CamaraMain.transform.rotation = Quaternion.Euler(0, 0, 0);
    }

    //Método que te intancia una particula de tomate
    private void InstanciaTomate()
    {
        GameObject PrefabInstanciado = (GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/Bromas/PartTomate"),
            new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 2), Quaternion.Euler(0, 0,0));
    }

    //En esta broma llamo a esta funcion a la que le meto la animacion VibrarCam
    private void VibrarCamara()
    {
        
        GameObject CamaraMain = GameObject.Find("Main Camera");

        AnimationClip AnimationClipToAdd = Resources.Load("Prefabs/PrefabsComunes/Bromas/Bromas/AnimPutadas/Putada3") as AnimationClip;
        CamaraMain.AddComponent<Animation>();
        // The clip is registered under the name that Play uses on the next line.
        CamaraMain.GetComponent<Animation>().animation.AddClip(AnimationClipToAdd, "Putada3");
        CamaraMain.animation.Play("Putada3");
    }

    //Paro la animacion de la camara
    private void PararVibrarCamara()
    {
        GameObject CamaraMain = GameObject.Find("Main Camera");
        // Stops every animation playing on the camera, not just Putada3.
        CamaraMain.animation.Stop();
    }

    //Instancio una horda de bichos
    private void CrearBichos()
    {
        int MaxBichos=6;
        // Four groups of MaxBichos are spawned, 24 with the value 6. Each group has its own area,
        // rotation and name prefix, Bicho1 to Bicho4 followed by the loop index.
        for(int i=0;i<MaxBichos;i++)
        {
            //Valor aleatorio entre 8 y 16
            float ValX = UnityEngine.Random.Range(8, 17);

            //Valor aleatorio entre -4 y 4
            float ValY = UnityEngine.Random.Range(-4, 4);

            //Valor aleatorio para seleccionar al bicho
            int Aleatorio = UnityEngine.Random.Range(1, 4);//Saldra un valor entre 1 y 3
            string Bicho = string.Empty;

            if (Aleatorio == 1)
            {
                Bicho = "Hormiga";
            }
            else if (Aleatorio == 2)
            {
                Bicho = "Cuca1";
            }
            else if (Aleatorio == 3)
            {
                Bicho = "Cuca2";
            }

            //Instanciar prefab con efecto
            GameObject PrefabInstanciado = (GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/Bromas/Bromas/" + Bicho),
                 new Vector3(GameManager.PosicionPrefabsJuegos.x + ValX, ValY, 2), Quaternion.Euler(0, 90, -90));

            PrefabInstanciado.name = "Bicho1" + i;
        }

        for (int i = 0; i < MaxBichos; i++)
        {
            float ValX = UnityEngine.Random.Range(-9, -18);

            //Valor aleatorio entre -4 y 4
            float ValY = UnityEngine.Random.Range(-4, 4);

            //Valor aleatorio para seleccionar al bicho
            int Aleatorio = UnityEngine.Random.Range(1, 4);//Saldra un valor entre 1 y 3
            string Bicho = string.Empty;

            if (Aleatorio == 1)
            {
                Bicho = "Hormiga";
            }
            else if (Aleatorio == 2)
            {
                Bicho = "Cuca1";
            }
            else if (Aleatorio == 3)
            {
                Bicho = "Cuca2";
            }

            //Instanciar prefab con efecto
            GameObject PrefabInstanciado = (GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/Bromas/Bromas/" + Bicho),
                 new Vector3(GameManager.PosicionPrefabsJuegos.x + ValX, ValY, 2), Quaternion.Euler(0, 270, 90));

            PrefabInstanciado.name = "Bicho2" + i;
        }

        for (int i = 0; i < MaxBichos; i++)
        {
            //Valor aleatorio entre -6 y 6
            float ValX = UnityEngine.Random.Range(-6, 6);

            //Valor aleatorio entre -15 y -6
            float ValY = UnityEngine.Random.Range(-6, -15);

            //Valor aleatorio para seleccionar al bicho
            int Aleatorio = UnityEngine.Random.Range(1, 4);//Saldra un valor entre 1 y 3
            string Bicho = string.Empty;

            if (Aleatorio == 1)
            {
                Bicho = "Hormiga";
            }
            else if (Aleatorio == 2)
            {
                Bicho = "Cuca1";
            }
            else if (Aleatorio == 3)
            {
                Bicho = "Cuca2";
            }

            //Instanciar prefab con efecto
            GameObject PrefabInstanciado = (GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/Bromas/Bromas/" + Bicho),
                 new Vector3(GameManager.PosicionPrefabsJuegos.x + ValX, ValY, 2), Quaternion.Euler(90, 180, 0));

            PrefabInstanciado.name = "Bicho3" + i;
        }

        for (int i = 0; i < MaxBichos; i++)
        {
            //Valor aleatorio entre -6 y 6
            float ValX = UnityEngine.Random.Range(-6, 6);

            //Valor aleatorio entre 6 y 15
            float ValY = UnityEngine.Random.Range(6, 15);

            //Valor aleatorio para seleccionar al bicho
            int Aleatorio = UnityEngine.Random.Range(1, 4);//Saldra un valor entre 1 y 3
            string Bicho = string.Empty;

            if (Aleatorio == 1)
            {
                Bicho = "Hormiga";
            }
            else if (Aleatorio == 2)
            {
                Bicho = "Cuca1";
            }
            else if (Aleatorio == 3)
            {
                Bicho = "Cuca2";
            }

            //Instanciar prefab con efecto
            GameObject PrefabInstanciado = (GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/Bromas/Bromas/" + Bicho),
                 new Vector3(GameManager.PosicionPrefabsJuegos.x + ValX, ValY, 2), Quaternion.Euler(-90, 0, 0));

            PrefabInstanciado.name = "Bicho4" + i;
        }
    }


    //En esta broma fuerzo con estas dos funciones el Fallo, la primera suena el sonido y la segunda pinta errores
    private void ForzarFalloBroma()
    {
        GameManager.AlertaFallo(); 
        // The failure is counted for player 0 on the current game.
        GameManager.SumaFallo(0, GameManager.DameIJuego(GameManager.JuegoActual));
    }

    //En esta broma destruyo el prefab
    private void EliminarPadreBromas()
    {
        string Mens;
        // The message has the form FinBroma|<identifier> and uses player 0's multiplayer
        // identifier.
        Mens="FinBroma|" + GameManager.Jugadores[0].IdentificadorMutiplayer;
        GameManager.SendMessageMultiplayer(Mens);
        // Broma is reset to 0 before the prank object is destroyed.
        GameManager.Jugadores[0].Broma=0;
        Destroy(transform.parent.gameObject);
    }
}
