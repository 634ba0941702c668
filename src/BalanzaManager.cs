/*
 * Runs a balance-scale puzzle: random figures go on one to three two-sided scales, each scale is
 * drawn tilted toward its heavier side, and three answer buttons are set so that the one showing
 * the heaviest figure counts as correct. StartJuego calls IniciaBalanza, which clears the last
 * round, draws counts and a figure-to-texture mapping, and raises CanCreate; the next Update then
 * fills the scales, paints them and sets the options, in that order. All state is static: Balanzas
 * holds a side and a figure index per scale and slot, and a figure weighs its index plus 1. A
 * BotonBalanza click reports through Acierto or Fallo and calls IniciaBalanza again.
 */
using System;
using UnityEngine;

public class BalanzaManager : MonoBehaviour {
	
	private int ContadorTiempo;
	public static float TiempoTotal;
	public static string Estado;
	private GameObject Timer;
	
	public static string Dificult;
	
	public static int BalanzasNum = 3;
	public static int Lados = 2;
	public static int VariableTecerArray = 2;
	public static int ObjetosMax = 10;
	
	public static int[,,] Balanza = new int[BalanzasNum, Lados, ObjetosMax];
	
	public static int ObjetosDiferentes = 10;
	/// <summary>
	/// Indexed [scale, slot, field]: field 0 is the side (0 or 1) and field 1 is the figure index.
	/// Most checks treat a slot as empty when field 1 equals Utiles.ValorInitArray, while
	/// PesoBalanza tests field 0, so both fields are reset together.
	/// </summary>
	public static int[,,] Balanzas = new int[BalanzasNum, ObjetosMax, BalanzaManager.VariableTecerArray];
	public static int[] ArrayObjeto = new int[ObjetosDiferentes];
	
	public static int NumeroBalanzasFacil = 1;
	public static int NumeroBalanzasMedio = 2;
	public static int NumeroBalanzasDificil = 3;
	
	public static int NumeroObjetosMinimoFacil = 2;
	public static int NumeroObjetosMaximoFacil = 2;
	
	public static int NumeroObjetosDiferentesMinimoFacil = 3;
	public static int NumeroObjetosDiferentesMaximoFacil = 3;
	
	public static int NumeroObjetosMinimoMedio = 2;
	public static int NumeroObjetosMaximoMedio = 4;
	
	public static int NumeroObjetosDiferentesMinimoMedio = 4;
	public static int NumeroObjetosDiferentesMaximoMedio = 4;
	
	public static int NumeroObjetosMinimoDificil = 2;
	public static int NumeroObjetosMaximoDificil = 4;
	
	public static int NumeroObjetosDiferentesMinimoDificil = 4;
	public static int NumeroObjetosDiferentesMaximoDificil = 4;
	
	public static int RndBalanzas,RndObjetos,RndObjetosDiferents;
	public static int aleatorio;
	
	/// <summary>
	/// Raised by IniciaBalanza and cleared once Update has built the board; with FinContador at 0,
	/// the build runs on the first frame whose deltaTime is positive.
	/// </summary>
	private static bool CanCreate = false;
	
	private static float Contador = 0f;
	private static float FinContador = 0f;
	
	public static string[] BalanzasFacil;

	public static string[] BalanzasMedio;
	
	public static string[] BalanzasDificil;
	
	public static int Peso;
	
	public static int[] ToposTexturas = new int[25];
	
	/// <summary>
	/// Entries are stored by slot index alone, so a later scale's figure replaces an earlier one at
	/// the same slot; BorrarGameObjects, which looks figures up by name, reaches the ones no longer
	/// held here.
	/// </summary>
	public static GameObject[] TotalTopos = new GameObject[25];
	
	public static int NumeroTopos = 15;
	public static int ObjetosEnPantalla;
	
	public static int MyID = 5;
	
	// Use this for initialization
	void Start () {
		Timer = GameObject.Find("Tiempo");
		GameManager.CuentaAtras();
	}
	
	// Update is called once per frame
	void Update () {
		if(CanCreate)
		{
			Contador += 1 * Time.deltaTime;
			
		
			if(Contador > FinContador)
			{
				RellenarBalanzas();
				PintarBalanzas();
				PintarOpciones();
				Contador = 0;
				CanCreate = false;
			}
			
		}
		
		if(Estado == "Jugando")
		{
			ContadorTiempo = GameManager.ContadorTiempo();
	        Timer.GetComponent<TextMesh>().text = string.Empty + ContadorTiempo;
			
			if(ContadorTiempo <= 0)
			{
				GameOver();
			}
			GameManager.UpdateExterno();
		}
		
	}
	/// <summary>
	/// Order matters: BorrarGameObjects clears slots using the previous round's RndBalanzas before
	/// CalcularProbabilidades redraws it, and IniciarBalanzasVacias then empties the slots for the
	/// new count. Building is left to the next Update.
	/// </summary>
	public static void IniciaBalanza()
	{
		Debug.Log("IniciaBalanza");
		
			GameObject Clon = (GameObject) Resources.Load("Prefabs/Logica/Balanza/ObjetoBalanza");
		
		BalanzaManager.BorrarTotalidad();
		BalanzaManager.BorrarOpciones();
		BalanzaManager.BorrarGameObjects();
		CalcularProbabilidades();
		IniciarBalanzasVacias();
		CanCreate = true;
		
	}
	
	/// <summary>
	/// Random.Range with int bounds excludes the maximum, hence each +1. Every scale count has an
	/// equal minimum and maximum, so RndBalanzas is fixed per difficulty and does not change when
	/// RellenarBalanzas calls this inside its loop.
	/// </summary>
	public static void CalcularProbabilidades()
	{
		
		
		if(Dificult == "Facil")
		{
			
			RndBalanzas = UnityEngine.Random.Range(NumeroBalanzasFacil, NumeroBalanzasFacil+1);
			RndObjetos = UnityEngine.Random.Range(NumeroObjetosMinimoFacil, NumeroObjetosMaximoFacil+1);		
			RndObjetosDiferents = UnityEngine.Random.Range(NumeroObjetosDiferentesMinimoFacil, NumeroObjetosDiferentesMaximoFacil+1);
		}
		else if(Dificult == "Normal")
		{
			
			RndBalanzas = UnityEngine.Random.Range(NumeroBalanzasMedio, NumeroBalanzasMedio+1);
			RndObjetos = UnityEngine.Random.Range(NumeroObjetosMinimoMedio, NumeroObjetosMaximoMedio+1);
			RndObjetosDiferents = UnityEngine.Random.Range(NumeroObjetosDiferentesMinimoMedio, NumeroObjetosDiferentesMaximoMedio+1);
		}
		else if(Dificult == "Dificil")
		{
			
			RndBalanzas = UnityEngine.Random.Range(NumeroBalanzasDificil, NumeroBalanzasDificil+1);
			RndObjetos = UnityEngine.Random.Range(NumeroObjetosMinimoDificil, NumeroObjetosMaximoDificil+1);		
			RndObjetosDiferents = UnityEngine.Random.Range(NumeroObjetosDiferentesMinimoDificil, NumeroObjetosDiferentesMaximoDificil+1);	
		}
		
		// Odd counts round up, e.g. 3 becomes 4, so the three difficulty settings yield only 2 or
		// 4 objects, split evenly between the sides.
		if(RndObjetos % 2 != 0)
		{
			RndObjetos ++;
		}
		
		GenerarToposDiferentes(RndObjetosDiferents,ToposTexturas);
		
	}
	
	public static void IniciarBalanzasVacias()
	{
		for(int cont=0; cont<RndBalanzas; cont++)
		{
			for(int i=0; i < ObjetosMax; i++)
			{
				Balanzas[cont,i,0] = Utiles.ValorInitArray;
				Balanzas[cont,i,1] = Utiles.ValorInitArray;
			}
		}
	}
	
	/// <summary>
	/// Compares the two sides of one scale by the weights PesoBalanza draws: figure index plus 1.
	/// </summary>
	public static bool BalanzaLadosIguales(int Balanza)
	{
		// Example: side 0 with indices 0 and 3 weighs 1 + 4 = 5, and side 1 with indices 1 and 2
		// weighs 2 + 3 = 5, so the scale is level and gets redrawn.
		int Lado1=0,Lado0=0;
		
		for(int cont=0;cont<ObjetosMax;cont++)
		{
			if(Balanzas[Balanza,cont,1] != Utiles.ValorInitArray)
			{
				if(Balanzas[Balanza,cont,0] == 0)
				{
					Lado0 = Lado0 + Balanzas[Balanza,cont,1]+1;
				}
				else
				{
					Lado1 = Lado1 + Balanzas[Balanza,cont,1]+1;
				}
			}
		}
	

		
		if(Lado0 == Lado1) {
			
			return true;
		} else {
		
			return false;
		}
	}
	
	/// <summary>
	/// Compares the weight of one chosen side on each of two scales; RellenarBalanzas calls it
	/// crosswise to reject a scale whose sides equal the previous scale's opposite sides.
	/// </summary>
	public static bool BalanzaDiferentesLadosIguales(int Balanza1, int Lado1, int Balanza2, int Lado2)
	{
		int Lado1Val=0,Lado2Val=0;
		
		for(int cont=0;cont<ObjetosMax;cont++)
		{
			if(Balanzas[Balanza1,cont,1] != Utiles.ValorInitArray)
			{
				if(Balanzas[Balanza1,cont,0] == Lado1)
				{
					Lado1Val = Lado1Val + Balanzas[Balanza1,cont,1]+1;
				}
			}
		}
		
		for(int cont=0;cont<ObjetosMax;cont++)
		{
			if(Balanzas[Balanza2,cont,1] != Utiles.ValorInitArray)
			{
				if(Balanzas[Balanza2,cont,0] == Lado2)
				{
					Lado2Val = Lado2Val + Balanzas[Balanza2,cont,1]+1;
				}
			}
		}
	

		
		if(Lado1Val == Lado2Val) {
		
			return true;
		} else {
		
			return false;
		}
	}
	
	/// <summary>
	/// Sums every filled slot regardless of side, so it compares total weight; e.g. indices 0 and 3
	/// against indices 1 and 2 both total 5.
	/// </summary>
	public static bool BalanzaIguales(int Balanza1,int Balanza2)
	{
		int Lado1 = 0, Lado2 = 0;
		
			for(int cont=0;cont<ObjetosMax;cont++)
			{
				
				if(Balanzas[Balanza1,cont,1] != Utiles.ValorInitArray)
				{
					Lado1 = Lado1 + Balanzas[Balanza1,cont,1]+1;
				}
			}
			
			for(int cont=0;cont<ObjetosMax;cont++)
			{
				
				if(Balanzas[Balanza2,cont,1] != Utiles.ValorInitArray)
				{
					Lado2 = Lado2 + Balanzas[Balanza2,cont,1]+1;
				}
			}
		
		if(Lado1 == Lado2) {
			
			return true;
		} else {
		
			return false;
		}
		
	}
	
	/// <summary>
	/// True when every filled slot shows the same texture number; the reference comes from slot 0,
	/// which RellenarBalanzas always fills.
	/// </summary>
	public static bool BalanzaTodaIgual(int Balanza)
	{
		
		int Topico = 0;
		
			for(int cont=0;cont<ObjetosMax;cont++)
			{
				if(Balanzas[Balanza,cont,1] != Utiles.ValorInitArray)
				{
					if(cont==0)
					{
						Topico = ToposTexturas[Balanzas[Balanza,cont,1]];
					}
					else
					{
						if(ToposTexturas[Balanzas[Balanza,cont,1]] != Topico)
						{
							return false;
						}
					}
				}
			}

		
		return true;
	}
	
	/// <summary>
	/// Fills the scales slot by slot and redoes a scale, with freshly drawn counts, until it is
	/// unbalanced, differs in total weight from the previous scale, is not a side-swapped copy of
	/// it, and is not all one figure.
	/// </summary>
	public static void RellenarBalanzas()
	{
		
			for(int cont=0; cont<RndBalanzas; cont++)
			{
				CalcularProbabilidades();
			
				for(int iCont=0; iCont<RndObjetos; iCont++)
				{
					int Lado, Topico;

					Topico = UnityEngine.Random.Range(0,RndObjetosDiferents);
					
						// Sides alternate by slot: with 4 objects, slots 0 and 2 go to side 0 and
						// slots 1 and 3 go to side 1.
						if(iCont == RndObjetos-1 && iCont % 2 == 0)
						{
							Lado = UnityEngine.Random.Range(0,2);
						}
						else if(iCont % 2 == 0)
						{
							Lado = 0;
						}
						else
						{
							Lado = 1;
						}

					Balanzas[cont,iCont,0] = Lado;
					Balanzas[cont,iCont,1] = Topico;

					
					// From the second scale on, slot 0 drops its drawn figure and repeats slot 1
					// of the previous, accepted scale; e.g. if scale 0 slot 1 holds index 2, then
					// scale 1 slot 0 holds index 2 too.
					if(cont>0 && iCont == 0)
					{
						Balanzas[cont,iCont,0] = Lado;
						Balanzas[cont,iCont,1] = Balanzas[cont-1,iCont+1,1];
					}
					
	
				}
				
				if(BalanzaLadosIguales(cont))
				{
					cont--;
					CalcularProbabilidades();
				}
				else if(cont>0 && BalanzaIguales(cont, cont-1))
				{

					cont--;
					CalcularProbabilidades();
				}
				else if(cont>0 && BalanzaDiferentesLadosIguales(cont,0, cont-1, 1) && BalanzaDiferentesLadosIguales(cont,1, cont-1, 0))
				{
					cont--;
					CalcularProbabilidades();
				}
				else if(BalanzaTodaIgual(cont))
				{
					cont--;
					CalcularProbabilidades();
				}

			
			}

	}
	
	/// <summary>
	/// Places one figure per filled slot, with side 0 spreading left and side 1 right of the
	/// scale's offset, then gives the scene objects "Balanza1" to "Balanza3" a tilted or level
	/// texture based on the side weights.
	/// </summary>
	private static void PintarBalanzas()
	{
			GameObject Clon = (GameObject) Resources.Load("Prefabs/Logica/Balanza/ObjetoBalanza");
		
			float PosBalanzaX=0;
			
			for(int cont=0; cont<RndBalanzas; cont++)
			{
				int PosObjeto1=0;
				int PosObjeto2=0;
				int Peso1 = PesoBalanza(cont,0);
				int Peso2 = PesoBalanza(cont,1);
				float ValorInc1=0, ValorInc2=0;
			
				// The heavier side's figures are drawn 0.3 lower; equal weights keep both offsets
				// at 0.
				if(Peso1 < Peso2)
				{
					ValorInc2 = -0.3f;
				}
				else if(Peso1 > Peso2)
				{
					ValorInc1 = -0.3f;
				}
				else if(Peso1 == Peso2)
				{
				}

				for(int iCont=0; iCont<ObjetosMax; iCont++)
				{
					if(Balanzas[cont,iCont,1] != Utiles.ValorInitArray)
					{
						
						// Scales 0 and 2 share an x offset of -0.5 and scale 1 uses -4.5; rows
						// drop 2 in y per scale: 3.8, 1.8, -0.2.
						if(cont==0)
						{
							PosBalanzaX = -0.5f;
						}
						else if(cont==1)
						{
							PosBalanzaX = -4.5f;
						}
						else if(cont==2)
						{
							PosBalanzaX = -0.5f;
						}
						
						if(Balanzas[cont,iCont,0] == 0)
						{
							PosObjeto1++;
							// Each further figure on side 0 shifts 1/1.2 to the left; e.g. the
							// second figure of scale 0 sits at base x - 0.5 - 1.67 = base - 2.17.
							GameObject Copy = (GameObject) Instantiate(Clon, new Vector3((GameManager.PosicionPrefabsJuegos.x+PosBalanzaX)-PosObjeto1/1.2f, 3.8f - cont*2 + ValorInc1, 7f), Quaternion.Euler(90f,180f,0f));
							Copy.transform.localScale = new Vector3(Copy.transform.localScale.x / 1.5f, Copy.transform.localScale.y / 1.5f, Copy.transform.localScale.z / 1.5f);
							Copy.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Percepcion/Topos/"+ToposTexturas[Balanzas[cont,iCont,1]]);
							// The name uses two digits each for scale and slot, e.g.
							// "BalanzaTopo0103" for scale 1 slot 3; BorrarGameObjects rebuilds
							// this name to destroy the figure.
							Copy.name = "BalanzaTopo" + cont.ToString("00") + iCont.ToString("00");
							Copy.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
							TotalTopos[iCont] = Copy;
						}
						else
						{
							PosObjeto2++;
							GameObject Copy = (GameObject) Instantiate(Clon, new Vector3((GameManager.PosicionPrefabsJuegos.x+PosBalanzaX) + PosObjeto2/1.2f, 3.8f - cont*2+ ValorInc2, 7f), Quaternion.Euler(90f,180f,0f));
							Copy.transform.localScale = new Vector3(Copy.transform.localScale.x / 1.5f, Copy.transform.localScale.y / 1.5f, Copy.transform.localScale.z / 1.5f);
							Copy.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Percepcion/Topos/"+ToposTexturas[Balanzas[cont,iCont,1]]);
							Copy.name = "BalanzaTopo" + cont.ToString("00") + iCont.ToString("00");
							Copy.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
							TotalTopos[iCont] = Copy;
						}
					}
				}
			}
			
			for(int cont=0; cont<RndBalanzas; cont++)
			{
				int Peso1 = PesoBalanza(cont,0);
				int Peso2 = PesoBalanza(cont,1);
				
				GameObject Balanza;
				
				Balanza = GameObject.Find("Balanza"+(1+cont));
				
				// The sign of the x scale mirrors the tilted texture: negative when side 1 is
				// heavier and positive when side 0 is; the level branch changes only the texture.
				if(Peso1 < Peso2)
				{
					Balanza.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Logica/Balanza/BasculaInclinada");
					Balanza.transform.localScale = new Vector3(-0.430646f, Balanza.transform.localScale.y,Balanza.transform.localScale.z);
				}
				else if(Peso1 > Peso2)
				{
					Balanza.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Logica/Balanza/BasculaInclinada");
					Balanza.transform.localScale = new Vector3(0.430646f, Balanza.transform.localScale.y,Balanza.transform.localScale.z);
				}
				else if(Peso1 == Peso2)
				{
					Balanza.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Logica/Balanza/BasculaNormal");
				}
			}
	}
	

	
	//Metemos dentro del array valores distintos
	public static void GenerarToposDiferentes(int Cantidad, int[] Arreglo){
		//Si la cantidad de objetos distintos es menor que el numero tope que se puede sacar
		if(Cantidad < NumeroTopos)
		{
			//Iniciamos el array de valores distintos
			Utiles.IniciarArray(Arreglo);
			
			//for de la cantidad de objetos distintos
			for(int i=0; i<Cantidad; i++)
			{
				//sacamos un numero aleatorio entre 1 y el numero max
				int Topico = UnityEngine.Random.Range(1,NumeroTopos+1);
	
				//miramos si el valor esta dentro del arreglo.
				while(Utiles.inarray(Topico, Arreglo, false))
				{
					//si esta dentro repetimos el proceso de buscar un numero aleatorio
					Topico = UnityEngine.Random.Range(1,NumeroTopos+1);
				}
				
				//cuando encontramos un valor valido lo metemos dentro del array.
				Arreglo[i] = Topico;
			}
		}
		
	}
	
	/// <summary>
	/// Each figure on the side counts its index plus 1, e.g. indices 0 and 2 give 1 + 3 = 4. The
	/// running sum is kept in the static Peso, which is overwritten on each call.
	/// </summary>
	private static int PesoBalanza(int BalanzaNumero, int Lado)
	{
		
		Peso = 0;
		
		for(int cont=0;cont<ObjetosMax;cont++)
		{
			if(Balanzas[BalanzaNumero,cont,0] != Utiles.ValorInitArray){
				if(Balanzas[BalanzaNumero,cont,0] == Lado)
				{
					Peso = Peso + Balanzas[BalanzaNumero,cont,1]+1;
				}
		 	} 
			
		}
		
		return Peso;
	}
	
	public static void BorrarTotalidad()
	{
		for(int i=0;i<TotalTopos.Length; i++)
		{	
			if(TotalTopos[i] != null)
			{
				Destroy(TotalTopos[i]);
			}
		}
	}
	
	/// <summary>
	/// The answer is the filled slot with the highest figure index, which is the heaviest figure;
	/// ties keep the first slot found. The button showing it is marked true, or a random button is
	/// overwritten with it when none shows it.
	/// </summary>
	private static void PintarOpciones()
	{
		int ValorDentro=0;
		int Posicion=0;
		int PosicionBalanza=0;
			
		for(int cont=0; cont<RndBalanzas; cont++)
		{
			for(int iCont=0; iCont<ObjetosMax; iCont++)
			{
				if(Balanzas[cont,iCont,1]!=Utiles.ValorInitArray && Balanzas[cont,iCont,1] > ValorDentro)
				{
					ValorDentro = Balanzas[cont,iCont,1];
					Posicion = iCont;
					PosicionBalanza = cont;
				}
			}
		}
		
		int[] ArrayAyudar= new int[RndObjetosDiferents+1];
		
		Utiles.IniciarArray(ArrayAyudar);
		
		// Each button redraws until its figure is not yet in ArrayAyudar, repainting on every try;
		// this needs at least three figures in play, and the difficulty settings give 3 or 4.
		for(int cont=1; cont<=3; cont++)
		{
			int Aleatorio = UnityEngine.Random.Range(0, RndObjetosDiferents);
			
			do
			{
				Aleatorio = UnityEngine.Random.Range(0, RndObjetosDiferents);
				GameObject Respuesta = GameObject.Find("Respuestas/Respuesta" + cont + "trns");
				Respuesta.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Percepcion/Topos/"+ToposTexturas[Aleatorio]);
				GameObject Respuesta1 = GameObject.Find("Respuestas/Respuesta" + cont);
				Respuesta1.GetComponent<BotonBalanza>().SoyVerdadero = false;
				Respuesta1.GetComponent<BotonBalanza>().Activo = true;
			}
			while(Utiles.inarray(Aleatorio,ArrayAyudar, false));
			
				ArrayAyudar[cont-1] = Aleatorio;
		}
		
		// Position k in ArrayAyudar belongs to button k+1. A result of -1 means no button shows
		// the answer, which is possible only with 4 figures, since 3 figures fill all three
		// buttons.
		int PosRespuesta = Utiles.getPosArray(Balanzas[PosicionBalanza,Posicion,1],ArrayAyudar, false);
		
		if(PosRespuesta == -1)
		{
			int Aleatorio = UnityEngine.Random.Range(1,4);
			GameObject Respuesta = GameObject.Find("Respuestas/Respuesta" + Aleatorio + "trns");
			Respuesta.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Percepcion/Topos/"+ToposTexturas[Balanzas[PosicionBalanza,Posicion,1]]);
			
			GameObject Respuesta1 = GameObject.Find("Respuestas/Respuesta" + Aleatorio);
			Respuesta1.GetComponent<BotonBalanza>().SoyVerdadero = true;
			Respuesta1.GetComponent<BotonBalanza>().Activo = true;
		}
		else
		{
			GameObject Respuesta1 = GameObject.Find("Respuestas/Respuesta" + (PosRespuesta+1));
			Respuesta1.GetComponent<BotonBalanza>().SoyVerdadero = true;
			Respuesta1.GetComponent<BotonBalanza>().Activo = true;
		}
	}
	
	/// <summary>
	/// Blanks the three answer images and sets Activo false, so BotonBalanza ignores clicks until
	/// PintarOpciones activates the buttons again.
	/// </summary>
	private static void BorrarOpciones()
	{
		for(int cont=1; cont<=3; cont++)
		{
			GameObject Respuesta = GameObject.Find("Respuestas/Respuesta" + cont + "trns");
			Respuesta.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/trns");
			
			GameObject Respuesta1 = GameObject.Find("Respuestas/Respuesta" + cont);
			Respuesta1.GetComponent<BotonBalanza>().SoyVerdadero = false;
			Respuesta1.GetComponent<BotonBalanza>().Activo = false;
		}
	}
	
	/// <summary>
	/// Destroys figures by their built names and empties the slots for the round just played; on
	/// the first call RndBalanzas is still 0, so nothing happens.
	/// </summary>
	private static void BorrarGameObjects()
	{
		Debug.Log("BorrarGameObjects");
		for(int cont=0; cont<RndBalanzas; cont++)
		{
	
			int Peso1 = 0, Peso2 = 0;
			

			for(int iCont=0; iCont< ObjetosMax; iCont++)
			{
					Destroy(GameObject.Find("BalanzaTopo" + cont.ToString("00") + iCont.ToString("00")));
					Balanzas[cont,iCont,0] = Utiles.ValorInitArray;
					Balanzas[cont,iCont,1] = Utiles.ValorInitArray;
			}
			
		} 
	}
	
	public static void StartJuego(string Dificultad)
	{
		Debug.Log("StartJuego"+Dificultad);
		Estado = "Jugando";
		Dificult = Dificultad;
		IniciaBalanza();
	}
	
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
	/// Leaving "Jugando" stops the timer block in Update and makes BotonBalanza ignore clicks.
	/// </summary>
	public static void GameOver()
	{
		Estado = "FinJuego";
		GameManager.GameOver();
	}
}
