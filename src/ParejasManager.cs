/*
 * Runs a memory pairs game. Cards are dealt face up, turned face down after two seconds, and then
 * the player reveals two at a time. Update drives a string state machine in EstadoJuego: Ensenando
 * → Ocultando → Selecciona → Selecciona2 → Comprobar, and from there to Intercambiando or
 * Fallando. All game state sits in static fields, so Start must run first to allocate Cartas and
 * load the card prefab. StartJuego then sets Estado to "Jugando", which opens Update. A miss
 * rebuilds the whole board.
 */
using System;
using UnityEngine;

public class ParejasManager : MonoBehaviour {

	private int ContadorTiempo;
	/// <summary>
	/// MaxCartas starts at 15 only to size Cartas and PosicionesX; IniciaJuego then lowers it to
	/// the 6, 8 or 10 cards in play. LongMax bounds the picture-picking loop, which fills indices 0
	/// to LongMax, which is 11 entries.
	/// </summary>
	public static int LongMax = 10, MaxCartas = 15;
	public static string Estado;
	private GameObject Timer;
	public static float TiempoTotal;
	public static string Dificult;
	public static string TexturasJuego;
	public static int MaximoImagenes;
	private static int[] ArrayTexturas = new int[25];
	public static GameObject CartaPref;
	public static string EstadoJuego;
	public static float TiempoEnsena, TiempoComprobar, TiempoFallo;
	/// <summary>
	/// Card d and card d + MaxCartas/2 form a pair and share the same Tipo.
	/// </summary>
	public static Carta[] Cartas = new Carta[MaxCartas];
	public static int Select1Obj, Select2Obj;
	public static Vector3[] PosicionesX = new Vector3[MaxCartas];
	public static Vector3 IntercambiaPos1, IntercambiaPos2;
	public static int RndP1, RndP2;
	public static int Aciertos;
	/// <summary>
	/// A value of -1 means that no card type is selected.
	/// </summary>
	public static int Select1 = -1, Select2 = -1;
	public static int MyID = 22;

	// Use this for initialization
	void Start () {
		// Creates all 15 Carta objects once, so later loops can set Estado and Objeto without null
		// checks.
		for (int d=0; d<MaxCartas; ++d){
			Cartas[d] = new Carta();
		}
		// Twelve grid slots in a 4×3 layout: rows at y 2, -0.5 and -3, columns offset from the
		// shared prefab x position.
		PosicionesX[0] = new Vector3(GameManager.PosicionPrefabsJuegos.x-6,2,6);
		PosicionesX[1] = new Vector3(GameManager.PosicionPrefabsJuegos.x-3.7f,2,6);
		PosicionesX[2] = new Vector3(GameManager.PosicionPrefabsJuegos.x-1.4f,2,6);
		PosicionesX[3] = new Vector3(GameManager.PosicionPrefabsJuegos.x+0.9f,2,6);
		PosicionesX[4] = new Vector3(GameManager.PosicionPrefabsJuegos.x-6,-0.5f,6);
		PosicionesX[5] = new Vector3(GameManager.PosicionPrefabsJuegos.x-3.7f,-0.5f,6);
		PosicionesX[6] = new Vector3(GameManager.PosicionPrefabsJuegos.x-1.4f,-0.5f,6);
		PosicionesX[7] = new Vector3(GameManager.PosicionPrefabsJuegos.x+0.9f,-0.5f,6);
		PosicionesX[8] = new Vector3(GameManager.PosicionPrefabsJuegos.x-6,-3,6);
		PosicionesX[9] = new Vector3(GameManager.PosicionPrefabsJuegos.x-3.7f,-3,6);
		PosicionesX[10] = new Vector3(GameManager.PosicionPrefabsJuegos.x-1.4f,-3,6);
		PosicionesX[11] = new Vector3(GameManager.PosicionPrefabsJuegos.x+0.9f,-3,6);
		CartaPref = (GameObject)Resources.Load("Prefabs/Memoria/Parejas/Carta");
		Timer = GameObject.Find("Tiempo");
		GameManager.CuentaAtras();
	}
	// Update is called once per frame
	void Update () {
		if (Estado == "Jugando"){
			GameManager.UpdateExterno();
			ContadorTiempo = GameManager.ContadorTiempo();
			Timer.GetComponent<TextMesh>().text = "" + ContadorTiempo;
			// The state blocks are checked in sequence within one frame, so when TiempoEnsena (2
			// s) runs out, Ocultando is handled in that same frame.
			if (EstadoJuego == "Ensenando"){ 
				TiempoEnsena -= 1*Time.deltaTime;
				if (TiempoEnsena <=0){
					EstadoJuego = "Ocultando";
				}
			}
			if (EstadoJuego == "Ocultando"){ 
				GirarObjetos();
			}
			if (EstadoJuego == "Comprobar"){ 
				TiempoComprobar -= 1*Time.deltaTime;
				if (TiempoComprobar <=0){
					Comprobar();
				}
			}
			if (EstadoJuego == "Fallando"){ 
				TiempoFallo -= 1*Time.deltaTime;
				if (TiempoFallo <=0){
					ReiniciaJuego();
				}
			}
			if (EstadoJuego == "Intercambiando"){ 
				MueveIntercambio();
			}
			// The time check comes after the state handling, so the last frame's moves still take
			// effect before GameOver.
			if (ContadorTiempo <= 0 ){
				GameOver();
			}
		}
	}
	/// <summary>
	/// Turns every active card face down and hands control to the player; the state change means
	/// this runs for a single frame.
	/// </summary>
	public static void GirarObjetos(){
		for (int d=0; d<MaxCartas; ++d){
			Cartas[d].Objeto.animation.Play("Ocultar");
			Cartas[d].Estado = "Oculta";
		}
		EstadoJuego = "Selecciona";
		SoundManager.GetInstance().PlayEffect("SonidosGenerales/Cartas");
	}
	/// <summary>
	/// Builds a new board. For example, Normal gives 8 cards, so slots 0–3 take ArrayTexturas[0..3]
	/// and slots 4–7 repeat them, which makes slot 5 the partner of slot 1. An unknown difficulty
	/// keeps 8.
	/// </summary>
	public static void IniciaJuego(){
		MaxCartas = 8;
		Select1 = -1;
		Select2 = -1;
		if (Dificult == "Facil")
			MaxCartas = 6;
		else if (Dificult == "Normal")
			MaxCartas = 8;
		else if (Dificult == "Dificil")
			MaxCartas = 10;
		Aciertos = 0;
		// The integer Random.Range excludes its upper bound, so Carro is 0, 1 or 2.
		int Carro = UnityEngine.Random.Range(0,3);
		if (Carro == 0){
			TexturasJuego =  "Texturas/Memoria/Simon/";
			MaximoImagenes = 12;
		}else if (Carro == 1){
			TexturasJuego =  "Texturas/Percepcion/Topos/";
			MaximoImagenes = 16;
		}else if (Carro == 2){
			TexturasJuego =  "Texturas/Percepcion/Dividir/";
			MaximoImagenes = 13;
		}
		Utiles.IniciarArray(ArrayTexturas);
		// Draws picture numbers in [1, MaximoImagenes) and redraws while Utiles.inarray finds the
		// number already stored. The 11 draws need at least 11 values: MaximoImagenes 12 gives
		// exactly 1..11.
		for (int d=0; d<=LongMax; ++d){
			int rnd = UnityEngine.Random.Range(1, MaximoImagenes);
			while (Utiles.inarray(rnd,ArrayTexturas,false)){
				rnd = UnityEngine.Random.Range(1, MaximoImagenes);
			}
			ArrayTexturas[d] = rnd;
		}
		// Card d is placed at PosicionesX[d], so reordering the positions scatters the pairs.
		Utiles.ShuffleVector3(PosicionesX, 11);
		for (int d=0; d<MaxCartas/2; ++d){
			Cartas[d].Objeto = (GameObject)Instantiate(CartaPref, PosicionesX[d], Quaternion.Euler(0f, 0f, 0f));
			// The name is the slot index in two digits, for example "03", which int.Parse turns
			// back into 3.
			Cartas[d].Objeto.transform.name = ""+d.ToString("00");
			Cartas[d].Objeto.transform.Find("Textura").renderer.material.mainTexture = (Texture2D)Resources.Load(TexturasJuego+ArrayTexturas[d]);
			Cartas[d].Tipo = ArrayTexturas[d];
			Cartas[d].Objeto.animation.Play("Ensenar");
			Cartas[d].Estado = "Ensenando";
			Cartas[d].Objeto.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
		}
		for (int d=MaxCartas/2; d<MaxCartas; ++d){
			Cartas[d].Objeto = (GameObject)Instantiate(CartaPref, PosicionesX[d], Quaternion.Euler(0f, 0f, 0f));
			Cartas[d].Objeto.transform.name = ""+d.ToString("00");
			Cartas[d].Objeto.transform.Find("Textura").renderer.material.mainTexture = (Texture2D)Resources.Load(TexturasJuego+ArrayTexturas[d-(MaxCartas/2)]);
			Cartas[d].Tipo = ArrayTexturas[d-(MaxCartas/2)];
			Cartas[d].Objeto.animation.Play("Ensenar");
			Cartas[d].Estado = "Ensenando";
			Cartas[d].Objeto.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
		}
		SoundManager.GetInstance().PlayEffect("SonidosGenerales/Cartas");
		EstadoJuego = "Ensenando";
		TiempoEnsena = 2;
	}
	public static void StartJuego(string Dificultad){
		// DestroyAll runs while MaxCartas still holds the previous game's count, so it clears
		// exactly the cards of that game.
		DestroyAll();
		Estado = "Jugando";
		Dificult = Dificultad; 
		IniciaJuego();
	}
	/// <summary>
	/// Num is a card slot. The first hidden card clicked in Selecciona becomes Select1. A second
	/// hidden card becomes Select2 and schedules Comprobar 0.3 s later. Clicks on cards already
	/// face up, or in any other state, are ignored.
	/// </summary>
	public static void Juego(int Num){
		if (Estado == "Jugando"){
			if (EstadoJuego=="Selecciona" && Cartas[Num].Estado == "Oculta"){ 
				SoundManager.GetInstance().PlayEffect("SonidosGenerales/Cartas");
				Cartas[Num].Objeto.animation.Play("Ensenar");
				Cartas[Num].Estado = "Ensenando";
				EstadoJuego = "Selecciona2";
				Select1 = Cartas[Num].Tipo;
				Select1Obj = Num;
			}else if (EstadoJuego=="Selecciona2"  && Cartas[Num].Estado == "Oculta"){ 
				SoundManager.GetInstance().PlayEffect("SonidosGenerales/Cartas");
				Cartas[Num].Objeto.animation.Play("Ensenar");
				Cartas[Num].Estado = "Ensenando";
				EstadoJuego = "Comprobar";
				Select2 = Cartas[Num].Tipo;
				Select2Obj = Num;
				TiempoComprobar = 0.3f;
			}
		}
	}
	/// <summary>
	/// Pairs are matched by Tipo, not by slot.
	/// </summary>
	public static void Comprobar(){
		if (Select1 == Select2){
			Select1 = -1;
			Select2 = -1;
			EstadoJuego = "Selecciona";
			Aciertos++;
			Debug.Log("Aciertos = "+Aciertos);
			// When every pair is found, for example 3 of 3 on Facil, the result is reported and a
			// new board is dealt; otherwise two other cards swap places.
			if (MaxCartas/2 == Aciertos){
				Acierto();
				ReiniciaJuego();
			}else{
				IntercambiaPosicion();
				SoundManager.GetInstance().PlayEffect("SonidosGenerales/CartasM");
			}

			//Buscar si hay dos tarjetas máximo ocultas
			int Desc = 0;
			int PosUno=0, PosDos=0;
			for (int d=0; d<MaxCartas; ++d){
				if (Cartas[d].Estado == "Oculta"){
					Desc++;
					if (Desc==1)
						PosUno = d;
					if (Desc==2)
						PosDos = d;
				}
			}
			if (Desc >0 && Desc <=2){
				Cartas[PosUno].Objeto.animation.Play("Ensenar");
				Cartas[PosDos].Objeto.animation.Play("Ensenar");
				Cartas[PosUno].Estado = "Ensenando";
				Cartas[PosDos].Estado = "Ensenando";
				Select1 = Cartas[PosUno].Tipo;
				Select2 = Cartas[PosDos].Tipo;
				EstadoJuego = "Comprobar";
				TiempoComprobar = 0.5f;
			}
		}else{
			// A mismatch turns both cards back, and after 0.5 s the Fallando state rebuilds the
			// board.
			Fallo();
			Cartas[Select1Obj].Objeto.animation.Play("Ocultar");
			Cartas[Select1Obj].Estado = "Oculta";
			Cartas[Select2Obj].Objeto.animation.Play("Ocultar");
			Cartas[Select2Obj].Estado = "Oculta";
			Select1 = -1;
			Select2 = -1;
			TiempoFallo = 0.5f;
			EstadoJuego = "Fallando";
		}
	}
	public static void ReiniciaJuego(){
		DestroyAll();
		IniciaJuego();
	}
	/// <summary>
	/// Picks two distinct cards other than the matched pair and records their start positions. At
	/// least four cards are needed for these loops to finish; the smallest board has 6.
	/// </summary>
	public static void IntercambiaPosicion(){
		RndP1 = UnityEngine.Random.Range(0,MaxCartas);
		while (RndP1==Select1Obj || RndP1 == Select2Obj){
			RndP1 = UnityEngine.Random.Range(0,MaxCartas);
		}
		IntercambiaPos1 = Cartas[RndP1].Objeto.transform.position;
		RndP2 = UnityEngine.Random.Range(0,MaxCartas);
		while (RndP2==Select1Obj || RndP2 == Select2Obj || RndP2 == RndP1){
			RndP2 = UnityEngine.Random.Range(0,MaxCartas);
		}
		IntercambiaPos2 = Cartas[RndP2].Objeto.transform.position;
		EstadoJuego = "Intercambiando";
	}
	/// <summary>
	/// Each frame, each card moves 5·deltaTime of its remaining distance toward the other card's
	/// start, roughly 8% at 60 fps. Both start the same distance apart and move at the same rate,
	/// so checking one card is enough to end the swap.
	/// </summary>
	public static void MueveIntercambio(){
		Cartas[RndP1].Objeto.transform.position = Vector3.Lerp(Cartas[RndP1].Objeto.transform.position, IntercambiaPos2, 5*Time.deltaTime);
		Cartas[RndP2].Objeto.transform.position = Vector3.Lerp(Cartas[RndP2].Objeto.transform.position, IntercambiaPos1, 5*Time.deltaTime);
		if ((Vector3.Distance(Cartas[RndP1].Objeto.transform.position,IntercambiaPos2))<0.1f){
			EstadoJuego = "Selecciona";
		}
	}
	public static void Acierto(){
		if (Estado == "Jugando"){ 
			GameManager.AlertaAcierto();
			GameManager.SumaAcierto(0,MyID);
		}
	}
	public static void Fallo(){
		if (Estado == "Jugando"){	
			GameManager.AlertaFallo();
			GameManager.SumaFallo(0,MyID);
		}
	}
	/// <summary>
	/// Resets the active slots to Oculta so Juego can accept them once new objects are assigned.
	/// </summary>
	public static void DestroyAll(){
		for (int d=0; d<MaxCartas; ++d){
			Cartas[d].Estado = "Oculta";
			Destroy(Cartas[d].Objeto);
		}
	}
	public static void GameOver(){
		Estado = "FinJuego";
		GameManager.GameOver();
	}
}
