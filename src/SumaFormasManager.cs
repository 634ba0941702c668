/*
 * Runs a shape-sum round: a top row shows DifC shape tiles joined by plus signs, and three answer
 * groups below each stack DifC tiles at one spot. One group repeats the row exactly and gets the
 * Acierta marker, while the other two each swap one tile for another image and get the Falla and
 * Falla1 markers. Acierto and Fallo score through GameManager and start the next round.
 * IniciaJuego instantiates tiles only when the difficulty differs from the previous round's and
 * otherwise moves and retextures the existing ones, so Dificultad, Plano1 and the Boton arrays
 * carry over between rounds.
 */
using UnityEngine;

public class SumaFormasManager : MonoBehaviour {

	private int ContadorTiempo;
	public static string Estado;
	private GameObject Timer;
	public static float TiempoTotal;
	public static string Dificult;

	public static GameObject PlanoObjeto;
	public static GameObject MasObjeto;
	public static GameObject PlanoMas1;
	public static GameObject PlanoMas2;
	public static GameObject PlanoMas3;
	public static string TexturasJuego;
	public static int MaximoImagenes;
	
	public static int TotalCombi=10;

	public static GameObject[] Plano1=new GameObject[TotalCombi];
	public static GameObject[] Boton1=new GameObject[TotalCombi];
	public static GameObject[] Boton2=new GameObject[TotalCombi];
	public static GameObject[] Boton3=new GameObject[TotalCombi];
	public static float PosX1 = -6.223055f;
	public static float PosY1 = 0.0f;
	public static float[] PosXBtn1=new float[4];
	public static float PosYBtn1 = -3.084072f;
	
	private static int[] ArrayToposTexturas = new int[25];
	public static int Dif;
	public static int DifC;
	public static float MultiplicadorI = 2.2f;
	/// <summary>
	/// Combinaciones holds the row's DifC image numbers, then the second group's replacement image
	/// at index DifC and the third group's at DifC+1; with Dificil (DifC 4) that fills indices 0 to
	/// 5.
	/// </summary>
	public static int[] Combinaciones = new int[TotalCombi];
	public static GameObject Acierta;
	public static GameObject Falla;
	public static GameObject Falla1;
	public static int RndFormas;
	public static int[] Combinaciones1 = new int[TotalCombi];
	public static int[] Combinaciones2 = new int[TotalCombi];
	/// <summary>
	/// Dificultad holds the difficulty the current tiles were built for; null forces the next
	/// IniciaJuego to build new ones.
	/// </summary>
	public static string Dificultad;
	public static string OldDificultad;
	public static int MyID = 18;


	void Start () 
	{
		PlanoObjeto = Resources.Load("Prefabs/Logica/SumaFormas/FormasBase")as GameObject;
		MasObjeto = Resources.Load("Prefabs/Logica/SumaFormas/SignoMas")as GameObject;

		Timer = GameObject.Find("Tiempo");
		GameManager.CuentaAtras();
		Acierta = GameObject.Find("Acierto");
		Falla = GameObject.Find("Fallo");
		Falla1 = GameObject.Find("Fallo1");
		// Nulling Dificultad makes the first IniciaJuego see a changed difficulty and instantiate
		// tiles, since the arrays start empty.
		Dificultad = null;
	}
	// Update is called once per frame
	void Update () {
		if(Estado == "Jugando")
		{
			GameManager.UpdateExterno();
			ContadorTiempo = GameManager.ContadorTiempo();
			Timer.GetComponent<TextMesh>().text = "" + ContadorTiempo;
			//Acaba el juego cuando se termina el tiempo
			if (ContadorTiempo <= 0)
			{
				BorrarTodo();
				// The tiles are gone, so a later IniciaJuego makes them anew.
				Dificultad = null;
				GameOver();
			}
		}
	}
	public static void IniciaJuego()
	{
		
		// The three slots are reset to a fixed order, 3 units apart, every round before they are
		// passed to Utiles.ShuffleFloat.
		PosXBtn1[0] = GameManager.PosicionPrefabsJuegos.x-5.634830f;
		PosXBtn1[1] = GameManager.PosicionPrefabsJuegos.x-2.634825f;
		PosXBtn1[2] = GameManager.PosicionPrefabsJuegos.x+0.365175f;
		//necesario comprobar si se ha cambiado la dificultad.
		OldDificultad = Dificultad;
		Dificultad = Dificult;
		if (Dificultad != OldDificultad)
		{
			// BorrarTodo runs before Dif is reassigned, so it walks the previous difficulty's Dif
			// entries; on the first round Dif is 0 and no tiles are destroyed.
			BorrarTodo();
			if (Dificultad == "Facil")
			{
				RndFormas = Random.Range(0,2);
				if (RndFormas == 0)
				{
					TexturasJuego="Texturas/Logica/SumaFormas/Rombos/";
					MaximoImagenes=9;
				}
				else
				{
					TexturasJuego="Texturas/Logica/SumaFormas/Circulos/";
					MaximoImagenes=9;
				}
				Dif =4;
				DifC = 2;
				PosX1 = GameManager.PosicionPrefabsJuegos.x-4.616158f;
				PosY1 = 1.0f;
				MultiplicadorI=4.0f;
				// Each plus sign sits half a step past its tile: Facil tiles are at PosX1 and
				// PosX1 + 4, so its single sign is at PosX1 + 2.
				PlanoMas1 = Instantiate(MasObjeto,new Vector3(PosX1+(MultiplicadorI/2), PosY1, 6), Quaternion.Euler(90, 180, 0))as GameObject;
				PlanoMas1.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
			}
			else if (Dificultad == "Normal")
			{
				RndFormas = Random.Range(0,2);
				TexturasJuego="Texturas/Logica/SumaFormas/Abstracto/";
				MaximoImagenes=8;
				float scalemas=0.06f;
				Dif =5;
				DifC = 3;
				PosX1 = GameManager.PosicionPrefabsJuegos.x-5.338726f;
				PosY1 = 1.0f;
				MultiplicadorI=2.7f;
				PlanoMas1 = Instantiate(MasObjeto,new Vector3(PosX1+(MultiplicadorI/2), PosY1, 6), Quaternion.Euler(90, 180, 0))as GameObject;
				PlanoMas1.transform.localScale = new Vector3(scalemas	 , scalemas	, scalemas);
				PlanoMas2 = Instantiate(MasObjeto,new Vector3(PosX1+(MultiplicadorI*1.5f), PosY1, 6), Quaternion.Euler(90, 180, 0))as GameObject;
				PlanoMas2.transform.localScale = new Vector3(scalemas	 , scalemas	, scalemas);
				PlanoMas1.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
				PlanoMas2.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
			}
			else if (Dificultad == "Dificil")
			{
				TexturasJuego="Texturas/Logica/SumaFormas/Abstracto/";
				MaximoImagenes=10;
				float scalemas=0.03f;
				Dif =6;
				DifC = 4;
				PosX1 = GameManager.PosicionPrefabsJuegos.x-6.279741f;
				PosY1 = 1.0f;
				MultiplicadorI=2.4f;
				PlanoMas1 = Instantiate(MasObjeto,new Vector3(PosX1+(MultiplicadorI/2), PosY1, 6), Quaternion.Euler(90, 180, 0))as GameObject;
				PlanoMas1.transform.localScale = new Vector3(scalemas	 , scalemas	, scalemas);
				PlanoMas2 = Instantiate(MasObjeto,new Vector3(PosX1+(MultiplicadorI*1.5f), PosY1, 6), Quaternion.Euler(90, 180, 0))as GameObject;
				PlanoMas2.transform.localScale = new Vector3(scalemas	 , scalemas	, scalemas);
				PlanoMas3 = Instantiate(MasObjeto,new Vector3(PosX1+(MultiplicadorI*2.5f), PosY1, 6), Quaternion.Euler(90, 180, 0))as GameObject;
				PlanoMas3.transform.localScale = new Vector3(scalemas	 , scalemas	, scalemas);
				PlanoMas1.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
				PlanoMas2.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
				PlanoMas3.transform.parent = GameObject.Find("PrefabJuegoActual").transform;
			}
		}
		//cargamos las Figuras
		Utiles.IniciarArray(ArrayToposTexturas);
		Utiles.IniciarArray(Combinaciones);
		//generamos un array que si tiene numeros repetidos los siguientes aleatorios seran diferentes, luego cada uno de los numeros se correspondera en cada uno de los planos
		for (int i = 0; i < Dif; i++)
		{
			// Random.Range with ints excludes the upper bound, so with Facil's 9 images rnd is 1
			// to 8; the loop redraws while Utiles.inarray reports it in ArrayToposTexturas.
			int rnd=Random.Range(1,MaximoImagenes);
			while (Utiles.inarray(rnd,ArrayToposTexturas,false))
			{
				rnd=Random.Range(1,MaximoImagenes);
			}
			ArrayToposTexturas[i]=rnd;
		}
		//Nos aseguramos de que la plataforma donde estarán los botones tiene las texturas correctas y además serán coherentes
		for (int i = 0; i < DifC; i++)
		{
			int nr= ArrayToposTexturas[i];
			// When the difficulty is unchanged, the Plano1 tiles built in an earlier round are
			// moved and retextured instead of being instantiated again.
			if (Dificultad != OldDificultad)
			{
			Plano1[i]=Instantiate(PlanoObjeto,new Vector3(PosX1+(i*MultiplicadorI), PosY1, 6), Quaternion.Euler(90, 180, 0))as GameObject;
			}
			else
			{
				Plano1[i].transform.position = new Vector3(PosX1+(i*MultiplicadorI), PosY1, 6);
			}
			Plano1[i].renderer.material.mainTexture=Resources.Load(TexturasJuego+nr) as Texture2D;
			Plano1[i].transform.parent = GameObject.Find("PrefabJuegoActual").transform;
			Combinaciones[i]=nr;
		}
		//generamos un array de numeros enteros para mezclar la posicion de los botones
		Utiles.ShuffleFloat(PosXBtn1, 3, false);

		//Colocamos los botones que estarán en la parte inferior
		for (int i = 0; i < DifC; i++)
		{
			// All tiles of a group share one position, so the group's DifC images are drawn on top
			// of each other at that slot.
			if (Dificultad != OldDificultad)
			{
			Boton1[i]=Instantiate(PlanoObjeto,new Vector3(PosXBtn1[0],  PosYBtn1, 6), Quaternion.Euler(90, 180, 0))as GameObject;
			}
			else
			{
				Boton1[i].transform.position = new Vector3(PosXBtn1[0],  PosYBtn1, 6);;
			}
			Boton1[i].renderer.material.mainTexture= Resources.Load(TexturasJuego+Combinaciones[i]) as Texture2D;
			Boton1[i].transform.parent = GameObject.Find("PrefabJuegoActual").transform;
			
		}
		//Le damos la posición al boton de acierto
		Acierta.transform.position = new Vector3(PosXBtn1[0],  PosYBtn1, 3);
		//Esta cargando un numero cualquiera porque hay imagenes incorrectas.
		
		int rndb=Random.Range(1,MaximoImagenes-1);
		// rndb is drawn from 1 to MaximoImagenes - 2, for example 1 to 6 with Normal's 8 images,
		// and is redrawn while Utiles.inarray reports it in Combinaciones.
		while (Utiles.inarray(rndb,Combinaciones,false))
		{
			rndb=Random.Range(1,MaximoImagenes-1);
		}
		// Storing rndb at index DifC means the check for rndb2 also compares against it.
		Combinaciones[DifC]=rndb;
		int variable=0;
		for (int i = 0; i < DifC; i++)
		{
			if (Dificultad != OldDificultad)
			{
			Boton2[i]=Instantiate(PlanoObjeto,new Vector3(PosXBtn1[1],  PosYBtn1, 6), Quaternion.Euler(90, 180, 0))as GameObject;
			}
			else
			{
				Boton2[i].transform.position = new Vector3(PosXBtn1[1],  PosYBtn1, 6);
			}
			// The second group matches the row except in its first tile, which shows rndb.
			if (i == 0)
			{
				variable=rndb;
			}
			else
			{
				variable=Combinaciones[i];
			}
			Boton2[i].renderer.material.mainTexture= Resources.Load(TexturasJuego+variable) as Texture2D;
			Boton2[i].transform.parent = GameObject.Find("PrefabJuegoActual").transform;
		}
		Falla.transform.position = new Vector3(PosXBtn1[1],  PosYBtn1, 3);
		int rndb2=Random.Range(1,MaximoImagenes-1);
		while (Utiles.inarray(rndb2,Combinaciones,false))
		{
			rndb2=Random.Range(1,MaximoImagenes-1);
		}
		Combinaciones[DifC+1]=rndb2;
		variable=0;
		for (int i = 0; i < DifC; i++)
		{
			if (Dificultad != OldDificultad)
			{
			Boton3[i]=Instantiate(PlanoObjeto,new Vector3(PosXBtn1[2],  PosYBtn1, 6), Quaternion.Euler(90, 180, 0))as GameObject;
			}
			else
			{
				Boton3[i].transform.position = new Vector3(PosXBtn1[2],  PosYBtn1, 6);
			}
			// The third group matches the row except in its second tile, which shows rndb2; each
			// of the three difficulties sets DifC to at least 2, so index 1 exists.
			if (i == 1)
			{
				variable=rndb2;
			}
			else
			{
				variable=Combinaciones[i];
			}
			Boton3[i].renderer.material.mainTexture= Resources.Load(TexturasJuego+variable) as Texture2D;
			Boton3[i].transform.parent = GameObject.Find("PrefabJuegoActual").transform;
		}
		Falla1.transform.position = new Vector3(PosXBtn1[2],  PosYBtn1, 3);
		
	}
	
	/// <summary>
	/// The Dificultad parameter hides the static field of the same name, so only Dificult changes
	/// here, and IniciaJuego then compares it with the field.
	/// </summary>
	public static void StartJuego(string Dificultad)
	{
		Estado = "Jugando";
		Dificult = Dificultad;
		IniciaJuego();
	}

	/// <summary>
	/// The next round starts at once; Dificult is unchanged, so IniciaJuego reuses the existing
	/// tiles.
	/// </summary>
	public static void Acierto()
	{
		GameManager.AlertaAcierto();
		GameManager.SumaAcierto(0, MyID);
		IniciaJuego();
	}
	
	public static void Fallo()
	{
		GameManager.AlertaFallo();
		GameManager.SumaFallo(0, MyID);
		IniciaJuego();
	}
	
	public static void GameOver()
	{
		Estado = "FinJuego";
		GameManager.GameOver();
	}

	public static void BorrarTodo()
	{
		for (int i = 0; i < Dif; i++)
		{
			Object.Destroy(Boton1[i]);
			Object.Destroy(Boton2[i]);
			Object.Destroy(Boton3[i]);
			Object.Destroy(Plano1[i]);
		}
		Object.Destroy(PlanoMas1);
		Object.Destroy(PlanoMas2);
		Object.Destroy(PlanoMas3);
		// The markers are parked 10 units left of the game's origin, away from the answer slots.
		Acierta.transform.position = new Vector3(GameManager.PosicionPrefabsJuegos.x-10, 0, 3);
		Falla.transform.position = new Vector3(GameManager.PosicionPrefabsJuegos.x-10, 0, 3);
		Falla1.transform.position = new Vector3(GameManager.PosicionPrefabsJuegos.x-10, 0, 3);
	}

}
