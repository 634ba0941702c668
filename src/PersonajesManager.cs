/*
 * Builds, saves and loads a character description string made of thirteen two-digit fields: sex,
 * eight part indices (hair, face, eyebrows, eyes, ears, nose, mouth, clothes) and four color
 * indices. CreateCadenaRandomPersonaje picks each field at random within per-sex limits, while
 * CreatePersonajeConPartes joins caller-supplied pieces in the same order. The color palettes are
 * static arrays that CargarColoresPersonaje refills, and each builder calls it before producing a
 * string. The saved string lives under one PlayerPrefs key and is mirrored in a static field;
 * DamePersonajeGuardadoOAleatorio falls back to a random string when nothing is stored, and the
 * Create methods hand the result to Personaje.CrearPersonaje.
 */
using UnityEngine;

public class PersonajesManager : MonoBehaviour {
	
	#region ---------------------------------- Numero de partes por personajes
	/// <summary>
	/// Exclusive upper bounds for each random pick: Random.Range(0, n) with ints yields 0 to n-1,
	/// so MaximoPelosHombre 14 gives hair indices 00 to 13. The four color maxima also set the
	/// palette array lengths below.
	/// </summary>
	public static int MaximoSexo = 2;
	public static int MaximoPelosHombre = 14;
	public static int MaximoCarasHombre = 10;
	public static int MaximoCejasHombre = 6;
	public static int MaximoOjosHombre = 12;
	public static int MaximoOrejasHombre = 5;
	public static int MaximoNaricesHombre = 11;
	public static int MaximoBocasHombre = 12;
	public static int MaximoRopaHombre = 11;
	public static int MaximoPelosMujer = 16;
	public static int MaximoCarasMujer = 9;
	public static int MaximoCejasMujer = 4;
	public static int MaximoOjosMujer = 9;
	public static int MaximoOrejasMujer = 5;
	public static int MaximoNaricesMujer = 11;
	public static int MaximoBocasMujer = 9;
	public static int MaximoRopaMujer = 13;
	public static int MaximoColorPiel = 9;
	public static int MaximoColorRopa = 11;
	public static int MaximoColorPelo = 8;
	public static int MaximoColorPupilas = 7;
	#endregion
	
	#region ------------------------------ Inicio de leido de cadena de personaje Sexo
	/// <summary>
	/// Character offsets of each field inside the character string. Every field is two characters
	/// wide, so they step by 2 and a full string is 26 characters; the order matches the order in
	/// which the builder methods append fields.
	/// </summary>
	public static int IdInArraySexo = 0;
	public static int IdInArrayPelo = 2;
	public static int IdInArrayCara = 4;
	public static int IdInArrayCejas = 6;
	public static int IdInArrayOjos = 8;
	public static int IdInArrayOrejas = 10;
	public static int IdInArrayNariz = 12;
	public static int IdInArrayBoca = 14;
	public static int IdInArrayRopa = 16;
	public static int IdInArrayColorPiel = 18;
	public static int IdInArrayColorRopa = 20;
	public static int IdInArrayColorPelo = 22;
	public static int IdInArrayColorPupila = 24;
	#endregion
	
	/// <summary>
	/// Last string saved or loaded; GuardarPersonaje and CargarPersonaje keep it in step with
	/// PlayerPrefs.
	/// </summary>
	public static string  CadenaPersonajeGuardado = string.Empty;
	
	#region -------- COLORES
	
	/// <summary>
	/// Lengths are fixed from the Maximo values when the class loads, so adding a color needs both
	/// a larger maximum and an extra assignment in CargarColoresPersonaje, otherwise the new slot
	/// keeps the default Color.
	/// </summary>
	public static Color[] ColoresPiel = new Color[MaximoColorPiel];
	public static Color[] ColoresRopa = new Color[MaximoColorRopa];
	public static Color[] ColoresPelos = new Color[MaximoColorPelo];
	public static Color[] ColoresPupilas = new Color[MaximoColorPupilas];
	
	/// <summary>
	/// Overwrites every palette slot with fixed RGBA values in the 0 to 1 range; it keeps no other
	/// state, so the repeated calls from the builder methods just refill the same values.
	/// </summary>
	public static void CargarColoresPersonaje()
	{
		
		//Principales
		
		ColoresPiel[0] = new Color(1f,1f,1f,1f);
		ColoresPiel[1] = new Color(0.92f,0.768f,0.694f,1f);
		ColoresPiel[2] = new Color(0.94f,0.756f,0.57f,1f);
		ColoresPiel[3] = new Color(0.898f,0.64f,0.56f,1f);
		ColoresPiel[4] = new Color(1f,0.733f,0.533f,1f);
		ColoresPiel[5] = new Color(0.988f,0.851f,0.764f,1f);
		//Morenos
		ColoresPiel[6] = new Color(0.278f,0.168f,0.080f,1f);
		ColoresPiel[7] = new Color(1f,0.784f,0.4f,1f);
		ColoresPiel[8] = new Color(0.7f,0.42f,0.23f,1f);
		
		ColoresRopa[0] = new Color(1,1f,1f,1f);
		ColoresRopa[1] = new Color(0.798f,0.1068f,0.1068f,1f);
		ColoresRopa[2] = new Color(0.977f,0.964f,0.0291f,1f);
		ColoresRopa[3] = new Color(0.5601f,0.858f,0.038f,1f);
		ColoresRopa[4] = new Color(0.3941f,0.574f,0.2058f,1f);
		ColoresRopa[5] = new Color(0.168f,0.94f,0.091f,1f);
		ColoresRopa[6] = new Color(0.091f,0.94f,0.9f,1f);
		ColoresRopa[7] = new Color(0f,0.674f,1f,1f);
		ColoresRopa[8] = new Color(0.0499f,0.28f,0.5149f,1f);
		ColoresRopa[9] = new Color(0.517f,0.15668f,0.63f,1f);
		ColoresRopa[10] = new Color(0.92f,0f,0.58f,1f);
		
		ColoresPelos[0] = new Color(1f,1f,1f,1f);
		ColoresPelos[1] = new Color(0.2877f,0.91779f,0.3361f,1f);
		ColoresPelos[2] = new Color(0.3465f,0.5441f,0.9477f,1f);
		ColoresPelos[3] = new Color(0.8507f,0.203f,0.2031f,1f);
		ColoresPelos[4] = new Color(0.9328f,0.2158f,0.9228f,1f);
		ColoresPelos[5] = new Color(1f,0.776f,0f,1f);
		ColoresPelos[6] = new Color(0.9402f,0.4424f,0f,1f);
		ColoresPelos[7] = new Color(0.373f,0.3731f,0.3731f,1f);
		
		ColoresPupilas[0] = new Color(0.2f,0.2f,0.2f,1f);
		ColoresPupilas[1] = new Color(0.98f,0.82f,0.12f,1f);
		ColoresPupilas[2] = new Color(0f,1f,0f,1f);
		ColoresPupilas[3] = new Color(0.18f,0.59f,1f,1f);
		ColoresPupilas[4] = new Color(1f,0f,0f,1f);
		ColoresPupilas[5] = new Color(1f,1f,0f,1f);
		ColoresPupilas[6] = new Color(0.67f,0f,1f,1f);	
	}
	
	#endregion
	
	#region ------------------------------- Crear personaje random
	/// <summary>
	/// Palettes are loaded before the new Personaje is built from a fresh random string.
	/// </summary>
	public static Personaje CreateRandomPersonaje()
	{
		//Creamos los colores si primero
		CargarColoresPersonaje();
		Personaje NuevoPersonaje = new Personaje();
		string CadenaPersonaje = CreateCadenaRandomPersonaje();
		NuevoPersonaje.CrearPersonaje(CadenaPersonaje);
		return NuevoPersonaje;
	}
	/// <summary>
	/// Draws sex first, then picks each part index against that sex's maximum and appends every
	/// value zero-padded to two digits; for example sex 1 and hair 7 give "0107" so far. Sex 1
	/// takes the Hombre branch and 0 the Mujer branch, and the color picks use the same maxima in
	/// both.
	/// </summary>
	public static string CreateCadenaRandomPersonaje()
	{
		CargarColoresPersonaje();
		string CadenaPersonaje = string.Empty;
		//Creamos la cadena del personaje
		int Sexo = Random.Range(0,MaximoSexo);
		CadenaPersonaje = CadenaPersonaje + Sexo.ToString("00");
		//Comprobamos los maximos dependiendo del sexo
		if(Sexo == 1)		//Es hombre
		{
			//Personaje de Hombre
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoPelosHombre).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoCarasHombre).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoCejasHombre).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoOjosHombre).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoOrejasHombre).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoNaricesHombre).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoBocasHombre).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoRopaHombre).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoColorPiel).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoColorRopa).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoColorPelo).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoColorPupilas).ToString("00");
		}
		else//es una mujer
		{
			//Personaje de Mujer
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoPelosMujer).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoCarasMujer).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoCejasMujer).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoOjosMujer).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoOrejasMujer).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoNaricesMujer).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoBocasMujer).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoRopaMujer).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoColorPiel).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoColorRopa).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoColorPelo).ToString("00");
			CadenaPersonaje = CadenaPersonaje + Random.Range(0,MaximoColorPupilas).ToString("00");
		}
		return CadenaPersonaje;
		
	}
	/// <summary>
	/// Joins caller-supplied pieces in the IdInArray order, which differs from the parameter order:
	/// pelos is appended before ojos. Part strings go in unchanged, so each must already be two
	/// characters wide or every later field moves off its offset; only the four color indices are
	/// zero-padded here.
	/// </summary>
	public static string CreatePersonajeConPartes(string sexo,string ojos,string pelos,string caras,string cejas,string orejas,string narices,string bocas,string ropa,int ColorPiel,int ColorRopa,int ColorPelo,int ColorPupila)
	{
		
		CargarColoresPersonaje();
		
		Debug.Log("CreatePersonajeConPartes");
		
		Debug.Log("PELO EN PERSONAJEMANAGER: "+ColorPupila);
		
		string CadenaPersonaje = string.Empty;
		// Only the exact value "CuerpoHombre" becomes "01"; any other value, null included,
		// becomes "02".
		if(sexo == "CuerpoHombre")
		{
			sexo ="01";
		}
		else
			sexo ="02";
		
		//Creamos la cadena del personaje
		CadenaPersonaje = CadenaPersonaje + sexo;
		CadenaPersonaje = CadenaPersonaje + pelos;
		CadenaPersonaje = CadenaPersonaje + caras;
		CadenaPersonaje = CadenaPersonaje + cejas;
		CadenaPersonaje = CadenaPersonaje + ojos;
		CadenaPersonaje = CadenaPersonaje + orejas;
		CadenaPersonaje = CadenaPersonaje + narices;
		CadenaPersonaje = CadenaPersonaje + bocas;
		CadenaPersonaje = CadenaPersonaje + ropa;
		Debug.Log("ColorPiel: "+ColorPiel);
		Debug.Log("ColorRopa: "+ColorRopa);
		Debug.Log("ColorPelo: "+ColorPelo);
		CadenaPersonaje = CadenaPersonaje + ColorPiel.ToString("00");
		CadenaPersonaje = CadenaPersonaje + ColorRopa.ToString("00");
		CadenaPersonaje = CadenaPersonaje + ColorPelo.ToString("00");
		CadenaPersonaje = CadenaPersonaje + ColorPupila.ToString("00");
		
		return CadenaPersonaje;
		
	}
	#endregion
	
	#region -------------------------- Guardar Personaje
	
	/// <summary>
	/// Prefers the string stored in PlayerPrefs; a missing key or a stored empty string yields a
	/// random string instead, which is returned without being saved.
	/// </summary>
	public static string DamePersonajeGuardadoOAleatorio()
	{
		CargarColoresPersonaje();
		
		// y luego comprobamos que este guardado el personaje antes de generarlo
		string CadenaPersonaje = CargarPersonaje();
		
		// comprobamos que no este vacia el personaje porque si es asi crearemos uno aleatorio
		
		if(CadenaPersonaje == string.Empty)
		{
			CadenaPersonaje = CreateCadenaRandomPersonaje();
		}
		
		return CadenaPersonaje;
		
	}
	/// <summary>
	/// Palettes get loaded inside DamePersonajeGuardadoOAleatorio, after the Personaje is
	/// constructed but before CrearPersonaje runs.
	/// </summary>
	public static Personaje CreateGuardadoORandomPersonaje()
	{
		Personaje NuevoPersonaje = new Personaje();
				
		
		string CadenaPersonaje = DamePersonajeGuardadoOAleatorio();
		
		NuevoPersonaje.CrearPersonaje(CadenaPersonaje);
		
		return NuevoPersonaje;
	}
	
	/// <summary>
	/// Writes the cache and the PlayerPrefs key together so a later CargarPersonaje returns this
	/// same string.
	/// </summary>
	public static void GuardarPersonaje(string Cadena)
	{
		CadenaPersonajeGuardado = Cadena;
		
		PlayerPrefs.SetString("IQShowCadenaPersonaje",Cadena);
	}
	
	/// <summary>
	/// Refreshes the cache from PlayerPrefs on every call; a missing key clears it to empty, which
	/// DamePersonajeGuardadoOAleatorio treats as nothing saved.
	/// </summary>
	public static string CargarPersonaje()
	{
		if(PlayerPrefs.HasKey("IQShowCadenaPersonaje"))
		{
			CadenaPersonajeGuardado = PlayerPrefs.GetString("IQShowCadenaPersonaje");
		}
		else
		{
			CadenaPersonajeGuardado = string.Empty;
		}
		
		return CadenaPersonajeGuardado;
	}
	
	#endregion
}
