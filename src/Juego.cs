using UnityEngine;

/// <summary>
/// Static data for one minigame: points per difficulty, the hit counts that move a player up a
/// difficulty, and how many seconds the AI waits per answer at each level.
/// </summary>
public class Juego
{
	//Nombre del juego preparado para visualizar
	public string Nombre;

	//Nombre del juego tal y como sale en el unity
	public string NombreOriginal;

	//Identificador unico del juego, empieza en 0
	public int Id;

	//Categoria del juego
	public string Categoria;

	//Indica si el juego esta activado o no(esta bloqueado)
	public bool Activado;

	//Indica la puntuacion del juego en la disficultad "facil"
	public int PuntosFacil;

	//Indica la puntuacion del juego en la disficultad "normal"
	public int PuntosNormal;

	//Indica la puntuacion del juego en la disficultad "dificil"
	public int PuntosDificil;

	//Indica cuantos aciertos seguidos hay que hacer para que la disficultad pase de "facil" a "normal"
	public int NumeroAciertosCambioFacilANormal;

	//Indica cuantos aciertos hay que hacer para que la disficultad pase de "normal" a "dificil". OJO!!! es siempre acumulativo respecto al facil ejemplo: "normal" = 10, "dificil" = 25
	public int NumeroAciertosCambioNormalADificil;

	//Cuantas segundos tarda la IA en "FACIL" en contestar
	public float CadaCuantosSegundosActualizamosIAFacil;

	//Cuantas segundos tarda la IA en "NORMAL" en contestar
	public float CadaCuantosSegundosActualizamosIANormal;

	//Cuantas segundos tarda la IA en "DIFICIL" en contestar
	public float CadaCuantosSegundosActualizamosIADificil;

	//Indica si el juego es combo o no
	public bool Combo;

	/// <summary>
	/// Every game starts locked; Activado is set later from the saved or default unlock string.
	/// </summary>
	public Juego(string name, int id, string categoria,int PuntosFacil2,int PuntosNormal2,int PuntosDificil2,int NumeroAciertosCambioFacilANormal2,int NumeroAciertosCambioNormalADificil2,float CadaCuantosSegundosActualizamosIAFacil2,float CadaCuantosSegundosActualizamosIANormal2,float CadaCuantosSegundosActualizamosIADificil2,bool EsCombo,string NombreOriginal2)
	{
		Nombre = name;
		NombreOriginal = NombreOriginal2;
		Id = id;
		Categoria = categoria;
		PuntosFacil = PuntosFacil2;
		PuntosNormal = PuntosNormal2;
		PuntosDificil = PuntosDificil2;
		NumeroAciertosCambioFacilANormal = NumeroAciertosCambioFacilANormal2;
		NumeroAciertosCambioNormalADificil = NumeroAciertosCambioNormalADificil2;
		Activado = false;
		CadaCuantosSegundosActualizamosIAFacil=CadaCuantosSegundosActualizamosIAFacil2;
		CadaCuantosSegundosActualizamosIANormal=CadaCuantosSegundosActualizamosIANormal2;
		CadaCuantosSegundosActualizamosIADificil=CadaCuantosSegundosActualizamosIADificil2;
		Combo=EsCombo;
	}

	/// <summary>
	/// Only the exact strings "Facil", "Normal" and "Dificil" match, case included; any other value
	/// scores 0.
	/// </summary>
	public int DamePuntosDificultad(string Dificultad)
	{
		if (Dificultad=="Facil")
			return PuntosFacil;
		else if (Dificultad=="Normal")
			return PuntosNormal;
		else if (Dificultad=="Dificil")
			return PuntosDificil;
		return 0;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public static void MaximoPuntosTodosJuegos(Juego[] ArrayJuegos)
	{
		for (int i=0;i<ArrayJuegos.Length;i++)
		{
			ArrayJuegos[i].MaximoPuntosJuego();
		}
	}

	/// <summary>
	/// Estimates the top score a player could reach in a full game: easy hits, then normal hits up
	/// to the cumulative threshold, then as many hard hits as fit in the time left.
	/// </summary>
	public void MaximoPuntosJuego()
	{
		float TiempoCadaAciertoFacil=NumeroAciertosCambioFacilANormal*CadaCuantosSegundosActualizamosIAFacil;
		int AciertosDificultadFacil=NumeroAciertosCambioFacilANormal;
		int PuntosDificultadFacil=AciertosDificultadFacil*PuntosFacil;

		// The threshold is cumulative, so the time spent before hard starts is the easy time plus
		// the normal-only hits at the normal interval.
		float TiempoCadaAciertoNormal=TiempoCadaAciertoFacil+(NumeroAciertosCambioNormalADificil-AciertosDificultadFacil)*CadaCuantosSegundosActualizamosIANormal;
		// Cumulative threshold minus easy hits gives the normal-only hits, e.g. 25 - 10 = 15.
		int AciertosDificultadNormal=NumeroAciertosCambioNormalADificil-AciertosDificultadFacil;
		int PuntosDificultadNormal=AciertosDificultadNormal*PuntosNormal;

		float TiempoCadaAciertoDificil=GameManager.TiempoTotalPredefinido-TiempoCadaAciertoNormal;
		// Worked numbers: 60 s total minus 10 hits × 1 s and 15 hits × 2 s = 20 s left, at 3 s per
		// hit gives floor(6.67) = 6 hard hits.
		int AciertosDificultadDificil=Mathf.FloorToInt(TiempoCadaAciertoDificil/CadaCuantosSegundosActualizamosIADificil);
		int PuntosDificultadDificil=AciertosDificultadDificil*PuntosDificil;

		int TotalPuntos=PuntosDificultadFacil+PuntosDificultadNormal+PuntosDificultadDificil;

		if (Combo)
		{
			int TotalAciertos=AciertosDificultadFacil+AciertosDificultadNormal+AciertosDificultadDificil;
			int TotalPuntosCombo=0;
			// The combo bonus for the i-th hit is i, capped at MaximosAciertosSeguidos once i
			// passes it.
			for (int i=0;i<TotalAciertos ;i++ )
			{
				if (i>GameManager.MaximosAciertosSeguidos){
					TotalPuntosCombo+=GameManager.MaximosAciertosSeguidos;
				}
				else{
					TotalPuntosCombo+=i;
				}
			}
		}
	}

}
