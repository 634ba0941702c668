/*
 * Runs a cup-shuffle game: pearls are shown under randomly chosen cups, the visible cups are
 * pushed by physics between waypoint transforms, and the player then picks cups to find the
 * pearls. All state is static and shared. StartJuego sets the difficulty and calls IniciaJuego,
 * after which Update steps EstadoInterno through "Ensenando", "Moviendo", "TerminandoDeMover" and
 * "Eligiendo" while Estado is "Jugando". Each cup's target waypoint is held in Estat, and
 * MueveVasos pushes cups toward it until all have arrived, when CambiaPosiciones draws new
 * targets. Juego handles a pick and reports the result to GameManager, and after a pause Update
 * starts a fresh round through IniciaJuego.
 */
using UnityEngine;

public class TrilerosManager : MonoBehaviour
{
    /// <summary>
    /// Size of the cup, waypoint-pair and state arrays; the loops only touch the first
    /// TotalCubiletes entries.
    /// </summary>
    public static int MaxCubiletes = 9;

    public static int TotalCubiletes = 3;

    /// <summary>
    /// Forward force per second for a moving cup; IniciaJuego sets it per difficulty (8000, 6000 or
    /// 4000), and MueveVasos scales it by the frame time.
    /// </summary>
    public static int speed = 4000;
    private int ContadorTiempo;

    /// <summary>
    /// Indices 0-8 are the sphere slots a cup rests on and 9-17 the reset waypoints, found by name
    /// in Init; Estat values index into this array.
    /// </summary>
    public static Transform[] Way = new Transform[MaxCubiletes * 2];

    public static Transform[] Cubilete = new Transform[MaxCubiletes];

    /// <summary>
    /// Per cup, the Way index it is heading to; Init points cup i at Way[i], its own slot.
    /// </summary>
    public static int[] Estat = new int[MaxCubiletes];

    /// <summary>
    /// Per cup, 1 once it is within DistaciaWay of its target and 0 while still travelling;
    /// CambiaPosiciones sets it back to 0 for every active cup.
    /// </summary>
    public static int[] CubiletesEstado = new int[MaxCubiletes];

    /// <summary>
    /// Outer game state; Update does nothing unless it is "Jugando", and GameOver sets it to
    /// "FinJuego".
    /// </summary>
    public static string Estado;

    private GameObject Timer;

    public static string Dificult;

    public static float TiempoTotal;

    /// <summary>
    /// Distance at which a cup counts as arrived and stops being pushed.
    /// </summary>
    public static float DistaciaWay = 0.3f;

    public static GameObject Cube;

    public static int Num;

    public static int c;

    /// <summary>
    /// Flips between 0 and 1 in CambiaPosiciones: 0 means the next shuffle sends cups to sphere
    /// slots, 1 means to the reset waypoints.
    /// </summary>
    public static int Res = 0;

    /// <summary>
    /// Holds the next set of targets; after the first CambiaPosiciones it is the same array object
    /// as Estat.
    /// </summary>
    public static int[] Estat2 = new int[MaxCubiletes];

    /// <summary>
    /// Seconds the pearls are shown before shuffling starts; counted down in Update.
    /// </summary>
    public static float TiempoEnsena = 1f;

    /// <summary>
    /// Seconds of shuffling before the final moves begin; once it reaches zero the cups finish on
    /// the sphere slots.
    /// </summary>
    public static float TiempoMueve = 3f;

    /// <summary>
    /// Inner phase of a round, read by Update, MueveVasos and Juego.
    /// </summary>
    public static string EstadoInterno;

    public static GameObject Perla;

    public static int RetoPerla;

    /// <summary>
    /// Cup indices hiding a pearl; an entry becomes -999 once the player finds it.
    /// </summary>
    public static int[] Retos = new int[6];

    /// <summary>
    /// Unchanged copy of Retos, used to place pearls even after entries are marked found.
    /// </summary>
    public static int[] RetosTmp = new int[6];

    private static GameObject ObjetoClone;

    public static int NumRetos;

    /// <summary>
    /// Pearls left on found cups until EliminarTemporales; Juego fills it from index 1.
    /// </summary>
    public static GameObject[] PerlaTmp = new GameObject[MaxCubiletes];

    public static int TmpN;

    /// <summary>
    /// Game id sent to GameManager with each hit or miss.
    /// </summary>
    public static int MyID = 9;

    /// <summary>
    /// Pause in seconds after the round ends before a new one; IniciaJuego sets it to 2.
    /// </summary>
    public static float TiempoAcierto = 1f;

    /// <summary>
    /// Set to 3 by Juego when a round ends, then to 1 or 2 by Update just before calling
    /// IniciaJuego; below 3 IniciaJuego starts a full new round, at 3 it only re-shows the pearls.
    /// </summary>
    public static int Forzado = 0;
    /// <summary>
    /// Init hides every cup, so nothing shows until StartJuego; Timer is the text that displays the
    /// remaining time.
    /// </summary>
    void Start()
    {
        Init();
        Timer = GameObject.Find("Tiempo");
        GameManager.CuentaAtras();

    }

    void Update()
    {
        if (Estado == "Jugando")
        {
            // The remaining time comes from GameManager each frame and is written into the Tiempo
            // TextMesh.
            ContadorTiempo = GameManager.ContadorTiempo();
            Timer.GetComponent<TextMesh> ().text = ""+ContadorTiempo;
            if (ContadorTiempo <= 0)
            {
                // GameOver changes Estado, so Update skips this branch from the next frame; for
                // the rest of this frame no EstadoInterno check below matches.
                GameOver();
                EstadoInterno = "GameOver";
            }

            if (EstadoInterno == "Ensenando")
            {
                // After the pearls have been shown for TiempoEnsena seconds, shuffling begins.
                TiempoEnsena -= 1 * Time.deltaTime;
                if (TiempoEnsena <= 0)
                {
                    EstadoInterno = "Moviendo";
                    SoundManager.GetInstance().PlayEffect("SonidosGenerales/Cartas", 1f);
                }
            }

            if (EstadoInterno == "Moviendo" || EstadoInterno == "TerminandoDeMover")
            {
                // TiempoMueve only decides when the final moves start; MueveVasos keeps running in
                // both phases until the cups settle and EstadoInterno becomes "Eligiendo".
                TiempoMueve -= 1 * Time.deltaTime;
                if (TiempoMueve <= 0)
                {
                    EstadoInterno = "TerminandoDeMover";

                }
                MueveVasos();
            }

            if (EstadoInterno == "EnsenandoAcierto")
            {

                  // After a win, wait TiempoAcierto seconds, then Forzado 1 lets IniciaJuego run a
                  // full restart.
                  TiempoAcierto -= 1 * Time.deltaTime;
                  if (TiempoAcierto <= 0)
                  {
                      EstadoInterno = "Ensenando";
                      Forzado = 1;
                      IniciaJuego();

                  }
             
            }

            if (EstadoInterno == "EnsenandoError")
            {
                // Same pause after a miss; the next round starts the same way with Forzado 2.
                TiempoAcierto -= 1 * Time.deltaTime;
                if (TiempoAcierto <= 0)
                {
                    
                    EstadoInterno = "Ensenando";
                    Forzado = 2;
                    IniciaJuego();
                
                }

             }
            GameManager.UpdateExterno();
        }
    }

    /// <summary>
    /// Rebuilds the board: loads the pearl prefab, finds the 18 waypoints and 9 cups by name,
    /// points every cup at its own sphere slot, resets arrival flags, puts the cups back in a
    /// three-by-three grid offset by GameManager.PosicionPrefabsJuegos.x and hides them;
    /// IniciaJuego then shows only the cups in play.
    /// </summary>
    public static void Init()
    {
        Perla = (GameObject)Resources.Load("Prefabs/Percepcion/Trileros/Perla");

        Way[0] = GameObject.Find("SphereA").transform;
        Way[1] = GameObject.Find("SphereB").transform;
        Way[2] = GameObject.Find("SphereC").transform;
        Way[3] = GameObject.Find("SphereD").transform;
        Way[4] = GameObject.Find("SphereE").transform;
        Way[5] = GameObject.Find("SphereF").transform;
        Way[6] = GameObject.Find("SphereG").transform;
        Way[7] = GameObject.Find("SphereH").transform;
        Way[8] = GameObject.Find("SphereI").transform;

        Way[9] = GameObject.Find("WayResetA").transform;
        Way[10] = GameObject.Find("WayResetB").transform;
        Way[11] = GameObject.Find("WayResetC").transform;
        Way[12] = GameObject.Find("WayResetD").transform;
        Way[13] = GameObject.Find("WayResetE").transform;
        Way[14] = GameObject.Find("WayResetF").transform;
        Way[15] = GameObject.Find("WayResetG").transform;
        Way[16] = GameObject.Find("WayResetH").transform;
        Way[17] = GameObject.Find("WayResetI").transform;

        Cubilete[0] = GameObject.Find("0CubeA").transform;
        Cubilete[1] = GameObject.Find("1CubeB").transform;
        Cubilete[2] = GameObject.Find("2CubeC").transform;
        Cubilete[3] = GameObject.Find("3CubeD").transform;
        Cubilete[4] = GameObject.Find("4CubeE").transform;
        Cubilete[5] = GameObject.Find("5CubeF").transform;
        Cubilete[6] = GameObject.Find("6CubeG").transform;
        Cubilete[7] = GameObject.Find("7CubeH").transform;
        Cubilete[8] = GameObject.Find("8CubeI").transform;

        Estat[0] = 0;
        Estat[1] = 1;
        Estat[2] = 2;
        Estat[3] = 3;
        Estat[4] = 4;
        Estat[5] = 5;
        Estat[6] = 6;
        Estat[7] = 7;
        Estat[8] = 8;

        CubiletesEstado[0] = 0;
        CubiletesEstado[1] = 0;
        CubiletesEstado[2] = 0;
        CubiletesEstado[3] = 0;
        CubiletesEstado[4] = 0;
        CubiletesEstado[5] = 0;
        CubiletesEstado[6] = 0;
        CubiletesEstado[7] = 0;
        CubiletesEstado[8] = 0;

        // Rows: cups 0-2 in the middle, 3-5 below, 6-8 above; columns are 3 units apart.
        Cubilete[0].position = new Vector3(GameManager.PosicionPrefabsJuegos.x -5.676398f, -0.1352248f, 3.055908f);
        Cubilete[1].position = new Vector3(GameManager.PosicionPrefabsJuegos.x- 2.676398f, -0.1352248f, 3.055908f);
        Cubilete[2].position = new Vector3(GameManager.PosicionPrefabsJuegos.x+ 0.3236017f, -0.1352248f, 3.055908f);
        Cubilete[3].position = new Vector3(GameManager.PosicionPrefabsJuegos.x- 5.676398f, -3.022212f, 3.055908f);
        Cubilete[4].position = new Vector3(GameManager.PosicionPrefabsJuegos.x- 2.676398f, -3.022212f, 3.055908f);
        Cubilete[5].position = new Vector3(GameManager.PosicionPrefabsJuegos.x+ 0.3236017f, -3.022212f, 3.055908f);
        Cubilete[6].position = new Vector3(GameManager.PosicionPrefabsJuegos.x- 5.676398f, 2.28129f, 3.055908f);
        Cubilete[7].position = new Vector3(GameManager.PosicionPrefabsJuegos.x- 2.676398f, 2.28129f, 3.055908f);
        Cubilete[8].position = new Vector3(GameManager.PosicionPrefabsJuegos.x+ 0.3236017f, 2.28129f, 3.055908f);

        Cubilete[0].renderer.enabled = false;
        Cubilete[1].renderer.enabled = false;
        Cubilete[2].renderer.enabled = false;
        Cubilete[3].renderer.enabled = false;
        Cubilete[4].renderer.enabled = false;
        Cubilete[5].renderer.enabled = false;
        Cubilete[6].renderer.enabled = false;
        Cubilete[7].renderer.enabled = false;
        Cubilete[8].renderer.enabled = false;

    }


    /// <summary>
    /// Below Forzado 3, starts a round: removes leftover pearls and targets, rebuilds the board,
    /// applies the difficulty, picks and shows the targets and enters "Ensenando". At Forzado 3 or
    /// more it only re-shows the current targets and resets Forzado to 0.
    /// </summary>
    public static void IniciaJuego()
    {
        if (Forzado < 3)
        {
            EliminarTemporales();
            ReiniciaRetos();
            Init();
            TmpN = 0;
            Res = 0;
            Num = 0;
            TiempoAcierto = 2;	

            Debug.Log("INICIAJUEGO"+Dificult);
            // Easy: 3 cups, 1 pearl, 3 s of shuffling. A Dificult that matches no branch leaves
            // the previous counts in place and every cup hidden by Init.
            if (Dificult == "Facil")
            {
                TotalCubiletes = 3;
                TiempoMueve = 3f;
                TiempoEnsena = 1f;
                NumRetos = 1;
                speed = 8000;
                Cubilete[0].renderer.enabled = true;
                Cubilete[1].renderer.enabled = true;
                Cubilete[2].renderer.enabled = true;
                Cubilete[3].renderer.enabled = false;
                Cubilete[4].renderer.enabled = false;
                Cubilete[5].renderer.enabled = false;
                Cubilete[6].renderer.enabled = false;
                Cubilete[7].renderer.enabled = false;
                Cubilete[8].renderer.enabled = false;
            }

            // Normal: 6 cups, 3 pearls, 4 s of shuffling.
            if (Dificult == "Normal")
            {
                TotalCubiletes = 6;
                TiempoMueve = 4f;
                TiempoEnsena = 1f;
                NumRetos = 3;
                speed = 6000;
                Cubilete[0].renderer.enabled = true;
                Cubilete[1].renderer.enabled = true;
                Cubilete[2].renderer.enabled = true;
                Cubilete[3].renderer.enabled = true;
                Cubilete[4].renderer.enabled = true;
                Cubilete[5].renderer.enabled = true;
                Cubilete[6].renderer.enabled = false;
                Cubilete[7].renderer.enabled = false;
                Cubilete[8].renderer.enabled = false;
            }

            // Hard: 9 cups, 5 pearls, 5 s of shuffling; Retos has only 6 entries, so NumRetos must
            // not exceed that.
            if (Dificult == "Dificil")
            {
                TotalCubiletes = 9;
                TiempoMueve = 5f;
                TiempoEnsena = 1f;
                NumRetos = 5;
                speed = 4000;
                Cubilete[0].renderer.enabled = true;
                Cubilete[1].renderer.enabled = true;
                Cubilete[2].renderer.enabled = true;
                Cubilete[3].renderer.enabled = true;
                Cubilete[4].renderer.enabled = true;
                Cubilete[5].renderer.enabled = true;
                Cubilete[6].renderer.enabled = true;
                Cubilete[7].renderer.enabled = true;
                Cubilete[8].renderer.enabled = true;
            }

            // Because Init has just reset Estat, each cup faces its own sphere slot before
            // anything moves.
            for (int i = 0; i < TotalCubiletes; i++)
            {
                Debug.Log("WAY = " + Estat[i]);
                Cubilete[i].transform.LookAt(Way[Estat[i]]);

                Cubilete[i].transform.Rotate(Cubilete[i].transform.rotation.x, 0f, Cubilete[i].transform.rotation.z);

            }
            // Targets must be chosen before VerRetos, which places a pearl on each for one second.
            CrearRetos();
            VerRetos();

            EstadoInterno = "Ensenando";
        }
        else
        {
            // Reached when Forzado is 3, as set by Juego at the end of a round; the pearls are
            // shown again without restarting.
            Debug.Log("EstadoInterno = "+EstadoInterno);
            VerRetos();
            Forzado = 0;    
        }
    }

    /// <summary>
    /// Spawns a pearl at z = 2 over each target cup taken from RetosTmp, turned like the cup, and
    /// destroys it after one second; negative entries are skipped.
    /// </summary>
    public static void VerRetos()
    {
        
        for (int i = 0; i < NumRetos; i++)
        {

            if (RetosTmp[i] >= 0)
            {
                ObjetoClone = (GameObject)Instantiate(Perla, new Vector3(Cubilete[RetosTmp[i]].position.x, Cubilete[RetosTmp[i]].position.y, 2f), Cubilete[RetosTmp[i]].rotation);
                Destroy(ObjetoClone, 1f);
           }
        }
         
    }
    

    /// <summary>
    /// Draws NumRetos cup indices from 0 to TotalCubiletes - 1 (the integer Random.Range excludes
    /// its upper bound), drawing again while Utiles.inarray matches the value against Retos, and
    /// copies each into RetosTmp; IniciaJuego resets Retos through ReiniciaRetos before this runs.
    /// </summary>
    public static void CrearRetos()
    {
        int Value;
        for (int i = 0; i < NumRetos; i++)
        {
            Value = Random.Range(0, TotalCubiletes);
            while (Utiles.inarray(Value, Retos, false))
            {
                Value = Random.Range(0, TotalCubiletes);
            }
            Retos[i] = Value;
            RetosTmp[i] = Retos[i];
        }

    }

    /// <summary>
    /// Runs each frame while shuffling: turns every active cup toward its Way target and pushes it
    /// along its local forward axis until it is within DistaciaWay, then flags it arrived. When
    /// every cup has arrived, it either draws new targets or, in "TerminandoDeMover", stops with
    /// the cups on the sphere slots.
    /// </summary>
    public static void MueveVasos()
    {
        c = 0;
        while (c < TotalCubiletes)
        {
            Cubilete[c].transform.LookAt(Way[Estat[c]]);

            Cubilete[c].transform.Rotate(Cubilete[c].transform.rotation.x, 0f, Cubilete[c].transform.rotation.z);

            if (Vector3.Distance(Cubilete[c].transform.position, Way[Estat[c]].position) > DistaciaWay)
            {
                Cubilete[c].rigidbody.AddRelativeForce(0f, 0f, speed * Time.deltaTime);
            }
            else
            {
                CubiletesEstado[c] = 1;

                // Trace with Res: a shuffle at Res 0 sends cups to slots and sets Res 1; the next,
                // at Res 1, sends them to reset waypoints and sets Res 0. While finishing, Res 0
                // means the cups just reached reset waypoints, so one more shuffle brings them to
                // the slots; Res 1 means they rest on the slots and the player may choose.
                if (ChekeaEstados() == true)
                {
                    if (EstadoInterno == "Moviendo")
                    {
                        CambiaPosiciones();
                        SoundManager.GetInstance().PlayEffect("SonidosGenerales/Cartas", 1f);
                    }
                    else 
                    {
                        if (Res == 0)
                        {
                            CambiaPosiciones();
                            SoundManager.GetInstance().PlayEffect("SonidosGenerales/Cartas", 1f);
                        }
                        else
                        {
                            EstadoInterno = "Eligiendo";
                        }
                    }
                }
               
            }
            c++;
        }
        

    }

    /// <summary>
    /// Sets arrival flags back to 0 and gives each active cup a distinct new target: slot indices 0
    /// to TotalCubiletes - 1 when Res is 0, reset indices from MaxCubiletes up otherwise. With 3
    /// cups, Res 0 might give [2, 0, 1], sending cup 0 to SphereC; Res 1 draws from 9-11, WayResetA
    /// to WayResetC.
    /// </summary>
    public static void CambiaPosiciones()
    {
        ReiniciaStats2();
        for (int i = 0; i < TotalCubiletes; i++)
        {
            CubiletesEstado[i] = 0;
            if (Res == 0)
            {
                Num = Random.Range(0, TotalCubiletes);
                while (Utiles.inarray(Num, Estat2, false))
                {
                    Num = Random.Range(0, TotalCubiletes);
                }
            }
            else
            {
                Num = Random.Range(MaxCubiletes, TotalCubiletes+ MaxCubiletes);
                while (Utiles.inarray(Num, Estat2, false))
                {
                    Num = Random.Range(MaxCubiletes, TotalCubiletes + MaxCubiletes);
                }
            }
            Estat2[i] = Num;

        }

        // Estat now refers to the same array as Estat2, not a copy, so later writes through either
        // name change both.
        Estat = Estat2;
        Res++;
        if (Res > 1) { Res = 0; }
        
    }

    /// <summary>
    /// Resets both target arrays with Utiles.IniciarArray before CambiaPosiciones fills Estat2.
    /// </summary>
    public static void ReiniciaStats2()
    {

        Utiles.IniciarArray(Estat);
        Utiles.IniciarArray(Estat2);
    }

    /// <summary>
    /// Resets both target lists at the start of each round, before CrearRetos fills them.
    /// </summary>
    public static void ReiniciaRetos()
    {
        Utiles.IniciarArray(Retos);
        Utiles.IniciarArray(RetosTmp);
    }

    /// <summary>
    /// True once every active cup has its arrival flag set; slots beyond TotalCubiletes are
    /// ignored.
    /// </summary>
    public static bool ChekeaEstados()
    {
        int Contador = 0;
        for (int i = 0; i < TotalCubiletes; i++)
        {
            if (CubiletesEstado[i] == 1)
            {
                Contador++;
            }
        }
        if (Contador >= TotalCubiletes) { return true; }

        return false;

    }

    /// <summary>
    /// Handles a pick of cup Select, only in "Eligiendo". Each target equal to Select is marked
    /// -999 and gets a pearl that stays; a cup already found no longer matches, so picking it again
    /// counts as a miss. A miss shows every target and ends the round as an error; finding the last
    /// target ends it as a win, and Forzado 3 makes any IniciaJuego call during the pause only
    /// re-show pearls.
    /// </summary>
    public static void Juego(int Select)
    {
        if (EstadoInterno == "Eligiendo")
        {
            int Contador = 0;
            Forzado = 0;
            for (int i = 0; i < NumRetos; i++)
            {
                if (Retos[i] == Select)
                {
                    Retos[i] = -999;
                    // TmpN is raised before use, so pearls start at index 1; with at most 5
                    // targets they stay within the 9 slots.
                    TmpN++;
                    PerlaTmp[TmpN] = (GameObject)Instantiate(Perla, new Vector3(Cubilete[RetosTmp[i]].position.x, Cubilete[RetosTmp[i]].position.y, 2f), Cubilete[RetosTmp[i]].rotation);
                    Contador++;
                    SoundManager.GetInstance().PlayEffect("SonidosGenerales/CartasM", 1f);
                }
            }
            if (Contador == 0)
            {
                EstadoInterno = "EnsenandoError";
                EliminarTemporales();
                Forzado = 3;            
                Fallo();
                VerRetos();
            }

            if (CheckFin() == true)
            {
                EstadoInterno = "EnsenandoAcierto";
                EliminarTemporales();
                Forzado = 3;
                Acierto();
                VerRetos();
            }
        }
    }

    /// <summary>
    /// True when no target entry is still non-negative, that is, every target has been marked -999.
    /// </summary>
    public static bool CheckFin()
    {
        int Contador = 0;
        for (int i = 0; i < NumRetos; i++)
        {
            if (Retos[i] >= 0)
                Contador++;
        }
        if (Contador == 0) { return true; }
        return false;
    }

    public static void EliminarTemporales()
    {
        for (int i = 0; i < PerlaTmp.Length; i++)
        {
            if (PerlaTmp[i] != null)
            {
                Destroy(PerlaTmp[i]);
            }
        }
    }

    /// <summary>
    /// Starts the game: sets Estado to "Jugando" and stores the difficulty ("Facil", "Normal" or
    /// "Dificil" are recognised) before IniciaJuego reads it.
    /// </summary>
    public static void StartJuego(string Dificultad)
    {
        Estado = "Jugando";
        Dificult = Dificultad;
        IniciaJuego();
    }

    /// <summary>
    /// Reports a win to GameManager under MyID.
    /// </summary>
    public static void Acierto()
    {
        Debug.Log("HAS HACERTADO");
        GameManager.AlertaAcierto();
        GameManager.SumaAcierto(0, MyID);
    }

    /// <summary>
    /// Reports a miss to GameManager under MyID.
    /// </summary>
    public static void Fallo()
    {
        Debug.Log("HAS FALLADO");
        GameManager.AlertaFallo();
        GameManager.SumaFallo(0, MyID);
    }

    /// <summary>
    /// Setting Estado to "FinJuego" stops Update's game branch before GameManager ends the game.
    /// </summary>
    public static void GameOver()
    {
        Estado = "FinJuego";
        GameManager.GameOver();
    }
}
