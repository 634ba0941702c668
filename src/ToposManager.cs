using UnityEngine;

/// <summary>
/// Whack-a-mole game: three target faces are picked, and moles with random faces appear in six
/// fixed holes, redrawn every FinPuedoCrear seconds.
/// </summary>
public class ToposManager : MonoBehaviour {

    public static string Estado;
    public static string Dificultad;
    private static int NumTopos;
    // Tiempo total del juego
    public static float TiempoTotal;
    private static GameObject Timer;
    // Contador del tiempo en una variable
    private int ContadorTiempo;
    private static int TexturaTopo;
    private static int MinTopos;
    private static int MaxTopos;
    /// <summary>
    /// Seconds since the last spawn; PuedoCrear is a float timer here, not a flag.
    /// </summary>
    public static float PuedoCrear;
    public static float FinPuedoCrear;
    /// <summary>
    /// Random.Range(1, 12) excludes 12, so face textures 1 to 11 are used.
    /// </summary>
    public static int MaximoImagenes = 12;
    // Array en el que se guardan los datos de los topitos
    public static int[] ArrayTopos = new int[25];
    // Array de posiciones fijas que existiran en la pantalla
    private static Vector3[] ArrayPosiciones = new Vector3[6];
    // Array de tres posiciones que cambiaran y se antepondran en topos
    private static Vector3[] ArrayTresPosiciones = new Vector3[3];
    // Array de topos que el niño tiene que pulsar, comparandolo con el array de topos visibles
    private static int[] ArrayToposPulsar = new int[25];
    // Array donde se guarda el numero de topitos
    private static int[] ArrayToposTexturas = new int[25];
    // Array de posiciones donde se dejaran los topos
    private static int[] ArrayPosicionesDiferentes = new int[25];

    public static int MyID = 2;
    
	// Use this for initialization
	void Start () {
        IniciaVariables();
	}
	
	// Update is called once per frame
	void Update () {
        if (Estado == "Jugando")
        {
            ContadorTiempo = GameManager.ContadorTiempo();
            Timer.GetComponent<TextMesh>().text = ContadorTiempo.ToString();
            CuentaTiempo(ContadorTiempo);
            // After the timer passes two seconds the old moles are removed and a new set is drawn,
            // whether or not they were hit.
            PuedoCrear += 1 * Time.deltaTime;
            if (PuedoCrear >= FinPuedoCrear)
            {
                BorrarToposAbajo();
                CrearTopos();
                PuedoCrear = 0;
            }
            GameManager.UpdateExterno();
        }
        else if (Estado == "FinJuego")
        { 
        
        }
	}

    // StartJuego
    public static void StartJuego(string Dificult)
    {
        BorrarToposAbajo();
        PuedoCrear = 0;
        Dificultad = Dificult;
        if (Dificultad == "Facil")
        {
            // Exclusive max: easy spawns 2 or 3 moles, normal 3 or 4, hard 5 or 6, never more than
            // the six holes, so the distinct-hole loop can finish.
            MinTopos = 2;
            MaxTopos = 4;
        }
        else if (Dificultad == "Normal") 
        { 
            MinTopos = 3;
            MaxTopos = 5;
        }
        else if (Dificultad == "Dificil") 
        { 
            MinTopos = 5;
            MaxTopos = 7;
        }
        Estado = "Jugando";
        // Sets the targets first, then the moles, so CrearTopos can make sure at least one target
        // is visible.
        PintarToposEscena();
    }

    // IniciaVariables
    public static void IniciaVariables()
    {
        // Inicializacion del array de posiciones
        ArrayPosiciones[0] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 5.734f, 0, 7);
        ArrayPosiciones[1] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 2.6f, 0, 7);
        ArrayPosiciones[2] = new Vector3(GameManager.PosicionPrefabsJuegos.x + 0.55f, 0, 7);
        ArrayPosiciones[3] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 5.734f, -3.05f, 7);
        ArrayPosiciones[4] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 2.6f, -3.05f, 7);
        ArrayPosiciones[5] = new Vector3(GameManager.PosicionPrefabsJuegos.x + 0.5f, -3.05f, 7);
        // Timer
        Timer = GameObject.Find("Tiempo");
        for (int i = 0; i < ArrayToposTexturas.Length; i++)
        {
            ArrayToposTexturas[i] = Utiles.ValorInitArray;
        }

        for (int i = 0; i < ArrayPosicionesDiferentes.Length; i++)
        {
            ArrayPosicionesDiferentes[i] = Utiles.ValorInitArray;
        }
        FinPuedoCrear = 2f;
        GameManager.CuentaAtras();
    }

    // BorrarToposAbajo Borra los objetos que hay puestos
    public static void BorrarToposAbajo()
    {
        // Moles are named by their face number ("Topito" plus 1..11), so these indices find them
        // by face, not by hole.
        for (int i = 0; i < MaximoImagenes; i++)
        {
            if (GameObject.Find("Topito" + i) != null)
            {
                Destroy(GameObject.Find("Topito" + i));
            }
        }
    }
	
	// Pinta Los topitos en la escena
	public static void PintarToposEscena(){
        ToposSeleccion();
        CrearTopos();
	}
    
	// Pinta los topitos de una en una
    public static void PintarTopos(int Value)
    {
        // Runs for every target painted, so a new target set always starts with no faces marked as
        // hit.
        ClicarTopos.ReinicarDesactivados();
        Debug.Log("vlaor del objeto  " + Value + "    ----------OBJETO QUE ENTRA AL PINTAR " + GameObject.Find("Topo" + (Value+1)));
        GameObject topito = GameObject.Find("Topo" + (Value+1));
        topito.renderer.material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        topito.renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Percepcion/Topos/" + ArrayTopos[Value]);
    }

    // Instanciar un topo
    public static void InstanciarTopos(int Value)
    {
        TexturaTopo = UnityEngine.Random.Range(1, MaximoImagenes);
        var TopoInstanciado = (GameObject)Instantiate(Resources.Load("Prefabs/Percepcion/Topos/Topo"), ArrayPosiciones[ArrayPosicionesDiferentes[Value]], Quaternion.Euler(90, 180, 0));
        // The name uses the face number, which is what lets BorrarToposAbajo find it again.
        TopoInstanciado.name = "Topito" + ArrayToposTexturas[Value];

        TopoInstanciado.transform.Find("Cara").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Percepcion/Topos/" + ArrayToposTexturas[Value]) ;
        TopoInstanciado.transform.Find("Cara").GetComponent<ClicarTopos>().IdTopo = ArrayToposTexturas[Value];
        TopoInstanciado.transform.Find("Cara").GetComponent<ClicarTopos>().Activo = true;
	
        // Metemos el objeto dentro del juego Prefab
        TopoInstanciado.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
    }

	// Crear Topos
	public static void CrearTopos (){

        for (int i = 0; i < ArrayToposTexturas.Length; i++)
        {
            ArrayToposTexturas[i] = Utiles.ValorInitArray;
        }

        for (int i = 0; i < ArrayPosicionesDiferentes.Length; i++)
        {
            ArrayPosicionesDiferentes[i] = Utiles.ValorInitArray;
        }
        // Generamos un numero aleatorio de topos a salir
        NumTopos = UnityEngine.Random.Range(MinTopos, MaxTopos);

        // Instanciamos topos con valores aleatorios
        for(int i = 0; i < NumTopos; i++)
        {
            int PosicionesFijas = UnityEngine.Random.Range(0, 7);
            int AleatorioTopos = UnityEngine.Random.Range(1, MaximoImagenes);
			// Faces on screen are all different, so each face number names at most one "Topito"
			// object.
			while (Utiles.inarray(AleatorioTopos, ArrayToposTexturas, false))
			{
                AleatorioTopos = UnityEngine.Random.Range(1, MaximoImagenes);
			}
            ArrayToposTexturas[i] = AleatorioTopos;

            int AleatorioPosicion = UnityEngine.Random.Range(0,6);
            // Holes are distinct too; a hole is used at most once per wave.
            while (Utiles.inarray(AleatorioPosicion, ArrayPosicionesDiferentes, false))
            {
                AleatorioPosicion = UnityEngine.Random.Range(0, 6);
            }
            ArrayPosicionesDiferentes [i] = AleatorioPosicion;

        }

        // Comprabar que aparece alguna de las topos del array topos. si no es asi cambia una posicion aleatoria por una de las topos del array topos
        int ContadorMagico = 0;
        for (int i = 0; i < NumTopos; i++)
        {
            for (int j = 0; j < ArrayTopos.Length; j++)
            {
                if (ArrayTopos[j] != Utiles.ValorInitArray)
                {
                    if ((ArrayTopos[j] == ArrayToposTexturas[i]) && !(Utiles.inarray(ArrayTopos[j],ClicarTopos.Desactivados,false)))
                    {
                        ContadorMagico++;
                    }
                }
            }
        }
        if (ContadorMagico == 0)
        {
            // Random.Range excludes the max, so a target is drawn from all filled slots but the
            // last.
            int NumeroCambio = UnityEngine.Random.Range(0, Utiles.UltimoArray(ArrayTopos) - 1);
            Debug.Log("NumeroCambio" + NumeroCambio + " TEXTURA" + ArrayTopos[NumeroCambio]);
            int CuentaSeguridad = 0;
            // Limited to five tries so an unlucky or exhausted draw cannot loop forever.
            while (Utiles.inarray(ArrayTopos[NumeroCambio], ClicarTopos.Desactivados, false) && (CuentaSeguridad < 5))
            {
                NumeroCambio = UnityEngine.Random.Range(0, Utiles.UltimoArray(ArrayTopos) - 1);
                Debug.Log("NumeroCambio" + NumeroCambio + " TEXTURA" + ArrayTopos[NumeroCambio] + " CuentaSeguridad:" + CuentaSeguridad);
                CuentaSeguridad++;
            }
            // The forced target replaces the face in the last filled mole slot.
            ArrayToposTexturas[Utiles.UltimoArray(ArrayToposTexturas) - 1] = ArrayTopos[NumeroCambio];
            int Guardar = 0;
            // If the random tries ran out, the first target not yet hit is used instead.
            if (CuentaSeguridad >= 4)
            {
                bool NoSeguir = false;
                for (int i = 0; i < ArrayTopos.Length; i++)
                {
                    if (ArrayTopos[i] != Utiles.ValorInitArray)
                    {
                        if (!Utiles.inarray(ArrayTopos[i], ClicarTopos.Desactivados, false) && !NoSeguir)
                        {
                            Guardar = ArrayTopos[i];
                            Debug.Log("CAMBIADO POR FUERZA BRUTA" + (Utiles.UltimoArray(ArrayToposTexturas) - 1) + " TEXTURA" + Guardar);
                            NoSeguir = true;
                        }
                    }
                }
                ArrayToposTexturas[Utiles.UltimoArray(ArrayToposTexturas) - 1] = Guardar;
            }
        }


        for (int i = 0; i < NumTopos; i++)
        {
            InstanciarTopos(i);
        }
    }

    // Metodo ToposSeleccion en el cual aleatoriamente se generan valores aleatorios para los aciertos
    public static void ToposSeleccion()
    {
        // Reinicio del array de datos
        for (int i = 0; i < ArrayTopos.Length; i++)
        {
            ArrayTopos[i] = Utiles.ValorInitArray;
        }

        // Valores de numero y les sumamos a aciertos
		for (int j = 0; j < 3; j++)
		{
            int aleatorio = UnityEngine.Random.Range(1, MaximoImagenes);
			while(Utiles.inarray(aleatorio,ArrayTopos, false))
			{
                aleatorio =  UnityEngine.Random.Range(1, MaximoImagenes);
			}
			ArrayTopos[j] = aleatorio;
        }

        // Pintamos los topos a acertar
		for (int i = 0; i < 3;i++)
		{
            if (ArrayTopos[i] != Utiles.ValorInitArray)
            {
                PintarTopos(i);
            }
		}

    }

    // Calcula Dificultad
    public static void CalcularDificultad()
    {
        NumTopos = UnityEngine.Random.Range(0, 0);
    }


    // Cuenta el tiempo
    public static void CuentaTiempo(int Tiempo)
    {
        if (Tiempo <= 0)
        {
            GameOver();
        }
    }
	
    // Acierto: avisa al game manager
    public static void Acierto()
    {
        Debug.Log("HAS HACERTADO");
        // Aumentamos el contador, lo saco de un lado a otro para evitar su conflicto ya que suena el sonido y hay que hacer correr el tiempo aunque no haya terminado el sonido
        GameManager.AlertaAcierto();
        GameManager.SumaAcierto(0, MyID);
    }

    // Fallo: avisa al game manager y vuelve a seleccionar los topos
    public static void Fallo()
    {
        Debug.Log("HAS FALLADO");
        // Aumentamos el contador, lo saco de un lado a otro para evitar su conflicto ya que suena el sonido y hay que hacer correr el tiempo aunque no haya terminado el sonido
        GameManager.AlertaFallo();
        GameManager.SumaFallo(0, MyID);
        BorrarToposAbajo();
        ToposSeleccion();
    }

    // Funcion que se encarga de llamar a GameOver en el game manager
    public static void GameOver()
    {
        Estado = "FinJuego";
        GameManager.GameOver();
    }


}
