/*
 * Runs a find-the-repeated-picture round on a grid of 9, 12 or 15 tiles, chosen by difficulty,
 * where the last tile drawn reuses a picture number already given to another tile. That number is
 * passed to ClicarRepetirUno as the correct answer. StartJuego lays out the grid, sets the state
 * to Jugando and arms a half-second delay. Update then counts down and calls PintarToposEscena to
 * build the tiles, and on every playing frame it shows the shared timer and ends the game when the
 * timer runs out. All state is static and public fields are shared with other classes, so one game
 * runs at a time.
 */
using UnityEngine;

public class UnoRepetidoManager : MonoBehaviour
{

    /// <summary>
    /// Game phase: "Jugando" enables Update's work, and GameOver sets "FinJuego".
    /// </summary>
    public static string Estado;
    public static string Dificultad;

    /// <summary>
    /// Tiles per round (9, 12 or 15). It is also the range of picture numbers (1..NumTopos) and of
    /// grid slots (0..NumTopos-1).
    /// </summary>
    private static int NumTopos;

    public static float TiempoTotal;

    /// <summary>
    /// Picture number that the last drawn tile repeats. Each new tile copies it into
    /// ClicarRepetirUno.ValorCorrecto.
    /// </summary>
    public static int TopoCorrecto;  
    /// <summary>
    /// Upper bound for the Topo0..Topo19 names that EmepzarJuego looks for; 20 covers the 15 tiles
    /// of Dificil.
    /// </summary>
    private static int MaximoTopos;

    static GameObject Timer;

    private int ContadorTiempo;

    /// <summary>
    /// One-shot delay: while CanPaint is true, Contador falls by the elapsed seconds, and when it
    /// reaches zero the tiles are drawn and CanPaint is cleared.
    /// </summary>
    public static bool CanPaint;

    public static float Contador;
    public static float InicioContador;    

    /// <summary>
    /// Grid slot positions; StartJuego fills the first NumTopos of the 16 entries.
    /// </summary>
    private static Vector3[] ArrayTresPosiciones=new Vector3[16];
    /// <summary>
    /// Picture number and grid slot for each tile index. Only the first NumTopos entries are
    /// written; the rest keep Utiles.ValorInitArray.
    /// </summary>
    private static int[] ArrayToposTexturas=new int[50];   
    private static int[] ArrayPosicionesDiferentes=new int[50];

    /// <summary>
    /// Picture set 0, 1 or 2 (Random.Range with ints excludes the max), which picks the texture
    /// folder in InstanciarTopos.
    /// </summary>
    private static int TipoImagenes;
    /// <summary>
    /// Game ID sent to GameManager with every hit and miss.
    /// </summary>
    public static int MyID=12;
    // Use this for initialization
    void Start ()
    {       
        IniciaVariables ();
    }
    
    // Update is called once per frame
    void Update ()
    {
        if (Estado == "Jugando") {
            if (CanPaint) {
                // Example: at 60 fps Contador drops by about 0.0167 per frame, so the 0.5 start
                // runs out after about 30 frames.
                Contador -= 1 * Time.deltaTime;
                if (Contador <= 0) {
                    PintarToposEscena ();
                    // Resets the delay for next time; clearing CanPaint makes drawing happen once
                    // until CanPaint is set true again.
                    Contador = InicioContador;
                    CanPaint = false;
                }
            }
            // Timer is looked up in StartJuego, which also sets Jugando, so it has been assigned
            // whenever this branch runs.
            ContadorTiempo = GameManager.ContadorTiempo ();
            Timer.GetComponent<TextMesh>().text = ContadorTiempo.ToString ();
            CuentaTiempo (ContadorTiempo);

            GameManager.UpdateExterno ();
        }
    }
    
    public static void StartJuego (string Dificult)
    {
        Debug.Log ("STARTJUEGO" + Dificult);
				
        Dificultad = Dificult;

        // Rows sit at y 1.7, -0.7 and -3.1 with z 10; columns are offsets from
        // GameManager.PosicionPrefabsJuegos.x. Facil uses 3 columns 2.5 apart, slots filled row by
        // row.
        if (Dificultad == "Facil") {
            NumTopos = 9;

            TipoImagenes=Random.Range(0,3);
                        
            ArrayTresPosiciones [0]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-5f, 1.7f, 10F);
            ArrayTresPosiciones [1]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-2.5f,1.7f,10F);
            ArrayTresPosiciones [2]=new Vector3 (GameManager.PosicionPrefabsJuegos.x, 1.7f, 10F);
            ArrayTresPosiciones [3]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-5f,-0.7f,10F);
            ArrayTresPosiciones [4]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-2.5f,-0.7f,10F);
            ArrayTresPosiciones [5]=new Vector3 (GameManager.PosicionPrefabsJuegos.x, -0.7f, 10F);
            ArrayTresPosiciones [6]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-5f,-3.1f,10F);
            ArrayTresPosiciones [7]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-2.5f,-3.1f,10F);
            ArrayTresPosiciones [8]=new Vector3 (GameManager.PosicionPrefabsJuegos.x, -3.1f, 10F);
        } else if (Dificultad == "Normal") {
            // Four columns 2 apart, from x-5.5 to x+0.5.
            NumTopos = 12;

            TipoImagenes=Random.Range(0,3);
            
            ArrayTresPosiciones [0]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-5.5f, 1.7f, 10F);
            ArrayTresPosiciones [1]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-3.5f,1.7f,10F);
            ArrayTresPosiciones [2]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-1.5f, 1.7f, 10F);
            ArrayTresPosiciones [3]=new Vector3 (GameManager.PosicionPrefabsJuegos.x+0.5f,1.7f,10F);
            ArrayTresPosiciones [4]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-5.5f,-0.7f,10F);
            ArrayTresPosiciones [5]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-3.5f, -0.7f, 10F);
            ArrayTresPosiciones [6]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-1.5f,-0.7f,10F);
            ArrayTresPosiciones [7]=new Vector3 (GameManager.PosicionPrefabsJuegos.x+0.5f,-0.7f,10F);
            ArrayTresPosiciones [8]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-5.5f, -3.1f, 10F);
            ArrayTresPosiciones [9]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-3.5f, -3.1f, 10F);
            ArrayTresPosiciones [10]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-1.5f, -3.1f, 10F);
            ArrayTresPosiciones [11]=new Vector3 (GameManager.PosicionPrefabsJuegos.x+0.5f, -3.1f, 10F);

        } else if (Dificultad == "Dificil") {
            // Five columns 1.8 apart, from x-6.2447 to x+0.9552.
            NumTopos = 15;

            TipoImagenes=Random.Range(0,3);
            
            ArrayTresPosiciones [0]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-6.2447f, 1.7f, 10F);
            ArrayTresPosiciones [1]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-4.4447f,1.7f,10F);
            ArrayTresPosiciones [2]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-2.6447f, 1.7f, 10F);
            ArrayTresPosiciones [3]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-0.8447f,1.7f,10F);
            ArrayTresPosiciones [4]=new Vector3 (GameManager.PosicionPrefabsJuegos.x+0.9552f,1.7f,10F);
            
            
            ArrayTresPosiciones [5]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-6.2447f,-0.7f,10F);
            ArrayTresPosiciones [6]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-4.4447f, -0.7f, 10F);
            ArrayTresPosiciones [7]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-2.6447f,-0.7f,10F);
            ArrayTresPosiciones [8]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-0.8447f,-0.7f,10F);
            ArrayTresPosiciones [9]=new Vector3 (GameManager.PosicionPrefabsJuegos.x+0.9552f,-0.7f,10F);
            
            
            ArrayTresPosiciones [10]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-6.2447f, -3.1f, 10F);
            ArrayTresPosiciones [11]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-4.4447f, -3.1f, 10F);
            ArrayTresPosiciones [12]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-2.6447f, -3.1f, 10F);
            ArrayTresPosiciones [13]=new Vector3 (GameManager.PosicionPrefabsJuegos.x-0.8447f, -3.1f, 10F);
            ArrayTresPosiciones [14]=new Vector3 (GameManager.PosicionPrefabsJuegos.x+0.9552f, -3.1f, 10F);      
        }


        MaximoTopos = 20;
        
        Timer = GameObject.Find ("Tiempo");

        // Update draws only while the state is Jugando and CanPaint is true, so both are set here;
        // EmepzarJuego just clears old tiles.
        Estado = "Jugando";
        CanPaint = true;
        EmepzarJuego ();      
    }
    
    public static void IniciaVariables ()
    {

        InicioContador = 0.5f;
        Contador = InicioContador;
        CanPaint = false;
        // Starts GameManager's countdown whenever the delay is reset.
        GameManager.CuentaAtras ();
    }  
	
    /// <summary>
    /// Removes tiles named Topo0..Topo19 and picks a new picture set. It neither creates tiles nor
    /// sets CanPaint.
    /// </summary>
    public  static  void EmepzarJuego ()
    {
        for (int i = 0; i < MaximoTopos; i++) {
            if (GameObject.Find ("Topo" + i) != null) {
                Destroy (GameObject.Find ("Topo" + i));
            }
        }
		
		
        if (Dificultad == "Facil") {
            TipoImagenes=Random.Range(0,3);
        } else if (Dificultad == "Normal") {
            TipoImagenes=Random.Range(0,3);
        } else if (Dificultad == "Dificil") {
            TipoImagenes=Random.Range(0,3);
        }	
    
    }
	
    public static void PintarToposEscena ()
    {
        CrearTopos ();
        // Tiles are built before the card sound plays.
        SoundManager.GetInstance ().PlayEffect ("SonidosGenerales/Cartas",1f);
		
    }
	
    public static void PintarTopos (int Value)
    {

    }  
    
    public static void InstanciarTopos (int Value)
    {        
        // Tile Value is placed at grid slot ArrayPosicionesDiferentes[Value]. Naming it "Topo" +
        // Value lets EmepzarJuego find it later.
        GameObject Cara = (GameObject)Instantiate (Resources.Load ("Prefabs/Percepcion/UnoRepetido/TopoRepetido"), ArrayTresPosiciones [ArrayPosicionesDiferentes [Value]], Quaternion.Euler (90f, 180f, 0f));		
        Cara.name = "Topo" + Value;
        Cara.transform.parent = GameObject.Find ("PrefabJuegoActual").transform;
        // The texture file is named by the picture number; for example, number 4 in set 0 loads
        // Texturas/Percepcion/Topos/4.
        if (TipoImagenes == 0) {
            Cara.transform.Find ("Cara").renderer.material.mainTexture = (Texture2D)Resources.Load ("Texturas/Percepcion/Topos/" + ArrayToposTexturas [Value]);
        } else if (TipoImagenes == 1) {
            Cara.transform.Find ("Cara").renderer.material.mainTexture = (Texture2D)Resources.Load ("Texturas/Memoria/Simon/" + ArrayToposTexturas [Value]);
        } else if (TipoImagenes == 2) {
            Cara.transform.Find ("Cara").renderer.material.mainTexture = (Texture2D)Resources.Load ("Texturas/Percepcion/Dividir/" + ArrayToposTexturas [Value]);
        }
        Cara.GetComponent<ClicarRepetirUno> ().MyValor = ArrayToposTexturas [Value];
        // ValorCorrecto is static, so all tiles share the one correct value.
        ClicarRepetirUno.ValorCorrecto = TopoCorrecto;
    }
		
    public static void CrearTopos ()
    {	
        Debug.Log ("CREAR TOPOS" + NumTopos);
        
        // Clears every slot so the inarray checks below see only values drawn in this round.
        for (int i = 0; i < ArrayPosicionesDiferentes.Length; i++) {
            ArrayPosicionesDiferentes [i] = Utiles.ValorInitArray;
        }

        for (int i = 0; i < ArrayToposTexturas.Length; i++) {
            ArrayToposTexturas [i] = Utiles.ValorInitArray;
        }

        for (int i = 0; i < NumTopos; i++) {				
            int RandomNum = Random.Range (1, NumTopos + 1);					
					
            // The first NumTopos-1 tiles get distinct numbers, and the last one must match a
            // number already used. Example with 9 tiles: indices 0..7 take 8 different numbers
            // from 1..9, and index 8 repeats one of them.
            if (i < NumTopos - 1) {						
                while (Utiles.inarray (RandomNum, ArrayToposTexturas, false)) {
                    RandomNum = Random.Range (1, NumTopos + 1);
                }						
            } else {						
                while (!Utiles.inarray (RandomNum, ArrayToposTexturas, false)) {
                    RandomNum = Random.Range (1, NumTopos + 1);
                }						
            }					
            ArrayToposTexturas [i] = RandomNum;					
            // Each tile also draws a different grid slot in 0..NumTopos-1.
            int RandNumP = Random.Range (0, NumTopos);					
            while (Utiles.inarray (RandNumP, ArrayPosicionesDiferentes, false)) {
                RandNumP = Random.Range (0, NumTopos);
            }					
            ArrayPosicionesDiferentes [i] = RandNumP;					
        }

        //Barajamos asegurandonos que al menos tenemos un valor repetido
        int Posicionuno = 0;
        // Finds the last written slot, index NumTopos-1, which holds the repeated number.
        for (int i = 0; i < ArrayToposTexturas.Length; i++) {
            if (ArrayToposTexturas [i] != Utiles.ValorInitArray) {
                Posicionuno = i;
            }
        }
        TopoCorrecto = ArrayToposTexturas [Posicionuno];        
        // Posicionuno + 1 is the count of filled entries handed to Utiles.Shuffle.
        Utiles.Shuffle (ArrayToposTexturas, Posicionuno + 1, false);

        // Tiles are created only after shuffling, so each tile gets its shuffled picture number.
        for (int i = 0; i < NumTopos; i++) {			
            InstanciarTopos (i);						
        }
    }
		
    public static void CuentaTiempo (int Tiempo)
    {
        // The check uses <= 0 so a timer that skips past zero still ends the game. After GameOver
        // sets FinJuego, Update stops calling this.
        if (Tiempo <= 0) {
            GameOver ();
        }
    }
    
    public static void Acierto ()
    {
        Debug.Log ("HAS HACERTADO");
        GameManager.AlertaAcierto ();
        // Adds a hit for game ID MyID; Fallo does the same for a miss.
        GameManager.SumaAcierto (0,MyID);
    }

    public static void Fallo ()
    {
        Debug.Log ("HAS FALLADO");
        GameManager.AlertaFallo ();
        GameManager.SumaFallo (0,MyID);
    }

    public static void GameOver ()
    {
        Estado = "FinJuego";
        GameManager.GameOver ();
    }
}
