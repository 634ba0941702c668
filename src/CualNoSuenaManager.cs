/*
 * Runs a round-based picture game whose state is static and shared by the scene instance and the
 * answer buttons. StartJuego picks the mole count and image set for the difficulty and arms a
 * short delay. When Update sees that delay expire, CrearTopos places moles with distinct pictures,
 * leaves one chosen mole unanimated, and CalcularBotones lays out three answer buttons, one of
 * them showing that mole's picture. A button click scores through Acierto or Fallo and calls
 * EmpezarJuego, which clears the board and re-arms the delay. Update also mirrors GameManager's
 * time counter and ends the game at zero.
 */
using UnityEngine;

public class CualNoSuenaManager : MonoBehaviour {
    public static string Estado;
    public static string Dificultad;
    public static float TiempoTotal;
    private static GameObject Timer;

    //TOPOS PARAMETROS
    private static  int NumTopos = 4;
    /// <summary>
    /// Exclusive upper bound for picture numbers; StartJuego and EmpezarJuego set it to 10 or 15,
    /// so pictures come from 1–9 or 1–14.
    /// </summary>
    private static int MaximoImagenes = 15;

    /// <summary>
    /// Last value read from GameManager.ContadorTiempo in Update; when the delay expires, a round
    /// is only built while this is above zero.
    /// </summary>
    private int ContadorTiempo;

    /// <summary>
    /// Answer buttons per round; it must not exceed the three slots in ArrayPosicionesBotones.
    /// </summary>
    private static int NumeroBotones= 3;


    /// <summary>
    /// Loop bound for clearing by name: Topo0–Topo14 and Boton0–Boton14 are looked up, which covers
    /// the 12 moles of the hardest level.
    /// </summary>
    private static int MaximoTopos= 15;
    /// <summary>
    /// Moles per round by difficulty; the hardest count equals the 12 slots in ArrayPosiciones, and
    /// CrearTopos needs that many distinct picture numbers below MaximoImagenes.
    /// </summary>
    private static int ToposLvlFacil= 4;

    private static int ToposLvlNormal= 8;

    private static int ToposLvlDificil= 12;

    /// <summary>
    /// Speeds up the delay: Cuenta falls by 3 per second, so the start value of 2 runs out after
    /// about 0.67 s.
    /// </summary>
    private static int MultilplicadorContador= 3;
    public static int[] ArrayTopos= new int[25];
    /// <summary>
    /// Twelve mole slots in three rows of four, filled by IniciaVariables.
    /// </summary>
    private static Vector3[] ArrayPosiciones = new Vector3[12];
    /// <summary>
    /// Slot index per mole, later reused by CalcularBotones as slot index per button once the moles
    /// are placed; both fill it as a random permutation.
    /// </summary>
    private static int[] ArrayPosicionesDiferentes = new int[25];

    private static Vector3[] ArrayPosicionesBotones = new Vector3[3];
    /// <summary>
    /// Picture number per mole index, all distinct within a round.
    /// </summary>
    private static int[] ArrayToposTexturas= new int[25];

    /// <summary>
    /// Picture number per button index; index 0 always holds the unanimated mole's picture.
    /// </summary>
    private static int[] ArrayTexturasBotones= new int[5];
    /// <summary>
    /// Index of the mole left without animation, matched by button 0.
    /// </summary>
    private static int TopoAleatorio;
    private static int TopoQueNoSuena;
    private static int TipoImagenes;
    // ------------------------------- GESTION DE TIEMPOS -------------------


    private static float Cuenta = 2f;
    /// <summary>
    /// Cuenta is refilled with this after each round is built and at each new game.
    /// </summary>
    private static float ReiniciarCuenta = 2f;
    /// <summary>
    /// Arms the delay countdown in Update; it drops back to false once Cuenta expires, whether or
    /// not a round was built.
    /// </summary>
    private static bool SeguirJugando = false;

    // ------------------------------- GESTION DE TIEMPOS -------------------

    // Use this for initialization
    public static int MyID = 19;
    /// <summary>
    /// Caches the time display and computes the slot positions once, when the scene object starts.
    /// </summary>
    void Start () {
        Timer = GameObject.Find ("Tiempo");
        IniciaVariables ();
    }
	
	// Update is called once per frame
	void Update () {
        // Each expiry builds at most one round and then disarms, so the next round waits until
        // EmpezarJuego or StartJuego arms the delay again.
        if (SeguirJugando == true) 
        {
            Cuenta -= MultilplicadorContador * Time.deltaTime;
            
            if(Cuenta <= 0)
            {
                // No round is built once the time counter has reached zero.
                if (ContadorTiempo>0)
                {
                    CrearTopos();
                    Cuenta = ReiniciarCuenta;
                }
                SeguirJugando = false;
            }
        }

        if (Estado == "Jugando")
        {

            // Refreshed every frame; the delay check above uses the value from the previous frame.
            ContadorTiempo = GameManager.ContadorTiempo();
            Timer.GetComponent<TextMesh>().text = string.Empty + ContadorTiempo;

            CuentaTiempo(ContadorTiempo);
            // CuentaTiempo has already called GameOver, which set "FinJuego"; this overwrites it,
            // so the state after a time-out is "GameOver".
            if (ContadorTiempo <= 0) {
                Estado = "GameOver";
            }
            GameManager.UpdateExterno();
        }
    }

    /// <summary>
    /// Clears leftover moles and buttons, disarms and re-arms the delay, and sets the mole count by
    /// difficulty; an unrecognized difficulty keeps the previous NumTopos, TipoImagenes and
    /// MaximoImagenes.
    /// </summary>
    public static void StartJuego (string Dificult)
    {
        EliminarTodo();
        SeguirJugando = false;
        // A delay left run out by the last game's time-out starts over.
        Cuenta = ReiniciarCuenta;
        Dificultad = Dificult;

        if (Dificultad == "Facil") {
            NumTopos = ToposLvlFacil;
            // Random.Range with ints excludes the upper bound, so the image set is 0, 1 or 2,
            // matching the three folders in InstanciarTopos and PintarBotones.
            TipoImagenes = Random.Range(0,3);
            MaximoImagenes = 10;
        } else if (Dificultad == "Normal") {
            NumTopos = ToposLvlNormal;
            TipoImagenes = Random.Range(0,3);
            MaximoImagenes = 10;
        } else if (Dificultad == "Dificil") {
            NumTopos = ToposLvlDificil;
            TipoImagenes = Random.Range(0,3);
            MaximoImagenes = 15;
        }

        Estado = "Jugando";
        SeguirJugando = true;
    }

    /// <summary>
    /// GameManager.PosicionPrefabsJuegos.x is read once here, so later changes to it don't move the
    /// slots.
    /// </summary>
    public static void IniciaVariables()
    {
        // Slots 0–3 form the row at y 0.5; slots 4–7 (y 2.5) and 8–11 (y -1.5) follow, each row
        // with four columns 2 units apart, starting 5.5 left of the game origin.
        ArrayPosiciones[0] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 5.5f, .5f, 9f);
        ArrayPosiciones[1] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 3.5f, .5f, 9f);
        ArrayPosiciones[2] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 1.5f, .5f, 9f);
        ArrayPosiciones[3] = new Vector3(GameManager.PosicionPrefabsJuegos.x + .5f, .5f, 9f);
        ArrayPosiciones[4] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 5.5f, 2.5f, 9f);
        ArrayPosiciones[5] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 3.5f, 2.5f, 9f);
        ArrayPosiciones[6] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 1.5f, 2.5f, 9f);
        ArrayPosiciones[7] = new Vector3(GameManager.PosicionPrefabsJuegos.x + .5f, 2.5f, 9f);
        ArrayPosiciones[8] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 5.5f, -1.5f, 9f);
        ArrayPosiciones[9] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 3.5f, -1.5f, 9f);
        ArrayPosiciones[10] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 1.5f, -1.5f, 9f);
        ArrayPosiciones[11] = new Vector3(GameManager.PosicionPrefabsJuegos.x + .5f, -1.5f, 9f);

        // Three button slots 2 units apart, in a row below the moles.
        ArrayPosicionesBotones[0] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 4.5f, -3.7f, 9f);
        ArrayPosicionesBotones[1] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 2.5f, -3.7f, 9f);
        ArrayPosicionesBotones[2] = new Vector3(GameManager.PosicionPrefabsJuegos.x - .5f, -3.7f, 9f);


        Timer = GameObject.Find("Tiempo");


        GameManager.CuentaAtras();
    }

    public static void InstanciarTopos(int Value)
    {
        // The slot comes from this mole's entry in ArrayPosicionesDiferentes, so this must run
        // before CalcularBotones overwrites that array.
        GameObject TopoGenerado = (GameObject)Instantiate(Resources.Load("Prefabs/Memoria/CualNoSuena/Topo"), ArrayPosiciones[ArrayPosicionesDiferentes[Value]], Quaternion.Euler(90, 180, 0));
        // EliminarTodo and EmpezarJuego find the object again by this name.
        TopoGenerado.name = "Topo" + Value;
        if(TipoImagenes==0)
            TopoGenerado.transform.Find("Cara").renderer.material.mainTexture = ((Texture2D)Resources.Load("Texturas/Percepcion/Topos/" + ArrayToposTexturas[Value]));
        else if(TipoImagenes==1)
            TopoGenerado.transform.Find("Cara").renderer.material.mainTexture = ((Texture2D)Resources.Load("Texturas/Memoria/Simon/" + ArrayToposTexturas[Value]));
        else if(TipoImagenes==2)
            TopoGenerado.transform.Find("Cara").renderer.material.mainTexture = ((Texture2D)Resources.Load("Texturas/Percepcion/Dividir/" + ArrayToposTexturas[Value]));

        TopoGenerado.transform.parent=GameObject.Find("PrefabJuegoActual").transform;

        // Every mole except TopoAleatorio gets its AnimarTopos started, with Contador one above
        // its index (mole 2 gets 3).
        if (Value != TopoAleatorio) {
            TopoGenerado.transform.Find("Cara").GetComponent<AnimarTopos>().Contador = Value+1;
            TopoGenerado.transform.Find("Cara").GetComponent<AnimarTopos>().ActiveAnimation = true;
            TopoGenerado.transform.Find("Cara").GetComponent<AnimarTopos>().RepitenAnimacion = true;
        }
    }
    /// <summary>
    /// Called after each answer: removes the round's objects and re-arms the delay. NumTopos is
    /// kept and the image set is drawn again; Cuenta was already refilled when the round was built.
    /// </summary>
    public static void EmpezarJuego()
    {
        for (int i = 0; i < MaximoTopos; i++) {
            if (GameObject.Find("Topo" + i) != null) {
                Destroy (GameObject.Find ("Topo" + i));
            }
            if (GameObject.Find("Boton" + i) != null) {
                Destroy (GameObject.Find ("Boton" + i));
            }
        }
        if (Dificultad == "Facil") {
            TipoImagenes = Random.Range(0,3);
            MaximoImagenes = 10;
        } else if (Dificultad == "Normal") {
            TipoImagenes = Random.Range(0,3);
            MaximoImagenes = 10;
        } else if (Dificultad == "Dificil") {
            TipoImagenes = Random.Range(0,3);
            MaximoImagenes = 15;
        }
        Debug.Log("TIPO DE IMAGENES: "+TipoImagenes);
        SeguirJugando = true;
    }
    

    public static void EliminarTodo()
    {
        for (int i = 0; i < MaximoTopos; i++) {

            if (GameObject.Find("Topo" + i) != null) {
                Destroy (GameObject.Find ("Topo" + i));
            }
            if (GameObject.Find("Boton" + i) != null) {
                Destroy (GameObject.Find ("Boton" + i));
            }

        }
    }

    /// <summary>
    /// Builds button Value at the slot and with the picture CalcularBotones chose; only button 0 is
    /// flagged Correcto, and its slot is random, so the right answer moves between rounds.
    /// </summary>
    public static void PintarBotones(int Value) {
        GameObject TopoGenerado = (GameObject)Instantiate(Resources.Load("Prefabs/Memoria/CualNoSuena/BotonTopo"), ArrayPosicionesBotones[ArrayPosicionesDiferentes[Value]], Quaternion.Euler(90, 180, 0));
        TopoGenerado.name = "Boton" + Value;

        if(TipoImagenes==0)
            TopoGenerado.transform.Find("Cara").renderer.material.mainTexture = ((Texture2D)Resources.Load("Texturas/Percepcion/Topos/" + ArrayTexturasBotones[Value]));
        else if(TipoImagenes==1)
            TopoGenerado.transform.Find("Cara").renderer.material.mainTexture = ((Texture2D)Resources.Load("Texturas/Memoria/Simon/" + ArrayTexturasBotones[Value]));
        else if(TipoImagenes==2)
            TopoGenerado.transform.Find("Cara").renderer.material.mainTexture = ((Texture2D)Resources.Load("Texturas/Percepcion/Dividir/" + ArrayTexturasBotones[Value]));
        
        if (Value == 0) {
            TopoGenerado.GetComponent<PulsarTopo>().Correcto=true;
        }

        TopoGenerado.transform.parent=GameObject.Find("PrefabJuegoActual").transform;
        
    }

    /// <summary>
    /// Both arrays are reset first so that the redraw loops below compare only against this round's
    /// picks.
    /// </summary>
    public static void CalcularBotones()
    {

        Debug.Log("------------------------------------------- ");
        for(int t = 0; t<ArrayTexturasBotones.Length;  t++)
            ArrayTexturasBotones[t] = Utiles.ValorInitArray; 

        for(int i = 0; i<ArrayPosicionesDiferentes.Length;  i++)
            ArrayPosicionesDiferentes[i] = Utiles.ValorInitArray; 
        

        for(int i = 0; i<NumeroBotones; i++){
            


            if (i == 0) {

                ArrayTexturasBotones[i] = ArrayToposTexturas[TopoAleatorio];
                Debug.Log("METEMOS LA TEXTURA CORRECTA ALEATORIO"+TopoAleatorio+" TEXTURA:"+ArrayToposTexturas[TopoAleatorio]);
            } else {
                // Other buttons draw a mole index below Utiles.ContadorArray of the mole pictures,
                // redrawing while Utiles.inarray finds that picture already on a button.
                int TopoAleatorioQueSuena = Random.Range (0, Utiles.ContadorArray(ArrayToposTexturas));
                Debug.Log ("FUERA DE WHILE"+TopoAleatorioQueSuena);
                while (Utiles.inarray (ArrayToposTexturas [TopoAleatorioQueSuena], ArrayTexturasBotones,true)) {
                    Debug.Log ("DENTRO DE WHILE"+TopoAleatorioQueSuena);
                    TopoAleatorioQueSuena = Random.Range (0, Utiles.ContadorArray(ArrayToposTexturas));
                }
                Debug.Log("METEMOS LA TEXTURA INCORRECTA ALEATORIO"+TopoAleatorioQueSuena+" TEXTURA:"+ArrayToposTexturas[TopoAleatorioQueSuena]);
                ArrayTexturasBotones[i] =ArrayToposTexturas[TopoAleatorioQueSuena];
            }

            //CALCULAR POSICIONES
            int TempRandom = Random.Range (0, NumeroBotones);
            // Draws a button slot from 0–2 until an unused one turns up; three buttons yield a
            // permutation, e.g. 2,0,1 puts button 0 in the right-hand slot.
            while (Utiles.inarray (TempRandom, ArrayPosicionesDiferentes,false)) {
                TempRandom=Random.Range (0, NumeroBotones);
            }
            
            ArrayPosicionesDiferentes [i] = TempRandom; 
        }

        // Buttons are created only after every one of them has a picture and a slot.
        for(int i= 0; i<NumeroBotones; i++) {
            PintarBotones(i);
        }
    }

    /// <summary>
    /// Builds one round: distinct pictures and a slot permutation for the moles, the unanimated
    /// mole, the moles themselves, then the buttons.
    /// </summary>
    public static void CrearTopos()
    {
        for(int t = 0; t<ArrayToposTexturas.Length;  t++)
            ArrayToposTexturas[t] = Utiles.ValorInitArray; 

        for(int i = 0; i<ArrayPosicionesDiferentes.Length;  i++)
            ArrayPosicionesDiferentes[i] = Utiles.ValorInitArray; 
        

        for(int i = 0; i<NumTopos; i++){

            // Pictures run from 1 to MaximoImagenes-1; e.g. Normal draws 8 distinct numbers from
            // 1–9.
            int TempRandom = Random.Range (1, MaximoImagenes);
            while (Utiles.inarray (TempRandom, ArrayToposTexturas,false)) {
                TempRandom=Random.Range (1, MaximoImagenes);
            }
            
            ArrayToposTexturas[i]=TempRandom;

            //CALCULAR POSICIONES
            TempRandom = Random.Range (0, NumTopos);
            // Slots are drawn from 0 to NumTopos-1, so Facil uses only the four slots of the y 0.5
            // row.
            while (Utiles.inarray (TempRandom, ArrayPosicionesDiferentes,false)) {
                TempRandom=Random.Range (0, NumTopos);
            }
            
            ArrayPosicionesDiferentes [i] = TempRandom; 
        }
        // Chosen after the pictures so that CalcularBotones can read its picture.
        TopoAleatorio = Random.Range (0, NumTopos);
        Debug.Log("EL TOPO ALEATORIO ES EL NUMERO: "+TopoAleatorio);
        Debug.Log("EL TOPO QUE NO HA SONADO TIENE LA TEXTURA NUMERO: "+ArrayToposTexturas[TopoAleatorio]);
        for(int i= 0; i<NumTopos; i++) {
            InstanciarTopos(i);
        }
        CalcularBotones();
        
    }

    public static void CuentaTiempo(int Tiempo)
    {
        if (Tiempo <= 0) {
            GameOver();
        }
    }
    /// <summary>
    /// Scores through GameManager under MyID; the answer button calls this and Fallo.
    /// </summary>
    public static void Acierto()
    {
        GameManager.AlertaAcierto();
        GameManager.SumaAcierto(0, MyID);
    }

    public static void Fallo()
    {
        GameManager.AlertaFallo();
        GameManager.SumaFallo(0, MyID);
    }

    /// <summary>
    /// Removes moles and buttons before handing the end of the game to GameManager.
    /// </summary>
    public static void GameOver()
    {
        EliminarTodo();
        Estado = "FinJuego";
        GameManager.GameOver();
    }
}
