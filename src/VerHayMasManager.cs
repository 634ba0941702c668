/*
 * Runs a counting round. It scatters a random number of pictures, drawn from four neighbouring
 * picture types, over the play area, then shows one button per distinct picture and marks the
 * button whose picture appears most often as the winner. StartJuego or EmepzarJuego clear the
 * scene, set the count range from the difficulty and arm SeguirJugando. Update then waits
 * FinPuedoCrear seconds and calls PintarToposEscena, which must run CrearTopos before
 * ToposSeleccion because the buttons are built from the counts and the slot total that CrearTopos
 * leaves in shared static arrays. While Estado is "Jugando", Update also shows GameManager's
 * countdown and ends the game at zero.
 */
using UnityEngine;
using System;

public class VerHayMasManager : MonoBehaviour {

    public static string Estado; //Jugando , FinJuego
    public static string Dificultad;
    private static int NumTopos;
    public static float TiempoTotal;
    private static GameObject Timer;
    private int ContadorTiempo;
    private static int TexturaTopo;
    public static int MaximoImagenes = 10;
    public static int MaximoTopos = 20;
    public static int MaximosBotones = 20;

    /// <summary>
    /// Seconds elapsed since the round was armed; once it reaches FinPuedoCrear the pictures and
    /// buttons are created.
    /// </summary>
    public static float PuedoCrear;
    public static float FinPuedoCrear;

    public static int[] ArrayTopos = new int[50];
    /// <summary>
    /// Button slot tables for two, three and four buttons, filled by IniciaVariables relative to
    /// the game prefab's x position.
    /// </summary>
    private static Vector3[] ArrayPosiciones2 = new Vector3[2];    
    private static Vector3[] ArrayPosiciones3 = new Vector3[3];    
    private static Vector3[] ArrayPosiciones4 = new Vector3[4];    
    private static Vector3[] ArrayTresPosiciones = new Vector3[3];
    private static int[] ArrayToposPulsar = new int[50];
    /// <summary>
    /// Picture type of each scattered picture by index; entries past NumTopos hold
    /// Utiles.ValorInitArray.
    /// </summary>
    private static int[] ArrayToposTexturas = new int[50];
    /// <summary>
    /// Indexed by picture type, holds the slot index that type's button takes in the chosen slot
    /// table.
    /// </summary>
    private static int[] ArrayPosicionesDiferentes = new int[50];
    /// <summary>
    /// Indexed by picture type, counts how many scattered pictures use it; types never exceed 9, so
    /// 50 entries are enough.
    /// </summary>
    public static int[] ContardorArray = new int[50];
    
    public static bool SeguirJugando;

    private static int MinTopos;
    private static int MaxTopos;
    /// <summary>
    /// Number of distinct picture types in the round, which is also the number of buttons and
    /// selects the 2, 3 or 4 slot table.
    /// </summary>
    public static int MaximasPositiones;
    public static int GanadorEs;
    private static int TipoImagenes;

    
    public static int MyID = 3;

    void Start () {
        IniciaVariables();
    }
	
    void Update () {
        if(SeguirJugando)
        {
            // Runs the round creation once: after the delay the counter is reset and SeguirJugando
            // cleared, so later frames create nothing until a new round is armed.
            PuedoCrear += 1f *Time.deltaTime;
            if (PuedoCrear >= FinPuedoCrear)
            {
                PintarToposEscena();
                PuedoCrear = 0;
                SeguirJugando = false;
            }

        }
        if(Estado == "Jugando")
        {
            // The remaining time comes from GameManager, so this class only displays it and reacts
            // when it reaches zero.
            ContadorTiempo = GameManager.ContadorTiempo();
            Timer.GetComponent<TextMesh>().text = ContadorTiempo.ToString();
            CuentaTiempo(ContadorTiempo);
            GameManager.UpdateExterno();
        }
    }

    public static void StartJuego (string Dificult)
    {
        BorrarTodo();
        Dificultad = Dificult;
        // Integer Random.Range excludes its upper bound, so Facil yields 3 to 7 pictures, Normal 6
        // to 12 and Dificil 15 or 16 before any tie-break extra. An unknown difficulty keeps the
        // previous range.
        if (Dificultad == "Facil")
        {
            MinTopos = 3;
            MaxTopos = 8;
        }
        else if (Dificultad == "Normal")
        {
            MinTopos = 6;
            MaxTopos = 13;
        }
        else if (Dificultad == "Dificil")
        {
            MinTopos = 15;
            MaxTopos = 17;    
        }

        // Picks 0, 1 or 2, which selects the texture folder used for both the scattered pictures
        // and the buttons of this round.
        TipoImagenes = UnityEngine.Random.Range(0, 3);
        MaximoImagenes = 14;
        Estado = "Jugando";
        SeguirJugando = true;
        PuedoCrear = 0;
    }

    public static void IniciaVariables()
    {
        // Slots sit on a row at y -4 and z 9, about 1.9 units apart, each table ending near the
        // prefab's x position.
        ArrayPosiciones2[0] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 3.3f, -4f, 9f);
        ArrayPosiciones2[1] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 1.4f, -4f, 9f);

        ArrayPosiciones3[0] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 4.4f, -4f, 9f);
        ArrayPosiciones3[1] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 2.5f, -4f, 9f);
        ArrayPosiciones3[2] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 0.6f, -4f, 9f);

        ArrayPosiciones4[0] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 5.2f, -4f, 9f);
        ArrayPosiciones4[1] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 3.3f, -4f, 9f);
        ArrayPosiciones4[2] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 1.4f, -4f, 9f);
        ArrayPosiciones4[3] = new Vector3(GameManager.PosicionPrefabsJuegos.x + 0.44f, -4f, 9f);

        

        Timer = GameObject.Find("Tiempo");

        for (int i = 0; i < ArrayToposTexturas.Length; i++)
        {
            ArrayToposTexturas[i] = Utiles.ValorInitArray;
        }
        for (int i = 0; i < ArrayPosicionesDiferentes.Length; i++)
        {
            ArrayPosicionesDiferentes[i] = Utiles.ValorInitArray;
        }

        // Delay in seconds between arming a round and creating its pictures.
        FinPuedoCrear = 0.2f;
        GameManager.CuentaAtras();
    }

    /// <summary>
    /// Removes only the scattered pictures and leaves the answer buttons in place.
    /// </summary>
    public static void BorrarToposAbajo()
    {
        for (int i = 0; i < MaximoTopos; i++)
        {
            if (GameObject.Find("Topito" + i))
            {
                Destroy(GameObject.Find("Topito" + i));
            }
        }
    }

    /// <summary>
    /// Objects are found by name, so only pictures numbered below MaximoTopos and buttons below
    /// MaximosBotones are removed.
    /// </summary>
    public static void BorrarTodo()
    {
        SeguirJugando = false;
        for (int i = 0; i < MaximoTopos; i++)
        {
            if (GameObject.Find("Topito" + i))
            {
                Destroy(GameObject.Find("Topito" + i));
            }
        }
        for (int i = 0; i < MaximosBotones; i++)
        {
            if (GameObject.Find("BtnTopo" + i))
            {
                Destroy(GameObject.Find("BtnTopo" + i));
            }
        }
    }

    /// <summary>
    /// Starts the next round with the stored Dificultad; unlike StartJuego it does not change
    /// Estado or the difficulty, so the countdown carries on.
    /// </summary>
    public static void EmepzarJuego()
    {

        SeguirJugando = false;
        for (int i = 0; i < MaximoTopos; i++)
        {
            if (GameObject.Find("Topito" + i))
            {
                Destroy(GameObject.Find("Topito" + i));
            }
        }
        for (int i = 0; i < MaximosBotones; i++)
        {
            if (GameObject.Find("BtnTopo" + i))
            {
                Destroy(GameObject.Find("BtnTopo" + i));
            }
        }
        if (Dificultad == "Facil")
        {
            MinTopos = 3;
            MaxTopos = 8;
        }
        else if (Dificultad == "Normal")
        {
            MinTopos = 6;
            MaxTopos = 13;
        }
        else if (Dificultad == "Dificil")
        {
            MinTopos = 15;
            MaxTopos = 17;
        }

        TipoImagenes = UnityEngine.Random.Range(0, 3);
        MaximoImagenes = 14;

        PuedoCrear = 0;
        SeguirJugando = true;
    }
    public static void PintarToposEscena()
    {
        CrearTopos();
        ToposSeleccion();
        SoundManager.GetInstance().PlayEffect("SonidosGenerales/Cartas",1);
    }
    /// <summary>
    /// Builds the answer button for picture type Value. NumPos chooses the slot table, and any
    /// value other than 2, 3 or 4 creates no button.
    /// </summary>
    public static void PintarTopos(int Value, int NumPos, int Ganador)
    {
        GameObject BtnTopo;

        if (NumPos == 2)
        {
            // Each button takes the slot ToposSeleccion stored for its type, and it is named after
            // the type so BorrarTodo can find it later.
            BtnTopo = (GameObject)Instantiate(Resources.Load("Prefabs/Percepcion/VerHayMas/BtnTopo"), ArrayPosiciones2[ArrayPosicionesDiferentes[Value]], Quaternion.Euler(90, 180, 0));
            BtnTopo.name = "BtnTopo" + Value;            
            BtnTopo.transform.parent = GameObject.Find("PrefabJuegoActual").transform;            

            // The texture path uses the type number, so the button face matches the scattered
            // pictures of that type.
            if (TipoImagenes == 0)
            {
                BtnTopo.transform.Find("Cara").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Percepcion/Topos/" + Value);
            }
            else if (TipoImagenes == 1)
            {
                BtnTopo.transform.Find("Cara").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Memoria/Simon/" + Value);
            }
            else if (TipoImagenes == 2)
            {
                BtnTopo.transform.Find("Cara").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Percepcion/Dividir/" + Value);
            }

            // Only the button whose type has the highest count is flagged, so the click handler
            // can tell a right answer from a wrong one.
            if (Ganador == Value)
            {
                BtnTopo.GetComponent<ClicarHayMas>().Ganador = true;
            }
            else
            {
                BtnTopo.GetComponent<ClicarHayMas>().Ganador = false;
            }
        }

        if (NumPos == 3)
        {
            
            BtnTopo = (GameObject)Instantiate(Resources.Load("Prefabs/Percepcion/VerHayMas/BtnTopo"), ArrayPosiciones3[ArrayPosicionesDiferentes[Value]], Quaternion.Euler(90, 180, 0));
            BtnTopo.name = "BtnTopo" + Value;            
            BtnTopo.transform.parent = GameObject.Find("PrefabJuegoActual").transform;            
            
            
            if (TipoImagenes == 0)
            {
                BtnTopo.transform.Find("Cara").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Percepcion/Topos/" + Value);
            }
            else if (TipoImagenes == 1)
            {
                BtnTopo.transform.Find("Cara").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Memoria/Simon/" + Value);
            }
            else if (TipoImagenes == 2)
            {
                BtnTopo.transform.Find("Cara").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Percepcion/Dividir/" + Value);
            }
            if (Ganador == Value)
            {
                BtnTopo.GetComponent<ClicarHayMas>().Ganador = true;
            }
            else
            {
                BtnTopo.GetComponent<ClicarHayMas>().Ganador = false;
            }
        }


        if (NumPos == 4)
        {            

            BtnTopo = (GameObject)Instantiate(Resources.Load("Prefabs/Percepcion/VerHayMas/BtnTopo"), ArrayPosiciones4[ArrayPosicionesDiferentes[Value]], Quaternion.Euler(90, 180, 0));
            BtnTopo.name = "BtnTopo" + Value;            
            BtnTopo.transform.parent = GameObject.Find("PrefabJuegoActual").transform;            
            
            if (TipoImagenes == 0)
            {
                BtnTopo.transform.Find("Cara").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Percepcion/Topos/" + Value);
            }
            else if (TipoImagenes == 1)
            {
                BtnTopo.transform.Find("Cara").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Memoria/Simon/" + Value);
            }
            else if (TipoImagenes == 2)
            {
                BtnTopo.transform.Find("Cara").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Percepcion/Dividir/" + Value);
            }
            
            if (Ganador == Value)
            {
                BtnTopo.GetComponent<ClicarHayMas>().Ganador = true;
            }
            else
            {
                BtnTopo.GetComponent<ClicarHayMas>().Ganador = false;
            }
        }
    }

    public static void InstanciarTopos(int Value)
    {

        TexturaTopo = UnityEngine.Random.Range(1, MaximoImagenes);

        // Random offset from the game prefab's x position, with y between -2 and 2.2. Pictures are
        // placed at z 7, in front of the buttons at z 9.
        float PosX = UnityEngine.Random.Range(-6.5f, 1.1f);
        float PosY = UnityEngine.Random.Range(2.2f, -2f);

        GameObject Toop = (GameObject)Instantiate(Resources.Load("Prefabs/Percepcion/VerHayMas/Topitos"), new Vector3(GameManager.PosicionPrefabsJuegos.x + PosX, PosY, 7), Quaternion.Euler(90, 180, 0));
        // The index-based name lets BorrarTodo and BorrarToposAbajo find and destroy each picture.
        Toop.name = "Topito" + Value;        
        Toop.transform.parent = GameObject.Find("PrefabJuegoActual").transform;        

        if (TipoImagenes == 0)
        {
            Toop.transform.Find("Cara").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Percepcion/Topos/" + ArrayToposTexturas[Value]);
        }
        else if (TipoImagenes == 1)
        {
            Toop.transform.Find("Cara").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Memoria/Simon/" + ArrayToposTexturas[Value]);
        }
        else if (TipoImagenes == 2)
        {
            Toop.transform.Find("Cara").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Percepcion/Dividir/" + ArrayToposTexturas[Value]);
        }

    }

    public static void CrearTopos()
    {
        for (int i = 0; i < ArrayToposTexturas.Length; i++)
        {
            ArrayToposTexturas[i] = Utiles.ValorInitArray;
        }

        // Upper bound is exclusive, so the count is MinTopos to MaxTopos minus one.
        NumTopos = UnityEngine.Random.Range(MinTopos, MaxTopos);
        
        // Base type 1 to 6; each picture then draws from base to base+3, so a round mixes at most
        // four types and never more than four buttons are needed.
        int TipoAleatorio = UnityEngine.Random.Range(1, 7);
        
        for (int i = 0; i < NumTopos; i++)
        {
            int Tipo = UnityEngine.Random.Range(TipoAleatorio, TipoAleatorio+4);
            ArrayToposTexturas[i] = Tipo;
        }
        // Counts are rebuilt from zero each round, because ToposSeleccion and GetGanador read
        // every non-zero entry.
        for (int i = 0; i < ContardorArray.Length; i++)
        {
            ContardorArray[i] = 0;
        }

        for (int i = 0; i < NumTopos; i++)
        {
            ContardorArray[ArrayToposTexturas[i]]++;
        }
        int MaximoArray = 0;

        for (int i = 0; i < ContardorArray.Length; i++)
        {
            if (ContardorArray[i] > 0)
            {
                if (ContardorArray[i] > MaximoArray)
                {
                    MaximoArray = ContardorArray[i];
                }
            }
        }

        
        int ContadorMax = 0;
        int UltimoMax = 0;
        int ElementosDistintos =0;

        // Counts distinct types and how many types share the top count; the last tied type is
        // remembered in UltimoMax.
        for (int i = 0; i < ContardorArray.Length; i++)
        {
            if (ContardorArray[i] > 0)
            {
                ElementosDistintos++;
                MaximasPositiones = ElementosDistintos;
                if (ContardorArray[i] == MaximoArray)
                {
                    ContadorMax++;
                    UltimoMax = i;
                }
            }
        }

        // A tie would leave no single right answer, so one more picture of the last tied type is
        // added. Example: counts {4:2, 5:2, 7:1} give ContadorMax 2 and UltimoMax 5; type 5 rises
        // to 3 and NumTopos goes from 5 to 6.
        if (ContadorMax > 1)
        {
            Debug.Log("AÑADO EL ULTIMO A" + UltimoMax + " EN LA POSICION " + Utiles.UltimoArray(ArrayToposTexturas));
            ContardorArray[UltimoMax]++;
            ArrayToposTexturas[Utiles.UltimoArray(ArrayToposTexturas)] = UltimoMax;
            NumTopos++;
        }

        // With only one distinct type there is nothing to compare, so the whole draw is repeated;
        // the arrays are reset at the start of each call, and no pictures are created until a draw
        // has at least two types.
        if(ElementosDistintos < 2)
        {
            Debug.Log("ContadorTipos < 2");
            CrearTopos();
        }
        else
        {
            for (int i = 0; i < NumTopos; i++)
            {
                InstanciarTopos(i);
            }
        }
        
    }
    /// <summary>
    /// Gives each present type a different random slot and creates its button, using the counts and
    /// MaximasPositiones left by CrearTopos.
    /// </summary>
    public static void ToposSeleccion()
    {
        for (int i = 0; i < ArrayTopos.Length; i++)
        {
            ArrayTopos[i] = Utiles.ValorInitArray;
        }
        for (int i = 0; i < ArrayPosicionesDiferentes.Length; i++)
        {
            ArrayPosicionesDiferentes[i] = Utiles.ValorInitArray;
        }
        int MaximoArray = 0;

        for(int i = 0; i < ContardorArray.Length; i++)
        {
            if(ContardorArray[i] > 0)
            {
                // Redraws until the slot is not yet taken. Since MaximasPositiones equals the
                // number of present types, each type gets a distinct slot in 0 to
                // MaximasPositiones-1.
                int NumAleatorio = UnityEngine.Random.Range(0, MaximasPositiones);
                while (Utiles.inarray(NumAleatorio, ArrayPosicionesDiferentes, false))
                {
                    NumAleatorio = UnityEngine.Random.Range(0, MaximasPositiones);
                }

                ArrayPosicionesDiferentes[i] = NumAleatorio;

                if (ContardorArray[i] > MaximoArray)
                {
                    MaximoArray = ContardorArray[i];
                }
                  // Ganador is the type index with the unique highest count, compared with the
                  // type passed as Value.
                  PintarTopos(i, MaximasPositiones, GetGanador());
            }
        }
        
    }

    /// <summary>
    /// Returns the first type with the strictly highest count, or -1 when no type has a count.
    /// CrearTopos has already broken ties, so the first is the only one.
    /// </summary>
    private static int GetGanador()
    {
        int ValorMax = 0;
        int PosicionMax = -1;
        for (int i = 0; i < ContardorArray.Length; i++)
        {
            if(ContardorArray[i] > 0)
            {
                if(ContardorArray[i] > ValorMax)
                {
                    ValorMax = ContardorArray[i];
                    PosicionMax = i;
                }
            }
        }
        return PosicionMax;
    }

    public static void CalcularDificultad()
    {
        NumTopos = UnityEngine.Random.Range(0, 0);
    }

    /// <summary>
    /// Called every frame during play; GameOver changes Estado, so it fires once per game.
    /// </summary>
    public static void CuentaTiempo(int Tiempo)
    {
        if (Tiempo <= 0)
        {
            GameOver();
        }
    }
    /// <summary>
    /// Reports a right answer to GameManager under this game's MyID.
    /// </summary>
    public static void Acierto()
    {
        Debug.Log("HAS HACERTADO");
        GameManager.AlertaAcierto();
        GameManager.SumaAcierto(0, MyID);
    }
    public static void Fallo()
    {
        Debug.Log("HAS FALLADO");
        GameManager.AlertaFallo();
        GameManager.SumaFallo(0, MyID);
    }
    /// <summary>
    /// Estado is changed first, so Update stops reading the countdown before the scene is cleared
    /// and GameManager is told.
    /// </summary>
    public static void GameOver()
    {
        Estado = "FinJuego";
        BorrarTodo();
        GameManager.GameOver();
    }
}
