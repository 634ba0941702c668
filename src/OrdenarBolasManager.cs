using UnityEngine;
using System;

/// <summary>
/// Drives the ordered-balloons game through static state, so only one round can be live at a time
/// and every instance shares the same counters.
/// </summary>
public class OrdenarBolasManager : MonoBehaviour
{
    // Estado del juego
    public static string Estado;
    // Tiempo total del juego
    public static float TiempoTotal;
    // Contador del tiempo en una variable
    private static int ContadorTiempo;
    public static string Dificultad;
    private static int NumBolas;
    private static int ColorValue;
    private static int PosicionX;
    private static int PosicionY;
    private static float EscalaGlobo;
    private static GameObject Timer;
    private static int ColorMinimo;
    private static int ColorMaximo;
    private static int PosXMinima;
    private static int PosXMaxima;
    private static int PosYMinima;
    private static int PosYMaxima;
    private static int EscalaMinima;
    private static int EscalaXMaxima;
    private static int AleatorioMinimo;
    private static int AleatorioMaximo;
    private static int GlobosMinimos;
    private static int GlobosMaximos;
    // Array de globos posibles
    private static int[] ArrayGlobos = new int[25];
    public static bool PuedoCrear = false;
    /// <summary>
    /// Starts above FinContador so the first round spawns balloons on the next frame after
    /// StartJuego; later rounds wait half a second.
    /// </summary>
    private static float Contador = 1.0f;
    private static float FinContador = 0.5f;
    public static int MyID = 1;
	// Use this for initialization
	void Start () {

        IniciaVariables();
	}
	
	// Update is called once per frame
	void Update () {

        // Spawning is deferred to Update rather than done in StartJuego, so BorrarGlobos' Destroy
        // calls take effect before the new "GloboN" objects are created and found by name.
        if (PuedoCrear)
        {
            Contador += Time.deltaTime;
            if (Contador > FinContador)
            {
                CalculaGlobos();
                Contador = 0;
                PuedoCrear = false;
            }
        }

        if (Estado == "Jugando")
        {
            // The countdown is owned by GameManager; this only mirrors it into the "Tiempo" text
            // and ends the game at zero or below.
            ContadorTiempo = GameManager.ContadorTiempo();
            Timer.GetComponent<TextMesh>().text = ContadorTiempo.ToString();
            CuentaTiempo(ContadorTiempo);
            GameManager.UpdateExterno();
        }
        else if (Estado == "FinJuego")
        { 
        
        }
	}

    // StartJuego
    public static void StartJuego(string Dificult)
    {
        PuedoCrear = false;
        // Cleared before the difficulty is set, because the old balloons share the
        // "Globo0".."Globo10" names the next round reuses.
        BorrarGlobos();
        // Dificultad
        Dificultad = Dificult;
        // An unrecognised difficulty string leaves the previous round's ranges in place; on the
        // first round they stay zero.
        if (Dificultad == "Facil") 
        {
            AleatorioMinimo = 0;
            AleatorioMaximo = 50;
            GlobosMinimos = 3;
            GlobosMaximos = 6;
        }
        else if (Dificultad == "Normal")
        { 
            AleatorioMinimo = 0;
            AleatorioMaximo = 100;
            GlobosMinimos = 5;
            GlobosMaximos = 7;
        }
        else if (Dificultad == "Dificil") 
        { 
            // Hard mode allows negative numbers, so the player must also order values below zero.
            AleatorioMinimo = -10;
            AleatorioMaximo = 100;
            GlobosMinimos = 7;
            GlobosMaximos = 10;
        }
        // Dados del margen de color
        ColorMinimo = 1;
        // Random.Range with ints excludes the maximum, so colour textures 1 to 3 are used.
        ColorMaximo = 4;
        // Datos del margen de posicion en X
        PosXMinima = -6;
        PosXMaxima = 1;
        //Datos del margen de posicion en Y
        PosYMinima = 2;
        // Min is above max here; Random.Range with ints then returns values from -2 up to 2, so
        // the order still gives a usable span.
        PosYMaxima = -3;
        // Datos del margen para la escala
        EscalaMinima = 2;
        // Int range 2..3, divided by ten later, gives scales of 0.2 or 0.3.
        EscalaXMaxima = 4;
        // Timer
        Timer = GameObject.Find("Tiempo");
        // Reinicio del array de datos
        for (int i = 0; i < ArrayGlobos.Length; i++)
        {
            ArrayGlobos[i] = Utiles.ValorInitArray;
        }
        PuedoCrear = true;
        // Estado a jugando
        Estado = "Jugando";
    }

    // IniciaVariables
    public static void IniciaVariables()
    {
        
        GameManager.CuentaAtras();
    }

    // InstanciarGlobo
    public static void InstanciarGlobo(int Value)
    {
        // Each balloon sits 0.1 further back by its index (index 3 gives z 9.3) so overlapping
        // balloons don't z-fight.
        float PosZ = 9;
        ColorValue = UnityEngine.Random.Range(ColorMinimo, ColorMaximo);
        PosicionX = UnityEngine.Random.Range(PosXMinima, PosXMaxima);
        PosicionY = UnityEngine.Random.Range(PosYMinima, PosYMaxima);
        EscalaGlobo =  UnityEngine.Random.Range(EscalaMinima, EscalaXMaxima);
        EscalaGlobo = EscalaGlobo / 10;
	
		var Globo = (GameObject)Instantiate(Resources.Load("Prefabs/Percepcion/OrdenarBolas/Globo"), new Vector3(GameManager.PosicionPrefabsJuegos.x + PosicionX, PosicionY, PosZ + (0.1f * Value)), Quaternion.Euler(90, 180, 0));
		Globo.name = "Globo" + Value;
        Globo.transform.Find("Base/Color").renderer.material.mainTexture = Resources.Load("Texturas/Percepcion/OrdenarBolas/" + ColorValue) as Texture2D;
        // Index Value matches the sorted array, so "Globo0" always shows the smallest number.
        Globo.transform.Find("Base/Value").GetComponent<TextMesh>().text = ArrayGlobos[Value].ToString();
        Globo.transform.Find("Base").transform.localScale = new Vector3(EscalaGlobo, EscalaGlobo, EscalaGlobo);
        Globo.transform.Find("Base").GetComponent<ClicarBolas>().NumeroArray = Value;
        // ClicarBolas gets its sorted position and the round size, which is what lets a click be
        // checked against the ascending order.
        Globo.transform.Find("Base").GetComponent<ClicarBolas>().TotalGlobos = NumBolas;
    }

   
    

    /// <summary>
    /// Picks NumBolas distinct numbers, sorts them and spawns one balloon per number.
    /// </summary>
    public static void CalculaGlobos()
    {
        // Reinicio del array de datos
        for (int i = 0; i < ArrayGlobos.Length; i++)
        {
            ArrayGlobos[i] = Utiles.ValorInitArray;
        }
        // Cantidad de globos en el escenario
        NumBolas = UnityEngine.Random.Range(GlobosMinimos, GlobosMaximos);
        // Valores de numero y les sumamos a Globos
        for (int j = 0; j < NumBolas; j++)
		{
            int Aleatorio = UnityEngine.Random.Range(AleatorioMinimo, AleatorioMaximo);
			// Redraws until the number is unused, so no two balloons share a value; the ranges are
			// far larger than the balloon count, so this ends quickly.
			while(Utiles.inarray(Aleatorio,ArrayGlobos, false))
			{
                Aleatorio =  UnityEngine.Random.Range(AleatorioMinimo, AleatorioMaximo);
			}
			ArrayGlobos[j] = Aleatorio;
		}
        // Ordenamos el array
        Utiles.OrdenarArrayInts(ArrayGlobos);
        // Instanciar globo
        for (int i = 0; i < NumBolas; i++)
        {
            // Skips slots still holding the init marker, which would only be left if sorting moved
            // markers ahead of real values.
            if (ArrayGlobos[i] != Utiles.ValorInitArray)
            {
                InstanciarGlobo(i);
            }
        }
    }

    // Cuenta el tiempo
    public static void CuentaTiempo(int Tiempo)
    {
        if (Tiempo <= 0)
        {
            GameOver();
        }
    }

    // BorrarGlobos
    public static void BorrarGlobos()
    {
        // Covers names "Globo0" to "Globo10", one more than the largest round can create.
        for (int i = 0; i <= 10; i++)
        {
            if (GameObject.Find("Globo" + i) != null)
            {
                Destroy(GameObject.Find("Globo"+i));
            }
        }
    }

    // Acierto: avisa al game manager
    public static void Acierto()
    {
        // Aumentamos el contador, lo saco de un lado a otro para evitar su conflicto ya que suena el sonido y hay que hacer correr el tiempo aunque no haya terminado el sonido
        GameManager.AlertaAcierto();
        GameManager.SumaAcierto(0, MyID);
    }

    // Fallo: avisa al game manager
    public static void Fallo()
    {
        // Aumentamos el contador, lo saco de un lado a otro para evitar su conflicto ya que suena el sonido y hay que hacer correr el tiempo aunque no haya terminado el sonido
        GameManager.AlertaFallo();
        GameManager.SumaFallo(0, MyID);
    }

    // Funcion que se encarga de llamar a GameOver en el game manager
    public static void GameOver()
    {
        Estado = "FinJuego";
        GameManager.GameOver();
    }
}
