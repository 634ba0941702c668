/*
 * Runs the main menu scene: this script sits on each clickable menu object, and OnMouseDown
 * decides what a click does from the clicked object's name. All navigation state is kept in static
 * fields (PantallaMenu for the screen, ModoElegido for the camera mode, CantidadJuegos, IsLoaded),
 * so every instance and the other game classes share the same values. Start fills the name and
 * position tables, then places the camera and plays the presenter, social icon and menu button
 * animations for the current screen. Screen changes set PantallaMenu and ModoElegido first and
 * then call TravelingCamera and MoverPresentador, which choose their animations from those two
 * values, so the order of those steps matters.
 */
using UnityEngine;
using System;

public class BotonesMenu : MonoBehaviour{
	
	public static bool SalenBotones = false;
	//Con todos los nombres de los botones para luego llamarlos
	public static string[] NombreBotonesMenu= new string[8];
	/// <summary>
	/// Each category name is used three ways: as the scene object name that Find looks up, as its
	/// entry animation clip, and with Exit appended as its leave clip, e.g. Memoria and
	/// MemoriaExit.
	/// </summary>
	public static string[] NombreBotonesCategories= new string[4];
	//Para saber que se muestra en pantalla y que no
	public static int PantallaMenu= 1;//0 Stats  		1 Menu 		2 Categorias		3 Entrenamiento		4 MultiPlayer o SinglePlayer
	/// <summary>
	/// Number of games in the chosen training category, set by the category click; it bounds the
	/// cleanup in EliminarJuegosScena and is passed to InfoPantallaEntrenamiento.
	/// </summary>
	public static int CantidadJuegos=1;
	/// <summary>
	/// Nine slots forming a 3x3 grid: x is -1.4, 1.9 or 5.2 (steps of 3.3), y is 2.8, 0 or -2.8,
	/// and z is always 9.
	/// </summary>
	public static Vector3[] PosicionesJuegos= new Vector3[9];
	/// <summary>
	/// Each category list has nine slots, one per grid position; the names are the scene object
	/// names that EliminarJuegosScena finds and destroys.
	/// </summary>
	public static string[] NombreJuegosCalculo= new string[9];
	public static string[] NombreJuegosMemoria= new string[9];
	public static string[] NombreJuegosLogica= new string[9];
	public static string[] NombreJuegosPercepcion= new string[9];
	/// <summary>
	/// Chooses the branch in AnimacionCategoria and AnimacionCategoriaConJuego: false starts a
	/// camera travelling flag, true sets the scene up at once; the true branch sets it back to
	/// false.
	/// </summary>
	public static bool IsLoaded=false;
	public static bool LastGame=false;
	/// <summary>
	/// When true, clicking Atras reloads the menu scene instead of stepping back one screen.
	/// </summary>
	public static bool EligiendoJuego=false;
	/// <summary>
	/// Read by TravelingCamera to pick the camera clip; values used here are Seleccionando,
	/// Presentando, Entrenamiento, Categorias, SiguienteJuego and MirandoPuntuacion.
	/// </summary>
	public static string ModoElegido="Seleccionando";
	/// <summary>
	/// Holds the first entry of GameManager.OrdenesCategorias, read after the game has been loaded
	/// so the first category of the order is drawn.
	/// </summary>
	public static string PrimeraCategoria;
	
	void Start () {
		// Only the back button object loads the character, so the load is done by that one object
		// rather than by every menu object that carries this script.
		if(gameObject.name=="Atras"){
			PersonajesManager.CargarPersonaje();
		}
		//BOTONES DEL MENU
		NombreBotonesMenu[0]="SinglePlayer";
		// Every instance's Start writes the same values into these shared tables, so the result
		// does not depend on which object starts first.
		NombreBotonesMenu[1]="MultyPlayer";
		NombreBotonesMenu[2]="Trainer";
		NombreBotonesMenu[3]="MainCharacter";
		NombreBotonesMenu[4]="State";
		NombreBotonesMenu[5]="MoreGames";
		NombreBotonesMenu[6]="GetApp";
		NombreBotonesMenu[7]="Achievements";
		
		//ASIGNAMOS EL NOMBRE A TODAS LAS CATEGORIAS
		NombreBotonesCategories[0]="Memoria";
		NombreBotonesCategories[1]="Calculo";
		NombreBotonesCategories[2]="Logica";
		NombreBotonesCategories[3]="Percepcion";
		
		//ASIGNAMOS LAS POSICIONES DE LOS JUEGOS
		PosicionesJuegos[0]=new Vector3(-1.4f,2.8f,9);
		PosicionesJuegos[1]=new Vector3(1.9f,2.8f,9);
		PosicionesJuegos[2]=new Vector3(5.2f,2.8f,9);
		PosicionesJuegos[3]=new Vector3(-1.4f,0f,9);
		PosicionesJuegos[4]=new Vector3(1.9f,0f,9);
		PosicionesJuegos[5]=new Vector3(5.2f,0f,9);
		PosicionesJuegos[6]=new Vector3(-1.4f,-2.8f,9);
		PosicionesJuegos[7]=new Vector3(1.9f,-2.8f,9);
		PosicionesJuegos[8]=new Vector3(5.2f,-2.8f,9);
		//Todos los nombres de los prefabs por categoria
		NombreJuegosCalculo[0]="ContarMonedas";
		NombreJuegosCalculo[1]="CuantosHay";
		NombreJuegosCalculo[2]="DiferenciaHoras";
		NombreJuegosCalculo[3]="Operandos";
		NombreJuegosCalculo[4]="QuitarBloques";
		NombreJuegosCalculo[5]="RestarHoras";
		NombreJuegosCalculo[6]="Sumar";
		NombreJuegosCalculo[7]="Combinaciones";
		NombreJuegosCalculo[8]="";
		
		NombreJuegosMemoria[0]="AgujeroNegro";
		NombreJuegosMemoria[1]="Cuadricula";
		NombreJuegosMemoria[2]="CualNoSuena";
		NombreJuegosMemoria[3]="Parejas";
		NombreJuegosMemoria[4]="PersonajeVisto";
		NombreJuegosMemoria[5]="Simon";
		NombreJuegosMemoria[6]="";
		NombreJuegosMemoria[7]="";
		NombreJuegosMemoria[8]="";
		
		NombreJuegosLogica[0]="Balanza";
		NombreJuegosLogica[1]="ContarBloques";
		NombreJuegosLogica[2]="Dados";
		NombreJuegosLogica[3]="FloodFill";
		NombreJuegosLogica[4]="Series";
		NombreJuegosLogica[5]="SumaFormas";
		NombreJuegosLogica[6]="Tuberias";
		NombreJuegosLogica[7]="";
		NombreJuegosLogica[8]="";
		
		NombreJuegosPercepcion[0]="BuscaTopos";
		NombreJuegosPercepcion[1]="Dividir";
		NombreJuegosPercepcion[2]="IgualODiferente";
		NombreJuegosPercepcion[3]="OrdenarBolas";
		NombreJuegosPercepcion[4]="Topos";
		NombreJuegosPercepcion[5]="Trileros";
		NombreJuegosPercepcion[6]="UnoRepetido";
		NombreJuegosPercepcion[7]="VerHayMas";
		NombreJuegosPercepcion[8]="";
		
		//Posicionamos la camara con cada pantalla
		IniciarCamara();
		// These run after the tables are filled because AparecerBotonesMenu reads
		// NombreBotonesMenu; they run in the Start of every instance of this script.
		MoverPresentador ();
		AnimarIconosFaceTweet();
		AparecerBotonesMenu();
	}
	
	
	
	//PANTALLA 1------------------------------------------------------------------------------------------
	public static void AparecerBotonesMenu(){
		//Trainer, multyplayer, personaje, stats
		for(int i=0; i<NombreBotonesMenu.Length; i++){
			
			// Index 7 (Achievements) is skipped in the free build and index 6 (GetApp) in the full
			// build, so seven of the eight buttons are animated; e.g. with FreeGame true, i=7
			// fails the first test and !FreeGame fails the second. Buttons absent from the scene
			// are skipped by the null check.
			if(GameObject.Find(""+NombreBotonesMenu[i])!=null){
				if(GameManager.FreeGame && i!=7){
					GameObject.Find(""+NombreBotonesMenu[i]).animation.Play(""+NombreBotonesMenu[i]);
					GameObject.Find(""+NombreBotonesMenu[i]).collider.enabled=true;
				}else if(!GameManager.FreeGame && i!=6){
					GameObject.Find(""+NombreBotonesMenu[i]).animation.Play(""+NombreBotonesMenu[i]);
					GameObject.Find(""+NombreBotonesMenu[i]).collider.enabled=true;
				}
			}
		}
	}
	/// <summary>
	/// Mirrors AparecerBotonesMenu with the same skipped index, but plays the name plus Exit clip
	/// and turns colliders off so hidden buttons stop receiving OnMouseDown.
	/// </summary>
	public static void QuitarBotonesMenu(){
		for(int i=0; i<NombreBotonesMenu.Length; i++){
			if(GameObject.Find(""+NombreBotonesMenu[i])!=null){
				if(GameManager.FreeGame && i!=7){
					GameObject.Find(""+NombreBotonesMenu[i]).animation.Play(""+NombreBotonesMenu[i]+"Exit");
					GameObject.Find(""+NombreBotonesMenu[i]).collider.enabled=false;
				}else if(!GameManager.FreeGame && i!=6){
					GameObject.Find(""+NombreBotonesMenu[i]).animation.Play(""+NombreBotonesMenu[i]+"Exit");
					GameObject.Find(""+NombreBotonesMenu[i]).collider.enabled=false;
				}
			}
		}
	}
	//PANTALLA 2------------------------------------------------------------------------------------------
	public static void AparecerBotonesCategories(){
		// Unlike the menu buttons, category colliders are not toggled here; only the entry clip is
		// played.
		for(int i=0; i<NombreBotonesCategories.Length; i++){
			if(GameObject.Find(""+NombreBotonesCategories[i])!=null){
				GameObject.Find(""+NombreBotonesCategories[i]).animation.Play(""+NombreBotonesCategories[i]);
			}
		}	
	}
	
	public static void QuitarBotonesCategories(){
		for(int i=0; i<NombreBotonesCategories.Length; i++){
			if(GameObject.Find(""+NombreBotonesCategories[i])!=null){
				GameObject.Find(""+NombreBotonesCategories[i]).animation.Play(""+NombreBotonesCategories[i]+"Exit");
			}
		}	
	}
	//PANTALLA 3------------------------------------------------------------------------------------------
	//Eliminar cuando volvamos atras
	public static void EliminarJuegosScena(){
		

		// CantidadJuegos is set by the category click (6, 8, 7 or 8) and is used as the bound for
		// all four lists, so a list is scanned only up to that count. With CantidadJuegos=8,
		// NombreJuegosMemoria[6] and [7] are "" and are still looked up with Find.
		for(int i=0; i<CantidadJuegos; i++){
			if(GameObject.Find(""+NombreJuegosCalculo[i])!=null){
				UnityEngine.Object.Destroy(GameObject.Find(""+NombreJuegosCalculo[i]));
			}
		}
		for(int i=0; i<CantidadJuegos; i++){
			if(GameObject.Find(""+NombreJuegosMemoria[i])!=null){
				UnityEngine.Object.Destroy(GameObject.Find(""+NombreJuegosMemoria[i]));
			}
		}
		for(int i=0; i<CantidadJuegos; i++){
			if(GameObject.Find(""+NombreJuegosLogica[i])!=null){
				UnityEngine.Object.Destroy(GameObject.Find(""+NombreJuegosLogica[i]));
			}
		}
		for(int i=0; i<CantidadJuegos; i++){
			if(GameObject.Find(""+NombreJuegosPercepcion[i])!=null){
				UnityEngine.Object.Destroy(GameObject.Find(""+NombreJuegosPercepcion[i]));
			}
		}
	}
	
	
	//INSTANCIAR CATEGORIAS
	public static void CargarMenuIniciado(){
		// The statics are reset before the reload because static fields keep their values across
		// scenes, and the new scene's Start reads PantallaMenu in IniciarCamara and
		// MoverPresentador.
		PantallaMenu = 1;
		LastGame=false;
		ModoElegido = "Seleccionando";
		GameManager.EstaJugando = false;
		Application.LoadLevel("Menu");
		MovimientoJuegos.PaintRate=true;
		
	}
	//ANIMAR CAMARA Y PINTAR JUEGOS- QUE MUESTRE LOS 9 BOTONES
	public static void AnimacionCategoria(){
		// While not loaded, only the travelling flag is raised; the loaded branch places the
		// contest characters and jumps the camera to x=11, inside the x range 9 to 16.7 where
		// CargarRivalesAnteriores places the players.
		if(IsLoaded==false){
			Debug.Log(" ESTA CARGANDO");	
			MovimientoJuegos.Travelling=true;
		}else{
			Debug.Log("CARGADO");
			// Training calls CrearPersonajeConcurso once and counts a play for RateApp and
			// ShowNewGame; the other branch calls it twice and counts nothing.
			if(GameManager.TipoJuego=="Entrenamiento"){
				CargarRivalesAnteriores();
				CrearPersonaje.CrearPersonajeConcurso();
				PantallaMenu = 5;
				ModoElegido = "MirandoPuntuacion";
				GameObject.Find("Main Camera").transform.position=new Vector3(11, 0,0);
				RateApp.AddJugada();
				ShowNewGame.AddJugada();
			}else{
				CargarRivalesAnteriores();
				CrearPersonaje.CrearPersonajeConcurso();
				CrearPersonaje.CrearPersonajeConcurso();

				PantallaMenu = 5;
				ModoElegido = "MirandoPuntuacion";
				GameObject.Find("Main Camera").transform.position=new Vector3(11, 0,0);
			}
			// Reset so the next call takes the travelling path again.
			IsLoaded=false;
		
		}
		
	}
	
	/// <summary>
	/// The server string and random number are stored before branching so they are kept when only
	/// the travelling flag is raised; LastNumeroRandom is reused later by
	/// SeleccionarJuegoCategoriaMultijugador.
	/// </summary>
	public static void AnimacionCategoriaConJuego(int NumeroRandom, string CadenaDesbloqueados){
		
		MovimientoJuegos.MyCadenaServidor=CadenaDesbloqueados;
		GameManager.ReiniciarJugadores();
		MovimientoJuegos.LastNumeroRandom=NumeroRandom;
		if(IsLoaded==false){
			Debug.Log(" ESTA CARGANDO");	
			// The comparison is exact and case sensitive, so only the value MultiPlayer raises the
			// multiplayer travelling flag.
			if(GameManager.TipoJuego=="MultiPlayer"){
				Debug.Log("TravellingMultiplayer");
				MovimientoJuegos.TravellingMultiplayer=true;
			}else{
				MovimientoJuegos.Travelling=true;
			}
			
		}else{
			Debug.Log("CARGADO");
			if(GameManager.TipoJuego=="Entrenamiento"){
				PantallaMenu = 4;
				ModoElegido = "Seleccionando";
				TravelingCamera();
				MoverPresentador ();
				QuitarBotonesMenu();
				
				// The range passed is NumeroRandom to NumeroRandom+1, e.g. 20 gives 20 and 21.
				MovimientoJuegos.PintarJuegosScena(GameManager.CategoriaActual,GameManager.TipoJuego, NumeroRandom, NumeroRandom+1);
				
			}else{
				Debug.Log("AKI 1");
				CargarRivalesAnteriores();
				CrearPersonaje.CrearPersonajeConcurso();
				Debug.Log("AKI 2");
				PantallaMenu = 5;
				Debug.Log("AKI 3");
				ModoElegido = "MirandoPuntuacion";
				Debug.Log("AKI 4");
				GameObject.Find("Main Camera").transform.position=new Vector3(11, 0,0);
				Debug.Log("AKI 5");
				MoverPresentador ();
				Debug.Log("AKI 6");
				QuitarBotonesMenu();
				Debug.Log("AKI 7");
				Debug.Log("AKI 8");

			}
			IsLoaded=false;
		
		}
	}
	
	
	
	//REPARTO DE PUNTUACIONES Y ALMACENAJE
	
	public static void GuardadoGameCenter(){
		// Scores are sent only when the service is available and the player is signed in;
		// otherwise the call only logs. Free and full builds report to separate leaderboard
		// families with the category name appended. The total board gets PuntuacionTotalActual
		// plus PuntuacionJuegoActual, e.g. 300 + 50 = 350, and only when the category is Calculo
		// or the game type is training.
		if( GameCenterBinding.isGameCenterAvailable() && GameCenterBinding.isPlayerAuthenticated() ){
			Debug.Log("DENTRO IS DEAD I GAME CENTER VABLAIBLE");
			if(GameManager.FreeGame==true){
				Debug.Log("FREEGAMe");
				GameCenterBinding.reportScore(GameManager.Jugadores[0].PuntuacionJuegoActual, "BBShow"+GameManager.CategoriaActual);
				if(GameManager.CategoriaActual=="Calculo" || GameManager.TipoJuego=="Entrenamiento"){
					Debug.Log("FINAL JUEGO GAMECENTER");
					GameCenterBinding.reportScore(GameManager.Jugadores[0].PuntuacionTotalActual+GameManager.Jugadores[0].PuntuacionJuegoActual, "BBShowTotal");
				}
			}else{
				Debug.Log("NOFREEGAMe");
				GameCenterBinding.reportScore(GameManager.Jugadores[0].PuntuacionJuegoActual, "BBShowDeluxe"+GameManager.CategoriaActual);
				if(GameManager.CategoriaActual=="Calculo" || GameManager.TipoJuego=="Entrenamiento"){
					Debug.Log("FINAL JUEGO GAMECENTER");
					GameCenterBinding.reportScore(GameManager.Jugadores[0].PuntuacionTotalActual+GameManager.Jugadores[0].PuntuacionJuegoActual, "BBShowDeluxeTotal");
				}
			}
		}else{
			Debug.Log("=========NO HEPODIDO ENTERAR");	
		}
	}
	//QUITAR Y PONER PERSONAJES
	public static void CargarRivalesAnteriores(){
		// Each of the four players is spawned only when no object of that name exists, at x 9,
		// 11.56, 14.21 and 16.7 with y 1.3 and z 9. The loop then renames the first NumJugadores
		// objects Personaje1, Personaje2 and so on, which is what the Find checks match on the
		// next call, and scales them to half size.
		float Escala= 0.5f;
		if(GameObject.Find("Personaje1")==null){
			GameManager.Jugadores[0].Person.InstanciarPersonaje(new Vector3(9,1.3f,9));	
		}
		if(GameObject.Find("Personaje2")==null){
			GameManager.Jugadores[1].Person.InstanciarPersonaje(new Vector3(11.56f,1.3f,9));	
		}
		if(GameObject.Find("Personaje3")==null){
			GameManager.Jugadores[2].Person.InstanciarPersonaje(new Vector3(14.21f,1.3f,9));	
		}
		if(GameObject.Find("Personaje4")==null){
			GameManager.Jugadores[3].Person.InstanciarPersonaje(new Vector3(16.7f,1.3f,9));	
		}
		
		
		for(int i=0; i<GameManager.NumJugadores; i++){
			if(GameManager.Jugadores[i].Person.Objeto!=null){
				GameManager.Jugadores[i].Person.Objeto.name="Personaje"+(i+1);
				GameManager.Jugadores[i].Person.Objeto.transform.localScale = new Vector3(Escala,Escala,Escala);
			}
		}
	}
	
	//CAMARA Y ELEMENTOS-----------------------------------------------------------------
	public static void IniciarCamara(){
		// For any other screen value the camera stays where it is.
		if(PantallaMenu==1){
			GameObject.Find("Main Camera").transform.position= new Vector3(0f,0f,0f);
		}else if(PantallaMenu==0){
			
			GameObject.Find("Main Camera").transform.position= new Vector3(-50f,13f,0f);
		}
	}
	
	//PINTAMOS SIGUIENTE JUEGO--------------------------------------------------------
	public static void SeleccionarJuegoCategoriaMultijugador(int NumPantalla){
		// Draws with the range stored last by AnimacionCategoriaConJuego, then sets IsLoaded to
		// false.
		PantallaMenu=NumPantalla;
		ModoElegido="SiguienteJuego";
		TravelingCamera();
		MoverPresentador();
		QuitarBotonesMenu();
		MovimientoJuegos.PintarJuegosScena(GameManager.CategoriaActual,GameManager.TipoJuego, MovimientoJuegos.LastNumeroRandom, MovimientoJuegos.LastNumeroRandom+1);
		IsLoaded=false;
		
	}
	public static void SeleccionarJuegoCategoria(int NumPantalla){
		bool EsEntrenamiento = false;
		PantallaMenu=NumPantalla;

		// In training every player's game and total scores are zeroed before the games are drawn.
		if(GameManager.TipoJuego=="Entrenamiento"){
			for(int i=0;i<GameManager.NumJugadores; i++){
				GameManager.Jugadores[i].SetPuntosJuego(0);
				GameManager.Jugadores[i].PuntuacionTotalActual=0;
				
			}
		}
		// Screen 3 selects the Entrenamiento mode (clip TravelingZone3) and calls RateAppIQ; any
		// other screen selects SiguienteJuego (clip TravelingZone5).
		if(NumPantalla==3){
			ModoElegido="Entrenamiento";
			EsEntrenamiento=true;
			RateApp.RateAppIQ(EsEntrenamiento);
		}else{
			
			ModoElegido="SiguienteJuego";
		}
		TravelingCamera();
		MoverPresentador();
		QuitarBotonesMenu();
		// The same fixed range 48 to 63 is passed by every category click and by the single player
		// button.
		MovimientoJuegos.PintarJuegosScena(GameManager.CategoriaActual,GameManager.TipoJuego, 48, 63);
		IsLoaded=false;
		
	}
	
	//FACE Y TWEETER------------------------------------------------
	public static void AnimarIconosFaceTweet(){
		GameObject GameObjectF=GameObject.Find("SocialF");
		GameObject GameObjectT=GameObject.Find("SocialT");
		GameObject GameObjectGC=GameObject.Find("SocialGC");
		// The icons are animated only on screens 1 and 2; the Find results are used without a null
		// check.
		if(PantallaMenu==1 ||PantallaMenu==2){
			GameObjectF.transform.Find("SocialFace").animation.Play("AnimarIcono1");
			GameObjectT.transform.Find("SocialTwit").animation.Play("AnimarIcono1");
		}
	}
	
	//MOVIMIENTO DE CÁMARA
	public static void TravelingCamera(){
		
		Debug.Log("MODE DE JUEGO: "+ModoElegido);
		// Each mode maps to one camera clip; MirandoPuntuacion and any unlisted value leave the
		// camera unmoved.
		if(ModoElegido=="Seleccionando"){
			GameObject.Find("Main Camera").animation.Play("TravelingZone1");
		}else if(ModoElegido=="Presentando"){
			Debug.Log("FIND"+GameObject.Find("Main Camera"));
			GameObject.Find("Main Camera").animation.Play("TravelingZone2");
		}else if(ModoElegido=="Entrenamiento"){
			GameObject.Find("Main Camera").animation.Play("TravelingZone3");
		}else if(ModoElegido=="Categorias"){
			GameObject.Find("Main Camera").animation.Play("TravelingZone4");
		}else if(ModoElegido=="SiguienteJuego"){
			GameObject.Find("Main Camera").animation.Play("TravelingZone5");
		}else if(ModoElegido=="MirandoPuntuacion"){
			//La camara no se mueve
		}
	}
	
	//MOVIMIENTO DEL PRESENTADOR
	public static void MoverPresentador (){
		// Screens 2 and 3 move the presenter away and differ only in the back button clip; screen
		// 1 brings the presenter back and sends the back button away.
		if(PantallaMenu==2){
			//QUITAR PRESENTADOR Y ATRAS
			GameObject.Find("Presentador").animation.Play("ApartarPresentador");
			GameObject.Find("Atras").animation.Play("TraerAtras");
		}else if(PantallaMenu==1){
			GameObject.Find("Presentador").animation.Play("TraerPresentador");
			GameObject.Find("Atras").animation.Play("ApartarAtras");
		}else if(PantallaMenu==3){
			GameObject.Find("Presentador").animation.Play("ApartarPresentador");
			GameObject.Find("Atras").animation.Play("TrainingAtras");
		}
	}
	public static void ComienzaMultiplayer(){
		
		// TravelingCamera runs before ModoElegido becomes Presentando, so the camera clip is
		// chosen from the mode in force before this call.
		PantallaMenu=4;
		TravelingCamera();
		ModoElegido="Presentando";
		GameManager.LoadMultiPlayerGame();
		PrimeraCategoria=GameManager.OrdenesCategorias[0];
		// Random.Range with int arguments excludes the maximum, so the value lies from
		// MinimasRepeticiones to MaximasRepeticiones minus one.
		int Random = UnityEngine.Random.Range (MovimientoJuegos.MinimasRepeticiones, MovimientoJuegos.MaximasRepeticiones);
		Debug.Log("CON JUEGO"+ Random);
		MovimientoJuegos.PintarJuegosScena(PrimeraCategoria, "Multiplayer", Random, Random+1);
		QuitarBotonesMenu();
		
	}
	/// <summary>
	/// Same sequence as ComienzaMultiplayer, but the number and unlocked-games string come from the
	/// caller, the players are reset first and the loading screen is removed before drawing.
	/// </summary>
	public static void ComenzamosMultiplayerConJuego(int NumeroRandom, string CadenaDesbloqueados){
		MovimientoJuegos.MyCadenaServidor=CadenaDesbloqueados;
		GameManager.ReiniciarJugadores();
		PantallaMenu=4;
		TravelingCamera();
		ModoElegido="Presentando";
		GameManager.LoadMultiPlayerGame();
		MovimientoJuegos.EliminarLoading();
		PrimeraCategoria=GameManager.OrdenesCategorias[0];
		MovimientoJuegos.PintarJuegosScena(PrimeraCategoria, "Multiplayer", NumeroRandom, NumeroRandom+1);
		QuitarBotonesMenu();
	}
	//BOTONES--------------------------------------------------------------------------------
	void OnMouseDown() {
		// The branch is chosen by the clicked object's name; after any branch, including unmatched
		// names, the card sound plays, the currency display is refreshed and the social icons are
		// animated again.
		Debug.Log(""+gameObject.name);
		if(gameObject.name=="SinglePlayer"){
			
			// Requests up to 25 all-time scores from the leaderboard before the single player game
			// is loaded.
			GameCenterBinding.retrieveScores(false, GameCenterLeaderboardTimeScope.AllTime, 1, 25);
			PantallaMenu = 4;
			TravelingCamera();
			ModoElegido="Presentando";
			GameManager.LoadSinglePlayerGame();
			PrimeraCategoria=GameManager.OrdenesCategorias[0];
			MovimientoJuegos.PintarJuegosScena(PrimeraCategoria,"SinglePlayer", 48, 63);
			QuitarBotonesMenu();
		
			Playtomic.Log.CustomMetric("SinglePlayer");
		}else if(gameObject.name=="MultyPlayer"){
			// This button only shows an alert prefab; no multiplayer game is started.
			GameObject InicioIphon=(GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/AlertAndroid"));
			InicioIphon.name="AlertNoAndroid";
		}else if(gameObject.name=="Trainer"){
			
			// Screen 2 moves the presenter away and brings the back button in, then swaps the menu
			// buttons for the category buttons.
			PantallaMenu = 2;
			MoverPresentador();
			QuitarBotonesMenu();
			
			ElementosPlato.PintarPersonajeConcurso();
			AparecerBotonesCategories();

			
			Playtomic.Log.CustomMetric("Entrenamiento");
		}else if(gameObject.name=="Achievements"){
			
			GameObject InicioIphon=(GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/AlertAndroid"), new Vector3(0,-2.7f,0), Quaternion.Euler(0,0,0));
			InicioIphon.name="AlertNoAndroid";
		}else if(gameObject.name=="GetApp"){
			Playtomic.Log.CustomMetric("FullApp", "Menu");
			Application.OpenURL("market://details?id=com.example.BrainBattleShowDeLuxe");
			
		}else if(gameObject.name=="MainCharacter"){
			PantallaMenu = 1;
			Playtomic.Log.CustomMetric("Personalizar");
			GameObject MainCamera= GameObject.Find("Main Camera");
			
			// The camera jumps to the shared stats position; an existing PrefabPersonajes is
			// destroyed before a new copy is created there and given that name.
			MainCamera.transform.position= GameManager.PosicionPrefabsStats;
			if(GameObject.Find("PrefabPersonajes") !=null){
				UnityEngine.Object.Destroy((GameObject.Find("PrefabPersonajes")).gameObject);
			}
			GameObject Personajes=(GameObject)Instantiate(Resources.Load("Prefabs/Escenas/ScenaPersonaje"), GameManager.PosicionPrefabsStats, Quaternion.Euler(0, 0, 0));
			Personajes.transform.name="PrefabPersonajes";
			
		}else if(gameObject.name=="State"){
			
			Playtomic.Log.CustomMetric("Stats");
			PantallaMenu = 1;
			GameObject MainCamera= GameObject.Find("Main Camera");
			
			MainCamera.transform.position= GameManager.PosicionPrefabsStats;
			if(GameObject.Find("PrefabStats") !=null){
				UnityEngine.Object.Destroy((GameObject.Find("PrefabStats")).gameObject);
			}
			GameObject Stats=(GameObject)Instantiate(Resources.Load("Prefabs/Escenas/Stats"), GameManager.PosicionPrefabsStats, Quaternion.Euler(0, 0, 0));
			Stats.transform.name="PrefabStats";
			
		}else if(gameObject.name=="MoreGames"){
			
			Playtomic.Log.CustomMetric("More Games");
			PantallaMenu = 1;
			Application.OpenURL("http://www.games-studio.example/top-android-games.html");
			
		}else if(gameObject.name=="Atras"){
			// Steps back one screen: from 2 it removes the contest character and restores the menu
			// buttons; from 3 it destroys the drawn games and brings the categories back. Other
			// screen values change nothing.
			if(EligiendoJuego){
				EligiendoJuego=false;
				CargarMenuIniciado();
			}else{
				if(PantallaMenu==2){
						
					ElementosPlato.EliminarPersonajeConcurso();
	
					QuitarBotonesCategories();
					AparecerBotonesMenu();
					PantallaMenu--;
					ModoElegido="Seleccionando";
					MoverPresentador();
				}else if(PantallaMenu==3){
					EliminarJuegosScena();
					AparecerBotonesCategories();
					ModoElegido="Categorias";
					PantallaMenu--;
					TravelingCamera();
					GameObject.Find("Atras").animation.Play("TraerAtras");
					
				}
			}
			Debug.Log("Valor del numero de pantalla "+PantallaMenu);
		}else if(gameObject.name=="Memoria"){
			
			// CantidadJuegos matches the named games in each category list: 6 for Memoria, 8 for
			// Calculo, 7 for Logica and 8 for Percepcion.
			PantallaMenu=3;
			QuitarBotonesCategories();
			CantidadJuegos=6;
			ModoElegido="Entrenamiento";
			GameManager.CategoriaActual="Memoria";
			TravelingCamera();
			MoverPresentador();
			MovimientoJuegos.PintarJuegosScena("Memoria", "Entrenamiento",48, 63);
		}else if(gameObject.name=="Calculo"){
			PantallaMenu=3;
			QuitarBotonesCategories();
			CantidadJuegos=8;
			ModoElegido="Entrenamiento";
			GameManager.CategoriaActual="Calculo";
			TravelingCamera();
			MoverPresentador();
			MovimientoJuegos.PintarJuegosScena("Calculo","Entrenamiento", 48, 63);
		}else if(gameObject.name=="Logica"){
			PantallaMenu=3;
			QuitarBotonesCategories();
			CantidadJuegos=7;
			ModoElegido="Entrenamiento";
			GameManager.CategoriaActual="Logica";
			TravelingCamera();
			MoverPresentador();
			MovimientoJuegos.PintarJuegosScena("Logica","Entrenamiento", 48, 63);
		}else if(gameObject.name=="Percepcion"){
			PantallaMenu=3;
			QuitarBotonesCategories();
			CantidadJuegos=8;
			ModoElegido="Entrenamiento";
			GameManager.CategoriaActual="Percepcion";
			TravelingCamera();
			MoverPresentador();
			MovimientoJuegos.PintarJuegosScena("Percepcion","Entrenamiento", 48, 63);
		}else if(gameObject.name=="Game"){
			// The parent's texture name is parsed as the game id, e.g. a texture named 12 gives id
			// 12; int.Parse throws if the name is not numeric. A locked id opens the purchase
			// alert, an unlocked one opens the training info screen.
			if(Jugador.EstaDesbloqueado(int.Parse(transform.parent.gameObject.renderer.material.mainTexture.name))==false){
				Compras.IdComprarJuego=int.Parse(transform.parent.gameObject.renderer.material.mainTexture.name);
				Compras.AlertaComprarJuegos(transform.parent.gameObject.renderer.material.mainTexture.name);
			}else{
				PantallaMenu = 2;
				GameManager.TipoJuego="Entrenamiento";
				Debug.Log("NOMBREDELJUEGO: "+transform.parent.gameObject.renderer.material.mainTexture.name);
				MovimientoJuegos.InfoPantallaEntrenamiento(GameManager.Juegos[int.Parse(transform.parent.gameObject.renderer.material.mainTexture.name)].Nombre, CantidadJuegos, transform.parent.gameObject.name);
			}
		}
		SoundManager.GetInstance().PlayEffect ("SonidosGenerales/Cartas",1f);
		Compras.ActualizarValorCerebros();
		AnimarIconosFaceTweet();
	}

	/// <summary>
	/// Returns to screen 1, resets presenter, camera and menu buttons, refreshes the currency
	/// display and starts the music loop at volume 0.3.
	/// </summary>
	public static void IniciarPartida(){
		PantallaMenu = 1;
		MoverPresentador ();
		IniciarCamara ();
		AparecerBotonesMenu();
		Compras.ActualizarValorCerebros ();
		SoundManager.GetInstance().PlaySound("SonidosGenerales/Musica/IQLoop", true, 0.3f);
	}
}
