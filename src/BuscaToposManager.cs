/*
 * Runs the find-the-mole game, where a sample face shows a target image and the player must tap
 * every face on the grid that carries it. StartJuego sets the grid size and slot positions for the
 * difficulty and raises CanPaint. Update then counts Contador down and calls EmepzarJuego, which
 * clears the old faces and has CrearTopos choose images and slots and spawn new faces.
 * FindTopoClick reports hits and misses through Acierto and Fallo, and MostrarTopos raises
 * CanPaint again, so the next grid follows 0.7 seconds later. All state is static, and the game
 * ends through GameOver when GameManager's time reaches zero.
 */
using UnityEngine;
using System;

public class BuscaToposManager : MonoBehaviour {

	public static string Estado;
	public static string Dificultad;
	static int NumTopos;
	public static float TiempoTotal;
	public static int TopoCorrecto;
	/// <summary>
	/// Exclusive upper bound passed to Random.Range for image numbers, so only images 1 to 14 are
	/// drawn.
	/// </summary>
	static int MaxTexturas = 15;
	/// <summary>
	/// Faces named FindTopo0 up to FindTopo19 are searched when clearing or revealing, which covers
	/// the 15 faces of the largest grid.
	/// </summary>
	static int MaximoTopos;
	static GameObject Timer;
	int ContadorTiempo;
	public static bool CanPaint;
	/// <summary>
	/// Seconds left before the next grid is drawn while CanPaint is true; it is reset from
	/// InicioContador each time.
	/// </summary>
	public static float Contador;
	public static float InicioContador;
	static int TexturaCorrecta;
	static int Numeroaleatorio;
	/// <summary>
	/// Slot positions of the current grid, filled row by row by StartJuego.
	/// </summary>
	static Vector3[] ArrayTresPosiciones = new Vector3[50];
	/// <summary>
	/// Image number for each face index, filled by CrearTopos.
	/// </summary>
	static int[] ArrayToposTexturas = new int[50];
	/// <summary>
	/// Grid slot for each face index, so face i is placed at
	/// ArrayTresPosiciones[ArrayPosicionesDiferentes[i]].
	/// </summary>
	static int[] ArrayPosicionesDiferentes = new int[50];
	/// <summary>
	/// Face indices chosen to carry the target image.
	/// </summary>
	static int[] ArrayPosibles = new int[10];
	static int TipoImagenes;
	static int NumAciertos;
	static GameObject TopoMuestra;
	static string TipoTextura;
	static int ValueCorrect = 0; 
	/// <summary>
	/// Counts spawned faces so a sound plays on every fourth one; the count carries over from round
	/// to round.
	/// </summary>
	static int EfxTimer = 0;
	public static int MyID = 23;


	// Use this for initialization
	void Start () {

		IniciaVariables();
		
	}
	
	// Update is called once per frame
	void Update () {

		// Pregunto mientras se está jugando
		if(Estado == "Jugando"){

			if(CanPaint){

				// Mientras muestro los topos
				Contador-= 1f*Time.deltaTime;
				// When the wait ends, the grid is rebuilt once and CanPaint drops, so no new grid
				// comes until MostrarTopos raises it again.
				if( Contador <= 0){

					EmepzarJuego();
					Contador = InicioContador;
					CanPaint = false;
				}
			}

			// The remaining time comes from GameManager each frame, is shown on the Tiempo text
			// and ends the game at zero or below; Timer must already have been found by
			// StartJuego.
			ContadorTiempo = GameManager.ContadorTiempo();
			Timer.GetComponent<TextMesh>().text = ContadorTiempo.ToString();
			CuentaTiempo(ContadorTiempo);
			
			GameManager.UpdateExterno();
			
		}else if(Estado == "FinJuego"){
		}
		
	}

	/// <summary>
	/// Must run after IniciaVariables, which sets Contador and TopoMuestra. It raises CanPaint
	/// last, so the first grid appears once Contador runs out. An unknown Dificultad leaves
	/// NumTopos, NumAciertos and the slots from the previous game.
	/// </summary>
	public static void StartJuego(string Dificult){

		CanPaint = false;
		Dificultad = Dificult;

		if (Dificultad == "Facil") {

			NumTopos = 9;
			NumAciertos = 2;

			TipoImagenes = UnityEngine.Random.Range(0,3);

			// The easy grid is 3 by 3, with columns 1.8 apart starting 4.4447 left of
			// PosicionPrefabsJuegos.x and rows at y 1.7, -0.7 and -3.1; slot index is row times 3
			// plus column, so slot 4 is the centre.
			ArrayTresPosiciones[0] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 4.4447f,1.7f,10);
			ArrayTresPosiciones[1] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 2.6447f,1.7f,10);
			ArrayTresPosiciones[2] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 0.8447f,1.7f,10);
			
			ArrayTresPosiciones[3] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 4.4447f,-0.7f,10);
			ArrayTresPosiciones[4] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 2.6447f,-0.7f,10);
			ArrayTresPosiciones[5] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 0.8447f,-0.7f,10);
			
			ArrayTresPosiciones[6] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 4.4447f,-3.1f,10);
			ArrayTresPosiciones[7] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 2.6447f,-3.1f,10);
			ArrayTresPosiciones[8] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 0.8447f,-3.1f,10);

		}else if(Dificultad == "Normal"){

			NumTopos = 12;
			NumAciertos = 4;

			TipoImagenes = UnityEngine.Random.Range(0,3);

			// The normal grid is 4 by 3 with the same spacing, shifted 0.9 left so it keeps the
			// easy grid's centre at x - 2.6447; slot index is row times 4 plus column.
			ArrayTresPosiciones[0] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 5.3447f,1.7f,10);
			ArrayTresPosiciones[1] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 3.5447f,1.7f,10);
			ArrayTresPosiciones[2] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 1.7447f,1.7f,10);
			ArrayTresPosiciones[3] = new Vector3(GameManager.PosicionPrefabsJuegos.x + 0.0553f,1.7f,10);

			ArrayTresPosiciones[4] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 5.3447f,-0.7f,10);
			ArrayTresPosiciones[5] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 3.5447f,-0.7f,10);
			ArrayTresPosiciones[6] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 1.7447f,-0.7f,10);
			ArrayTresPosiciones[7] = new Vector3(GameManager.PosicionPrefabsJuegos.x + 0.0553f,-0.7f,10);

			ArrayTresPosiciones[8] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 5.3447f,-3.1f,10);
			ArrayTresPosiciones[9] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 3.5447f,-3.1f,10);
			ArrayTresPosiciones[10] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 1.7447f,-3.1f,10);
			ArrayTresPosiciones[11] = new Vector3(GameManager.PosicionPrefabsJuegos.x + 0.0553f,-3.1f,10);

		}else if(Dificultad == "Dificil"){

			NumTopos = 15;
			NumAciertos = 6;

			TipoImagenes = UnityEngine.Random.Range(0,3);

			// The hard grid is 5 by 3 around the same centre; slot index is row times 5 plus
			// column.
			ArrayTresPosiciones[0] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 6.2447f,1.7f,10);
			ArrayTresPosiciones[1] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 4.4447f,1.7f,10);
			ArrayTresPosiciones[2] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 2.6447f,1.7f,10);
			ArrayTresPosiciones[3] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 0.8447f,1.7f,10);
			ArrayTresPosiciones[4] = new Vector3(GameManager.PosicionPrefabsJuegos.x + 0.9552f,1.7f,10);

			ArrayTresPosiciones[5] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 6.2447f,-0.7f,10);
			ArrayTresPosiciones[6] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 4.4447f,-0.7f,10);
			ArrayTresPosiciones[7] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 2.6447f,-0.7f,10);
			ArrayTresPosiciones[8] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 0.8447f,-0.7f,10);
			ArrayTresPosiciones[9] = new Vector3(GameManager.PosicionPrefabsJuegos.x + 0.9552f,-0.7f,10);

			ArrayTresPosiciones[10] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 6.2447f,-3.1f,10);
			ArrayTresPosiciones[11] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 4.4447f,-3.1f,10);
			ArrayTresPosiciones[12] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 2.6447f,-3.1f,10);
			ArrayTresPosiciones[13] = new Vector3(GameManager.PosicionPrefabsJuegos.x - 0.8447f,-3.1f,10);
			ArrayTresPosiciones[14] = new Vector3(GameManager.PosicionPrefabsJuegos.x + 0.9552f,-3.1f,10);

		}

		// Fixed at 20 rather than NumTopos, so clearing also finds faces left over from a larger
		// grid.
		MaximoTopos = 20;

		Timer = GameObject.Find("Tiempo");

		Estado = "Jugando";

		CanPaint = true;

	} 

	/// <summary>
	/// Resets the wait to 0.7 seconds, finds the sample face and starts GameManager's countdown;
	/// play itself begins only when StartJuego sets Estado to Jugando.
	/// </summary>
	public static void IniciaVariables(){
		
		TopoMuestra = GameObject.Find("TopoBase");

		InicioContador = 0.7f;
		Contador = InicioContador;
		CanPaint = false;

		// Doy inicio a la cuenta
		GameManager.CuentaAtras();
		
	}

	/// <summary>
	/// Destroys every face named FindTopo0 to FindTopo19 that exists; nothing is removed if
	/// StartJuego has not yet set MaximoTopos.
	/// </summary>
	public static void EliminarToposTodos(){

		for(int i=0; i<MaximoTopos;i++){

			if(GameObject.Find("FindTopo"+i) != null){

				UnityEngine.Object.Destroy(GameObject.Find("FindTopo"+i));
			}
		}
		
	}
	
	/// <summary>
	/// Clears the previous grid and picks the image family again (0, 1 or 2) before drawing a new
	/// grid. The pick is the same for every difficulty, and an unknown difficulty keeps the
	/// previous family.
	/// </summary>
	public static void EmepzarJuego(){

		for(int i=0; i<MaximoTopos;i++){
			
			if(GameObject.Find("FindTopo"+i) != null){
				
				UnityEngine.Object.Destroy(GameObject.Find("FindTopo"+i));
			}
		}

		if (Dificultad == "Facil") {
			
			TipoImagenes = UnityEngine.Random.Range(0,3);
			
		}else if(Dificultad == "Normal"){

			TipoImagenes = UnityEngine.Random.Range(0,3);

		}else if(Dificultad == "Dificil"){

			TipoImagenes = UnityEngine.Random.Range(0,3);
		}

		PintarToposEscena();
		
	}

	public static void PintarToposEscena(){
		
		// Llamada a la función generadora de los topos
		CrearTopos();
		
	}
	
	
	/// <summary>
	/// Turns every face back to its own image and raises CanPaint, which makes Update build the
	/// next grid after the wait.
	/// </summary>
	public static void MostrarTopos(){
		
		//Pintar la textura
		for(int i=0; i<MaximoTopos;i++){

			if(GameObject.Find("FindTopo"+i) != null){
				
				GameObject.Find("FindTopo"+i).transform.Find("Cara").GetComponent<FindTopoClick>().CorregirTextura();
				CanPaint = true;
			}
		}
		
	}

	/// <summary>
	/// Spawns face Value at its assigned slot and names it FindTopo plus Value, so the other
	/// methods can find it by name.
	/// </summary>
	public static void InstanciarTopos(int Value){
			
		// Instancio las caras
		GameObject Topo = (GameObject) UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Percepcion/BuscarTopos/FindTopo"), ArrayTresPosiciones[ArrayPosicionesDiferentes[Value]], Quaternion.Euler(90,180,0));
		Topo.name = "FindTopo"+Value;
		Topo.transform.parent = GameObject.Find("PrefabJuegoActual").transform;

		//Mirar el tipo de textura de los Topos
		if(TipoImagenes == 0){
			
			Topo.transform.Find("Cara").renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Percepcion/Topos/"+ArrayToposTexturas[Value]);

			TipoTextura = "Topos/";
			
		}else if(TipoImagenes == 1){
			
			Topo.transform.Find("Cara").renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Memoria/Simon/"+ArrayToposTexturas[Value]);

			TipoTextura = "Animales/";
			
		}else if(TipoImagenes == 2){

			Topo.transform.Find("Cara").renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Percepcion/Dividir/"+ArrayToposTexturas[Value]);

			TipoTextura = "Frutas/";
			
		}
		
		// Mirar si la textura es la correctas para asignarsela
		if( ArrayToposTexturas[Value] == TexturaCorrecta){
			
			Topo.transform.Find("Cara").GetComponent<FindTopoClick>().Correcta = true;
			
		}else{
			
			Topo.transform.Find("Cara").GetComponent<FindTopoClick>().Correcta = false;
			
		}
		
		// A todos les asigno la textura
		Topo.transform.Find("Cara").GetComponent<FindTopoClick>().TexturaCorrecta = ArrayToposTexturas[Value];
		Topo.transform.Find("Cara").GetComponent<FindTopoClick>().TipoTextura = TipoImagenes;
		Topo.transform.Find("Cara").GetComponent<FindTopoClick>().NumAciertos = NumAciertos;

		Topo.transform.Find("Cara").animation.Play("CambioTexturaDificil");

		EfxTimer++;
		// With 9 faces and EfxTimer at 0, sounds play on the 4th and 8th faces, and the counter
		// enters the next round at 1.
		if(EfxTimer >= 4){
			
			EfxTimer = 0;
			SoundManager.GetInstance().PlayEffect(
				TipoTextura+ArrayToposTexturas[Value],
				1.0f );
		}

	}

	public static void CrearTopos(){
		
		// Both tables are reset so that the slot check below starts from an empty set.
		for(int i=0; i<ArrayPosicionesDiferentes.Length; i++){

			ArrayPosicionesDiferentes[i] = Utiles.ValorInitArray;
		}
		
		for(int j=0; j<ArrayToposTexturas.Length; j++){
			
			ArrayToposTexturas[j] = Utiles.ValorInitArray;
		}

		// Saco un número aleatorio entre los Topos
		Numeroaleatorio = UnityEngine.Random.Range(0,NumTopos);
		
		// Signigfica que TexturaCorrecta tiene un topo en su imagen por lo cual tendré que buscar ese topo		
		TexturaCorrecta = UnityEngine.Random.Range(1,MaxTexturas);
		
		// Hago un bucle para sacar Topos diferentes y que no se repitan en las posiciones de los juegos
		for(int i=0; i<NumTopos; i++){
			
			
			// Textura aleatoria entre 1 y MaxTexturas
			int TexturasCases = UnityEngine.Random.Range(1,MaxTexturas);
						
			// Compruebo que sea diferente a la correcta (Que no se repita)
			while( TexturasCases == TexturaCorrecta){
				
				TexturasCases = UnityEngine.Random.Range(1,MaxTexturas);
				
			}
			
			// Each face first gets a non-target image from 1 to 14; distractor images may repeat
			// among themselves.
			ArrayToposTexturas[i] = TexturasCases;
						
			// Inicio la posición entre 0 y NumTopos
			int Posicion = UnityEngine.Random.Range(0,NumTopos);
			
			// Para controlar que cada Tipo se vea una vez
			while(Utiles.inarray(Posicion,ArrayPosicionesDiferentes,false)){
				
				Posicion = UnityEngine.Random.Range(0,NumTopos);
				
			}
			
			// Slots are redrawn while Utiles.inarray finds them already taken, so NumTopos faces
			// fill NumTopos slots, each exactly once.
			ArrayPosicionesDiferentes[i] = Posicion;
			
		}

		// Quiero que haya NumAciertos topos con la textura correcta
		for(int i=0; i<NumAciertos; i++){
			
			int TextPosiblesAcier = UnityEngine.Random.Range(0,NumTopos);
			
			// Comprobar que no se repitan
			while(Utiles.inarray(TextPosiblesAcier,ArrayPosibles,false)){
				
				TextPosiblesAcier = UnityEngine.Random.Range(0,NumTopos);
				
			}
			
			//guardo las posisiones de los topos acertados
			ArrayPosibles[i] = TextPosiblesAcier;
			
			// NumAciertos face indices, redrawn while found in ArrayPosibles, are then overwritten
			// with the target; on easy this gives 2 targets and 7 distractors among 9 faces.
			ArrayToposTexturas[TextPosiblesAcier] = TexturaCorrecta;
			
		}

		// Compruebo que tipo de Imagenes voy a utilizar
		if(TipoImagenes == 0){
			
			// The sample face shows the target image from the same folder as the grid.
			TopoMuestra.transform.Find("Cara").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Percepcion/Topos/"+TexturaCorrecta);
			
		}else if(TipoImagenes == 1){
			
			TopoMuestra.transform.Find("Cara").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Memoria/Simon/"+TexturaCorrecta);
			
		}else if(TipoImagenes == 2){
			
			TopoMuestra.transform.Find("Cara").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Percepcion/Dividir/"+TexturaCorrecta);
			
		}

		
		// Pinto los Topos
		for(int i=0; i<NumTopos;i++){
			
			// Faces are spawned in index order, each at its shuffled slot.
			InstanciarTopos(i);
		}
	}
	
	/// <summary>
	/// Ends the game once the time reaches zero or below.
	/// </summary>
	public static void CuentaTiempo(int Tiempo){
		
		if(Tiempo <= 0){
			
			GameOver();
		}
		
	}
	
	/// <summary>
	/// Reports a hit to GameManager with this game's MyID, 23; Fallo does the same for a miss.
	/// </summary>
	public static void Acierto(){

		GameManager.AlertaAcierto();
		GameManager.SumaAcierto(0,MyID);
		
	}
	
	public static void Fallo(){
		
		GameManager.AlertaFallo();
		GameManager.SumaFallo(0,MyID);
	}
	
	/// <summary>
	/// Setting FinJuego stops the Update branch, so no more grids are drawn and no more time is
	/// checked. All faces are then removed before GameManager.GameOver runs.
	/// </summary>
	public static void GameOver(){
		
		Estado = "FinJuego";
		EliminarToposTodos();
		GameManager.GameOver();
		
		
	}
	
}
