/*
 * Runs a color-memory game on a 3-by-2 grid of screens kept in static state. IniciaJuego paints
 * each screen a random color and saves that pattern in TempCeldas. Update shows it for 1.3 s, then
 * recolors one random screen per frame for 2 s, and finally forces one screen off its saved color.
 * The player then clicks screens to cycle their colors until the grid matches the saved pattern,
 * or gives up through Reset; either outcome clears the grid and a new one follows after 1 s.
 * Update also mirrors GameManager's time counter and ends the game at zero.
 */
using UnityEngine;

public class PantallaColorManager : MonoBehaviour {
    private int ContadorTiempo;
    public static string Estado;
    private GameObject Timer;
    public static float TiempoTotal;

    public static string Dificult;
    /// <summary>
    /// Round phase read by Update: "Ensenando", "CambiandoColores", "Selecciona", "Acertando" or
    /// "Fallando".
    /// </summary>
    public static string EstadoJuego;

    public static GameObject Pantalla;
    /// <summary>
    /// Width and height of the grid actually used; set by IniciaJuego.
    /// </summary>
    public static int Gx;
    public static int Gy;
    /// <summary>
    /// Number of colors in play, 2 to 4; it is also the cycle length in SubirColor.
    /// </summary>
    public static int DiferentCols;

    /// <summary>
    /// Allocated size only; just the Gx by Gy corner is used.
    /// </summary>
    public static int GxC = 25;
    public static int GyC = 25;
    public static ColorCelda[,] Celdas = new ColorCelda[GxC, GyC];
    /// <summary>
    /// Target color per cell as first painted; the player must restore it.
    /// </summary>
    public static int[,] TempCeldas = new int[GxC, GyC];

    /// <summary>
    /// Only the first four entries are set, in Start.
    /// </summary>
    public static Color[] colores = new Color[10];
    public static float PosScreenX=-5.5f;
    public static float PosScreenY = 0.5f;

    public static float TiempoEnsena;
    public static float TiempoCambiaColores;
    /// <summary>
    /// Shared pause for both "Acertando" and "Fallando".
    /// </summary>
    public static float TiempoAcertando;
    // Use this for initialization
    public static int MyID = 28;
    /// <summary>
    /// Cell count of the current grid after IniciaJuego (6), used as the bound when picking a
    /// random cell.
    /// </summary>
    public static int i = 0;
    /// <summary>
    /// Counts recolor steps across CambiarColores and CambiarColoresFinal; a sound plays on every
    /// eighth.
    /// </summary>
    public static int Ti = 0;
    /// <summary>
    /// Fills the cell array, sets the palette and starts GameManager's countdown; these must be in
    /// place before StartJuego builds a grid.
    /// </summary>
    void Start () {
        Pantalla = (GameObject)Resources.Load("Prefabs/Memoria/PantallaColor/Pantalla");
        for (int y = 0; y < GyC; y++)
        {
            for(int x =0;x< GxC; x++)
            {
                Celdas[x, y] = new ColorCelda();
            }
        }
        colores[0] = new Color(0.9f, 0.2f, 0f);
        colores[1] = new Color(0f, 0.5f, 1f);
        colores[2] = new Color(0.9f, 0.8f, 0f);
        colores[3] = new Color(0f, 0.6f, 0f);
        Timer = GameObject.Find ("Tiempo");

        GameManager.CuentaAtras();
    }

    // Update is called once per frame
    void Update () {
        if (Estado == "Jugando") {
            GameManager.UpdateExterno();
            ContadorTiempo = GameManager.ContadorTiempo();
            Timer.GetComponent<TextMesh>().text = string.Empty + ContadorTiempo;

            // Phases advance in order; "Selecciona" has no branch here and waits for Juego or
            // Reset.
            if (EstadoJuego=="Ensenando")
            {
                TiempoEnsena -= 1f * Time.deltaTime;
                if(TiempoEnsena <= 0)
                {
                    EstadoJuego = "CambiandoColores";
                    TiempoCambiaColores = 2f;
                }
            }
            else if (EstadoJuego == "CambiandoColores")
            {
                TiempoCambiaColores -= 1f * Time.deltaTime;
                // Runs every frame for 2 s, so the number of recolors depends on frame rate, and a
                // recolor may keep a cell's current color.
                CambiarColores();
                if (TiempoCambiaColores <= 0)
                {
                    // The final change always leaves one cell off its target, so ChekeaCompletado
                    // is false when selection starts.
                    CambiarColoresFinal();
                    EstadoJuego = "Selecciona";
                }
            }
            else if (EstadoJuego == "Acertando")
            {
                TiempoAcertando -= 1f * Time.deltaTime;
                if (TiempoAcertando <= 0)
                {
                    // Builds the next grid; the old screens were destroyed when this phase was
                    // entered.
                    IniciaJuego();
                }
            }
            else if (EstadoJuego == "Fallando")
            {
                TiempoAcertando -= 1f * Time.deltaTime;
                if (TiempoAcertando <= 0)
                {
                    IniciaJuego();
                }
            }
            // GameOver leaves the screens in place; StartJuego clears them for the next game.
            if (ContadorTiempo <= 0) {
                GameOver();
            }
        }
    }

    /// <summary>
    /// Every difficulty uses a 3-by-2 grid and differs only in color count; an unrecognized
    /// difficulty keeps the previous values.
    /// </summary>
    public static void IniciaJuego()
    {
        if(Dificult=="Facil")
        {
            Gx = 3;
            Gy = 2;
            DiferentCols = 2;
        }
        else if(Dificult == "Normal")
        {
            Gx = 3;
            Gy = 2;
            DiferentCols = 3;
        }
        else if(Dificult == "Dificil")
        {
            Gx = 3;
            Gy = 2;
            DiferentCols = 4;
            
        }

        i = 0;
        for (int y = 0; y < Gy; y++)
        {
            for (int x = 0; x < Gx; x++)
            {
                // Screens sit 2.9 apart across and 1.9 apart down from PosScreenX, PosScreenY
                // relative to the game origin; the name is the row-major index, e.g. x 1, y 1 gets
                // "4".
                Celdas[x, y].Objeto = (GameObject)Instantiate(Pantalla, new Vector3(GameManager.PosicionPrefabsJuegos.x+PosScreenX + x*2.9f, PosScreenY-y*1.9f, 5f), Quaternion.Euler(90, 180, 0));
                // Values run from 0 to DiferentCols-1, so only the first DiferentCols palette
                // entries appear.
                int rand = Random.Range(0, DiferentCols);
                Celdas[x,y].Col= rand;
                TempCeldas[x, y] = rand;
                Celdas[x, y].Objeto.transform.name = "" + i;
                i++;
                if (rand == 0)
                {
                    Celdas[x, y].Objeto.renderer.material.color = colores[0];
                }
                else if (rand == 1)
                {
                    Celdas[x, y].Objeto.renderer.material.color = colores[1];
                }
                else if (rand == 2)
                {
                    Celdas[x, y].Objeto.renderer.material.color = colores[2];
                }
                else if (rand == 3)
                {
                    Celdas[x, y].Objeto.renderer.material.color = colores[3];
                }

                Celdas[x, y].Objeto.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
            }
        }
        EstadoJuego = "Ensenando";
        TiempoEnsena = 1.3f;
    }

    /// <summary>
    /// Picks cell 0..i-1 and maps it back to x, y the same way the names were built.
    /// </summary>
    public static void CambiarColores()
    {
        int rand =  Random.Range(0, i);
        int rCol = Random.Range(0, DiferentCols);
        
        int xr = rand % Gx;
        int yr = rand / Gx;
        Celdas[xr, yr].Col = rCol;
        if (rCol == 0)
        {
            Celdas[xr, yr].Objeto.renderer.material.color = colores[0];
        }
        else if (rCol == 1)
        {
            Celdas[xr, yr].Objeto.renderer.material.color = colores[1];
        }
        else if (rCol == 2)
        {
            Celdas[xr, yr].Objeto.renderer.material.color = colores[2];
        }
        else if (rCol == 3)
        {
            Celdas[xr, yr].Objeto.renderer.material.color = colores[3];
        }
        Ti++;
        if (Ti >= 8) {
            Ti = 0;
            SoundManager.GetInstance().PlayEffect("SonidosGenerales/Boton", 1f);
        }
    }


    public static void CambiarColoresFinal()
    {
        int rand = Random.Range(0, i);
        int rCol = Random.Range(0, DiferentCols);

        int xr = rand % Gx;
        int yr = rand / Gx;
        // Redraws until the color differs from the target, which needs at least two colors, as
        // every level sets; with two colors the result is forced, e.g. target 1 gives 0.
        while (rCol == TempCeldas[xr, yr])
        {
            rCol = Random.Range(0, DiferentCols);
        }
        Celdas[xr, yr].Col = rCol;
        if (rCol == 0)
        {
            Celdas[xr, yr].Objeto.renderer.material.color = colores[0];
        }
        else if (rCol == 1)
        {
            Celdas[xr, yr].Objeto.renderer.material.color = colores[1];
        }
        else if (rCol == 2)
        {
            Celdas[xr, yr].Objeto.renderer.material.color = colores[2];
        }
        else if (rCol == 3)
        {
            Celdas[xr, yr].Objeto.renderer.material.color = colores[3];
        }

        Ti++;
        if (Ti >= 8) {
            Ti = 0;
            SoundManager.GetInstance().PlayEffect("SonidosGenerales/Boton", 1f);
        }
    }

    /// <summary>
    /// True only when every cell of the used grid shows its target color.
    /// </summary>
    public static bool ChekeaCompletado()
    {
        for (int y = 0; y < Gy; y++)
        {
            for (int x = 0; x < Gx; x++)
            {
                if (Celdas[x, y].Col != TempCeldas[x, y])
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Destroys the screen objects but keeps the ColorCelda data; IniciaJuego replaces each Objeto.
    /// </summary>
    public static void BorraCeldas()
    {
        for (int y = 0; y < Gy; y++)
        {
            for (int x = 0; x < Gx; x++)
            {
                if (Celdas[x, y].Objeto != null)
                {
                    Destroy(Celdas[x, y].Objeto);
                }
            }
        }
    }

    public static void Juego(int c)
    {
       // Turns the click index back into grid coordinates, e.g. c = 5 with Gx 3 gives x 2, y 1.
       int x = c % Gx;
       int y = c / Gx;

       // Clicks outside the selection phase are ignored, including during the 1 s pause after a
       // result.
       if (Estado == "Jugando" && EstadoJuego=="Selecciona")
       {

           // Each click moves the cell one color forward and wraps, so any target is at most
           // DiferentCols-1 clicks away.
           SubirColor(x, y);


           if (ChekeaCompletado())
           {

               Acierto();
               BorraCeldas();
               EstadoJuego = "Acertando";
               TiempoAcertando = 1f;

           }
           else
           {
                SoundManager.GetInstance().PlayEffect("SonidosGenerales/Boton", 1f);
           }
       }
        
        
    }

    /// <summary>
    /// Give-up path, only during selection: counts a miss and schedules a new grid in 1 s through
    /// "Fallando".
    /// </summary>
    public static void Reset()
    {
        if (EstadoJuego == "Selecciona")
        {
            Fallo();
            BorraCeldas();
            EstadoJuego = "Fallando";
            TiempoAcertando = 1f;
        }
    }

    /// <summary>
    /// With three colors the cycle is 0→1→2→0.
    /// </summary>
    public static void SubirColor(int x,int y)
    {
        int tcol = Celdas[x, y].Col;
        tcol++;
        if (tcol >= DiferentCols)
        {
            tcol = 0;
        }

        Celdas[x, y].Col = tcol;

        if (tcol == 0)
        {
            Celdas[x, y].Objeto.renderer.material.color = colores[0];
        }
        else if (tcol == 1)
        {
            Celdas[x, y].Objeto.renderer.material.color = colores[1];
        }
        else if (tcol == 2)
        {
            Celdas[x, y].Objeto.renderer.material.color = colores[2];
        }
        else if (tcol == 3)
        {
            Celdas[x, y].Objeto.renderer.material.color = colores[3];
        }
    }

    /// <summary>
    /// Clears any grid left from a previous game before building the first one of this game.
    /// </summary>
    public static void StartJuego(string Dificultad)
    {
        BorraCeldas();
        Estado = "Jugando";
        Dificult = Dificultad;
        IniciaJuego();
    }



    public static void Acierto()
    {
        Debug.Log("HAS HACERTADO");
        GameManager.AlertaAcierto();
        GameManager.SumaAcierto(0,MyID);
    }
    public static void Fallo()
    {
        Debug.Log("HAS FALLADO");
        GameManager.AlertaFallo();
        GameManager.SumaFallo(0, MyID);

    }

    /// <summary>
    /// Leaving "Jugando" stops Update's game loop.
    /// </summary>
    public static void GameOver()
    {
        Estado = "FinJuego";
        GameManager.GameOver();
    }
}
