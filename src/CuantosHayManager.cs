/*
 * Runs a counting round: a random number of fish in two textures swims across, and once all have
 * left the player picks the blue, red or equal button. StartJuego sets the fish-count range by
 * difficulty and calls CrearPeces, which tallies textures into ContardorArray and stores the
 * answer in GanadorEs. Every spawned fish shares the static MovimientoPeces.TotalPeces counter,
 * and at zero the fish call ActivarBotones to mark the winning button. Start must run first, since
 * IniciaVariables caches the timer and cover objects used later.
 */
using UnityEngine;

public class CuantosHayManager : MonoBehaviour {


	public static string Estado;
	public static string Dificultad;

	static int NumPeces;

	public static float TiempoTotal = 0;
	static GameObject Timer;
	int ContadorTiempo;

	public static int MaximasPositiones; 
	/// <summary>
	/// Answer code read by ActivarBotones: 0 means a tie, otherwise the texture number (1 or 2)
	/// with the most fish.
	/// </summary>
	public static int GanadorEs;
	
	public static int [] ArrayPeces = new int[50];
	static int MinPeces = 6;
	static int MaxPeces = 10;

	static int MinVelocidadPez = 3;
	static int MaxVelocidadPez = 8;

	static int[] ArrayPecesTexturas = new int[50];
	static int[] ArrayPosicionesDiferentes = new int[50];

	/// <summary>
	/// Count of fish per texture number, indexed by the texture value, so with textures 1 and 2
	/// only slots 1 and 2 become non-zero.
	/// </summary>
	public static int[] ContardorArray = new int[50];

	static float PosicionXPeces;

	static GameObject  OcultarBotones;

	/// <summary>
	/// My identifier.
	/// </summary>
	public static int MyID = 7;
	
	// Use this for initialization
	void Start () {
		IniciaVariables ();
		PersonajesManager.CreateRandomPersonaje ();
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Estado == "Jugando"){
			ContadorTiempo = GameManager.ContadorTiempo();
			
			Timer.GetComponent<TextMesh> ().text = ContadorTiempo + "";
			CuentaTiempo (ContadorTiempo);
			GameManager.UpdateExterno();
		} else if (Estado == "FinJuego"){
		
		}
	
	}

	/// <summary>
	/// Unknown difficulty strings keep the previous ranges; since the int overload of Random.Range
	/// excludes its maximum, CrearPeces draws 2 or 3 fish on Facil, 4 or 5 on Normal and 6 or 7 on
	/// Dificil.
	/// </summary>
	public static void StartJuego(string Dificult){
		Dificultad = Dificult;

		if (Dificultad == "Facil") {
			MinPeces = 2;
			MaxPeces = 4;
			MinVelocidadPez = 8;
			MaxVelocidadPez = 8;
		} else if(Dificultad == "Normal"){
			MinPeces = 4;
			MaxPeces = 6;
			MinVelocidadPez = 8;
			MaxVelocidadPez = 8;
		} else if(Dificultad == "Dificil"){
			MinPeces = 6;
			MaxPeces = 8;
			MinVelocidadPez = 8;
			MaxVelocidadPez = 8;
		}

		Estado = "Jugando";
		PintarPecesEscena ();

		
	}
	public static void IniciaVariables(){
		Timer = GameObject.Find ("Tiempo");
		OcultarBotones = GameObject.Find ("Interface/BotonesOcultos");

		for (int i = 0; i < ArrayPecesTexturas.Length; i++){
			ArrayPecesTexturas[i] = Utiles.ValorInitArray;
		}

		for (int i = 0; i < ArrayPosicionesDiferentes.Length; i++){
			ArrayPosicionesDiferentes[i] = Utiles.ValorInitArray;
		}

		GameManager.CuentaAtras ();
	}

	public static void PintarPecesEscena(){
		CrearPeces ();
	}

	/// <summary>
	/// Hides the answers behind the BotonesOcultos cover and turns off the three button colliders
	/// before spawning a fresh set of fish; ActivarBotones undoes both once the fish are gone.
	/// </summary>
	public static void EmepzarJuego(){
		BorrarPeces ();

		GameObject BotonAzul = GameObject.Find ("BtnAzul");
		GameObject BotonRojo = GameObject.Find ("BtnRojos");
		GameObject BotonGualdades = GameObject.Find ("BtnIgual");
		BotonAzul.collider.enabled = false;
		BotonRojo.collider.enabled = false;
		BotonGualdades.collider.enabled = false;
		OcultarBotones.active = true;
		PintarPecesEscena ();
	}

	public static void ActivarBotones(){
		OcultarBotones.active = false;
		GameObject BotonAzul = GameObject.Find ("BtnAzul");
		GameObject BotonRojo = GameObject.Find ("BtnRojos");
		GameObject BotonGualdades = GameObject.Find ("BtnIgual");
		BotonAzul.collider.enabled = true;
		BotonRojo.collider.enabled = true;
		BotonGualdades.collider.enabled = true;
		// Exactly one button gets Ganador = true: GanadorEs 0 selects BtnIgual, 1 BtnAzul, 2
		// BtnRojos; any other value leaves the flags as they were.
		if(GanadorEs == 0){
			BotonAzul.GetComponent<ClicarPeces>().Ganador = false;
			BotonRojo.GetComponent<ClicarPeces>().Ganador = false;
			BotonGualdades.GetComponent<ClicarPeces>().Ganador = true;
		} else if(GanadorEs == 1){
			BotonAzul.GetComponent<ClicarPeces>().Ganador = true;
			BotonRojo.GetComponent<ClicarPeces>().Ganador = false;
			BotonGualdades.GetComponent<ClicarPeces>().Ganador = false;
		} else if(GanadorEs == 2){
			BotonAzul.GetComponent<ClicarPeces>().Ganador = false;
			BotonRojo.GetComponent<ClicarPeces>().Ganador = true;
			BotonGualdades.GetComponent<ClicarPeces>().Ganador = false;
		}
		BotonAzul.GetComponent<ClicarPeces>().CalcularBotonCorrecto();
		BotonRojo.GetComponent<ClicarPeces>().CalcularBotonCorrecto();
		BotonGualdades.GetComponent<ClicarPeces>().CalcularBotonCorrecto();
	}

	public static void BorrarPeces(){
		for(int i = 0; i < NumPeces; i++){
			if(GameObject.Find("Pez"+i) != null){
				GameObject.Destroy(GameObject.Find("Pez"+i));
			}
		}
	}

	public static void InstanciarPeces(int Value){
			int Direccion = Random.Range(1,3);
		int NumeroAleatorio = Random.Range(MinVelocidadPez, MaxVelocidadPez);

			// Translate works in local space and the fish spawns with a 180-degree yaw, so
			// direction 1 travels toward lower world X; hence it starts on the right, at offset 6
			// to 17, and direction 2 starts at a negative offset.
			if(Direccion == 1){
				PosicionXPeces = Random.Range(6,18);
			}else {
				PosicionXPeces = Random.Range(-8,-22);
			}

		float Random1 = Random.Range(2.2f,-2);
		GameObject Pez = (GameObject)Instantiate(Resources.Load("Prefabs/Calculo/CuantosHay/Peces"), new Vector3(GameManager.PosicionPrefabsJuegos.x+PosicionXPeces, Random1,9), Quaternion.Euler(90,180,0));
		Pez.name = "Pez"+Value;
		Pez.GetComponent<MovimientoPeces>().Direccion = Direccion;
		Pez.GetComponent<MovimientoPeces>().NumeroAleatorio = NumeroAleatorio;
		// Reset on every spawn to the full round count, so after the loop in CrearPeces it equals
		// NumPeces and each exiting fish counts it down.
		MovimientoPeces.TotalPeces = NumPeces;
		Pez.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Calculo/CuantosHay/"+ArrayPecesTexturas[Value]);
			Pez.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
	}

	public static void CrearPeces(){


		for (int i = 0; i < ArrayPecesTexturas.Length; i++){
			ArrayPecesTexturas[i] = Utiles.ValorInitArray;
		}
		// Buscamos un numero aleatorio entre el mainMinPecesy max para saber el numero de peces que saldran
		NumPeces = Random.Range (MinPeces, MaxPeces);


		int NumeroGanador = Random.Range (1, 3);
		// Establecemos los peces con sus Texturas del nprmal y Fallo
		for (int i = 0; i < NumPeces; i++) {
			int RandomPez = Random.Range (1, 3);

			ArrayPecesTexturas[i] = RandomPez;

		}
		// Creamos un Array para contabilizar el numero de Peces de cada tipo	
		int NumMax = 0;
		for (int i = 0; i < ContardorArray.Length; i++) {
			ContardorArray [i] = 0;
		}
		for (int i = 0; i < NumPeces; i++) {
			ContardorArray [ArrayPecesTexturas [i]] ++;
		}

		// Buscamos el maximo de peces del color que éste màs puede repetirce
		int mx = 0;
		// mx ends as the largest per-texture count; for example textures 1, 2, 1 give counts 2 and
		// 1, so mx is 2.
		for (int i = 0; i < ContardorArray.Length; i++) {
			if(ContardorArray[i] > 0 && ContardorArray[i] > mx){
				mx = ContardorArray[i];
			}

		}

		// Obtenemos el ganador, Miramos cuantos colores diferentes tenemos



		int Cuantos = 0;
		int Ganador = 0;
		int NumeroDiferentes = 0;
		// Cuantos counts how many textures reach mx: with two textures it is 1 for a clear
		// majority and 2 for a tie, e.g. textures 1, 2 give counts 1 and 1.
		for(int i = 0; i < ContardorArray.Length;i++){
			if(ContardorArray[i] > 0){
				NumeroDiferentes++;
				MaximasPositiones = NumeroDiferentes;
				if(ContardorArray[i] == mx){
					Cuantos++;
					Ganador = i;
				}
			}
		}

		if (Cuantos == 1) {
			for (int i = 0; i < ContardorArray.Length; i++) {
				if(ContardorArray[i] > 0){
					if(ContardorArray[i] == mx){
						GanadorEs = i;
					}
				}
			}
		} else if (Cuantos == 2) {
			// A tie makes the equal button the winner.
			GanadorEs = 0;
		}

		// Si no se han creado os oeces necesarios volvemos a crear peces
		if (NumeroDiferentes < 2) {
			// All fish got the same texture, which leaves nothing to compare, so the whole draw is
			// repeated; the inner call spawns the fish and this outer call spawns none.
			CrearPeces ();
		} else {
			for (int h = 0; h < NumPeces; h++) {
				InstanciarPeces (h);
			}
		}
		for (int j = 0; j < ContardorArray.Length; j++) {
			if(ContardorArray[j] > 0){
				Debug.Log("CUANTOS HAY DE "+j +" HAY:" + ContardorArray[j]);
			}
		}

	}

	/// <summary>
	/// Gives every texture present a distinct random slot below MaximasPositiones, redrawing values
	/// already taken; NumMax and the log lines only report counts.
	/// </summary>
	public static void BotonesSeleccion(){

		for(int i = 0; i < ArrayPeces.Length; i++){
			ArrayPeces[i] = Utiles.ValorInitArray;
		}
		for (int i = 0; i < ArrayPosicionesDiferentes.Length; i++){
			ArrayPosicionesDiferentes[i] = Utiles.ValorInitArray;
		}

		// Buscamos oposicones aleatorias para colocarlas en el aray de posiciones de nbotones
		int NumMax = 0;
		for (int i = 0; i < ContardorArray.Length; i++) {
			if(ContardorArray[i] > 0){

				int RandomPos = Random.Range(0, MaximasPositiones);
				while(Utiles.inarray(RandomPos, ArrayPosicionesDiferentes,false)){
					RandomPos = Random.Range(0, MaximasPositiones);
				}
			ArrayPosicionesDiferentes[i] = RandomPos;
			if (ContardorArray[i] > NumMax){
				NumMax = ContardorArray[i];
			}
			Debug.Log("el ganador "+GetGanador());
				Debug.Log("LA H ES DE  "+i + " EL MAXIMO ES DE "+NumMax);
		}
		}
		Debug.Log("EL MAXIMO ES DE" +NumMax);

	}

	/// <summary>
	/// Returns the lowest texture index with the highest count, or -1 when every count is zero;
	/// ties go to the smaller index, unlike GanadorEs, which reports them as 0.
	/// </summary>
	private static int GetGanador(){
		int Mx = 0;
		int Win = -1;
		for (int i = 0; i < ContardorArray.Length; i++) {
			if(ContardorArray[i] > 0 && ContardorArray[i] > Mx){
				Mx = ContardorArray[i];
				Win = i;
			}
			
		}
		return Win;
	}

	public static void CalcularDificultad(){
		NumPeces = Random.Range (0, 0);
	}

	public static void CuentaTiempo (int Tiempo){
		if (Tiempo <= 0){
			GameOver();
		}
	}


	public static void Acierto(){
		Debug.Log ("HAS HACERTADO");
		GameManager.AlertaAcierto ();
		GameManager.SumaAcierto (0, MyID);
	}
	public static void Fallo(){
		Debug.Log ("HAS FALLADO");
		GameManager.AlertaFallo ();
		GameManager.SumaFallo (0, MyID);
	}

	public static void GameOver(){
		Estado = "FinJuego"; 
		GameManager.GameOver ();
	}

}
