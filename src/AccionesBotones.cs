/*
 * Drives the character-creation screen: each clickable button carries this component, and
 * OnMouseDown dispatches on the clicked object's name to cycle a body part's texture, swap sex,
 * cycle a color, save, or leave. Textures are loaded from Resources into the renderers of children
 * of the "Personaje" object, with paths built from the current sex and a two-digit index. Sex, the
 * selected part (ParteGuardada), the input lock and the color indices are static, so every button
 * instance reads and writes the same values, while ParteCuerpo is per instance. Saving reads the
 * current texture names back through GetTextura and hands them with the color indices to
 * PersonajesManager.
 */
using System;
using UnityEngine;

public class AccionesBotones : MonoBehaviour {

	//Color Predeterminado Cuerpo
	Color MyColorPiel =  new Color(1.0f,1.0f,1.0f,1.0f);
	//Color Predeterminado Pelo
	Color MyColorPelo =  new Color(1.0f,1.0f,1.0f,1.0f);
	//Color Predeterminado Ropa
	Color MyColorRopa =  new Color(1.0f,1.0f,1.0f,1.0f);
	//Color Predeterminado Pupila
	Color MyColorPupila=  new Color(1.0f,1.0f,1.0f,1.0f);
	//BotonDesactivado
    Color BotonDesactivado= new Color(0f,0f,0f,0f);
	//BotonActivado
    Color BotonActivado= new Color(1f,0f,0f,1F);
	
	//Botones que estan siendo elegido
	private int ParteCuerpo = 0;
	
	//Empieza mujer	
	static string Sexo = "Mujer";
	
	//Para que se puedan cambiar las opciones del personaje
	static bool CanChangeElements = true;
	//Parte del menu que has empezado
	static string ParteGuardada = "Sexo";
	
	/// <summary>
	/// Indices into the PersonajesManager color arrays; CambiarColor advances them with
	/// wrap-around, and GuradarColores and CargarColores persist them through PlayerPrefs.
	/// </summary>
	static int NumColorPiel = 0;
	static int NumColorPelo = 0;
	static int NumColorRopa = 0;
	static int NumColorPupila = 0;
	static GameObject BotonesCostumice;
	/// <summary>
	/// Number of highlight slots IluminarBoton scans, named BotonPulsado/1 through BotonPulsado/8.
	/// </summary>
	static int NumBotones = 8;
	
	/// <summary>
	/// Loads the manager's color data first, then restores the saved indices and caches the button
	/// panel object.
	/// </summary>
	void Start ()
	{
		PersonajesManager.CargarColoresPersonaje();
		CargarColores();
		BotonesCostumice = GameObject.Find("PrefabPersonajes/InterFace/BaseBotones2");
	}
	/// <summary>
	/// Derives the sex from the name of the body texture on Personaje/Sexo: only "CuerpoHombre"
	/// gives Hombre, and anything else, including the empty string GetTextura returns when the
	/// child is missing, gives Mujer. It then reskins the button panel with the matching sheet and
	/// shows or hides the hands to match.
	/// </summary>
	public static void OpcionesHombreMujer()
	{
		string SexPersonaje  = GetTextura("Sexo");
		Debug.Log("-----------string cargado------");
		if(SexPersonaje == "CuerpoHombre")
		{
			Sexo = "Hombre";
		}else{
			Sexo = "Mujer";
		}
		Debug.Log("-----------sexo cargado------"+Sexo);
		BotonesCostumice = GameObject.Find("PrefabPersonajes/InterFace/BaseBotones2");
		Debug.Log("-----------Objeto--------"+BotonesCostumice);
		// With Sexo "Hombre" this loads Texturas/Personaje/ScenaCrear/BotonesHombre.
		BotonesCostumice.renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Personaje/ScenaCrear/Botones"+Sexo);
		Debug.Log("-----------Renderer cargado------");
		PintarManos();
		Debug.Log("-----------PintarManos cargado------");
	}
	/// <summary>
	/// Applies the sex-specific button sheet to this component's own object rather than to the
	/// cached panel.
	/// </summary>
	void IntercambiarBotonesCostumica()
	{
		gameObject.renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Personaje/ScenaCrear/Botones"+Sexo);
	}
	/// <summary>
	/// Releases the input lock set by the sex-change branch; until it runs, every click reaching
	/// OnMouseDown is ignored.
	/// </summary>
	void ActiveButtons()
	{
		CanChangeElements = true;
	}
	/// <summary>
	/// Part buttons follow a two-step rule: the first click only selects the part (highlight plus a
	/// ParteGuardada tag), and a click while that tag is already set advances ParteCuerpo and loads
	/// the next texture. Example: with ParteCuerpo at 0, clicking CambioPelo twice loads hair 01 on
	/// the second click.
	/// </summary>
	void OnMouseDown()
	{	
		if(CanChangeElements)
		{		
			if(gameObject.name=="CambioSexo")
			{
				//Cambiamos el Sexo al personaje
				if(Sexo == "Mujer")
				{	
					// Sexo is switched first because CambioElemtos builds its folder path from the
					// field; ParteCuerpo is not advanced, so each part is reloaded at its current
					// index from the new sex's folders.
					Sexo = "Hombre";
					CambioElemtos(Sexo,"Bocas","Boca",PersonajesManager.MaximoBocasMujer);
					CambioElemtos(Sexo,"Ojos","Ojos",PersonajesManager.MaximoOjosMujer);
					CambioElemtos(Sexo,"Pelos","Pelo",PersonajesManager.MaximoPelosMujer);
					CambioElemtos(Sexo,"Caras","Cara",PersonajesManager.MaximoCarasMujer);
					CambioElemtos(Sexo,"Cejas","Cejas",PersonajesManager.MaximoCejasMujer);
					CambioElemtos(Sexo,"NaricesComunes","Nariz",PersonajesManager.MaximoNaricesMujer);
					CambioElemtos(Sexo,"Orejas","Orejas",PersonajesManager.MaximoOrejasMujer);
					CambioElemtos(Sexo,"Ropa","Ropa",PersonajesManager.MaximoRopaMujer);	
					CambioElemtos(Sexo,"PupilasOjos","Pupila",PersonajesManager.MaximoOjosMujer);
				}
				else if(Sexo == "Hombre")
				{	
					Sexo = "Mujer";
					CambioElemtos(Sexo,"Bocas","Boca",PersonajesManager.MaximoBocasHombre);
					CambioElemtos(Sexo,"Ojos","Ojos",PersonajesManager.MaximoOjosHombre);
					CambioElemtos(Sexo,"Pelos","Pelo",PersonajesManager.MaximoPelosHombre);
					CambioElemtos(Sexo,"Caras","Cara",PersonajesManager.MaximoCarasHombre);
					CambioElemtos(Sexo,"Cejas","Cejas",PersonajesManager.MaximoCejasHombre);
					CambioElemtos(Sexo,"NaricesComunes","Nariz",PersonajesManager.MaximoNaricesHombre);
					CambioElemtos(Sexo,"Orejas","Orejas",PersonajesManager.MaximoOrejasHombre);
					CambioElemtos(Sexo,"Ropa","Ropa",PersonajesManager.MaximoRopaHombre);	
					CambioElemtos(Sexo,"PupilasOjos","Pupila",PersonajesManager.MaximoOjosHombre);
				}
				// Input is locked right after the panel animation starts and stays locked until
				// ActiveButtons runs, so further clicks cannot start another swap meanwhile.
				GameObject.Find("InterFace/BaseBotones2").animation.Play("CambiarHombre-Mujer");
				CanChangeElements = false;
				CambiaCuerpo();
				PintarManos();
				// 0 matches no slot, because IluminarBoton checks 1 to 8, so every highlight is
				// cleared; the tag Sexo makes the color button tint the skin.
				IluminarBoton(0);
				ParteGuardada = "Sexo";
			
			}else if(gameObject.name=="CambioBoca"){
			
				// The mouth is tagged SinColor, which no color branch handles, so the color button
				// only logs its debug message for it.
				if(ParteGuardada=="SinColor")
				{		
					ParteCuerpo++;	
					if(Sexo == "Mujer")
					{	
						CambioElemtos(Sexo,"Bocas","Boca",PersonajesManager.MaximoBocasMujer);
					}
					else if(Sexo == "Hombre")
					{		
						CambioElemtos(Sexo,"Bocas","Boca",PersonajesManager.MaximoBocasHombre);
					}
				}
				IluminarBoton(1);
				ParteGuardada = "SinColor";
				
			}else if(gameObject.name=="CambioOjos"){
			
				// Eyes and pupils share one index and one limit, so both textures are loaded with
				// the same number; the tag Pupila routes the color button to the pupil color.
				if(ParteGuardada== "Pupila")
				{	
					ParteCuerpo++;	
					if(Sexo == "Mujer")
					{	
						CambioElemtos(Sexo,"Ojos","Ojos",PersonajesManager.MaximoOjosMujer);
						CambioElemtos(Sexo,"PupilasOjos","Pupila",PersonajesManager.MaximoOjosMujer);
					}
					else if(Sexo == "Hombre")
					{			
						CambioElemtos(Sexo,"Ojos","Ojos",PersonajesManager.MaximoOjosHombre);
						CambioElemtos(Sexo,"PupilasOjos","Pupila",PersonajesManager.MaximoOjosHombre);
					}
				}
				IluminarBoton(5);
				ParteGuardada = "Pupila";
				
			}else if(gameObject.name=="CambioPelo"){
			
				if(ParteGuardada== "Pelo")
				{		
					ParteCuerpo++;	
					if(Sexo == "Mujer")
					{	
						CambioElemtos(Sexo,"Pelos","Pelo",PersonajesManager.MaximoPelosMujer);
					}
					else if(Sexo == "Hombre")
					{		
						CambioElemtos(Sexo,"Pelos","Pelo",PersonajesManager.MaximoPelosHombre);
					}
				}
				IluminarBoton(7);
				ParteGuardada = "Pelo";
				
			}else if(gameObject.name=="CambioCaras"){
			
				if(ParteGuardada== "Cara")
				{		
					ParteCuerpo++;	
					if(Sexo == "Mujer")
					{	
						CambioElemtos(Sexo,"Caras","Cara",PersonajesManager.MaximoCarasMujer);
					}
					else if(Sexo == "Hombre")
					{		
						CambioElemtos(Sexo,"Caras","Cara",PersonajesManager.MaximoCarasHombre);
					}
				}
				IluminarBoton(2);
				ParteGuardada = "Cara";
				
			}else if(gameObject.name=="CambioCejas"){
			
				// Eyebrows use the tag N/A, which the color button deliberately leaves without any
				// effect.
				if(ParteGuardada== "N/A")
				{		
					ParteCuerpo++;	
					if(Sexo == "Mujer")
					{	
						CambioElemtos(Sexo,"Cejas","Cejas",PersonajesManager.MaximoCejasMujer);
					}
					else if(Sexo == "Hombre")
					{		
						CambioElemtos(Sexo,"Cejas","Cejas",PersonajesManager.MaximoCejasHombre);
					}
				}
				IluminarBoton(3);
				ParteGuardada = "N/A";
				
			}else if(gameObject.name=="CambioNariz"){
			
				if(ParteGuardada== "Nariz")
				{		
					ParteCuerpo++;	
					if(Sexo == "Mujer")
					{	
						CambioElemtos(Sexo,"NaricesComunes","Nariz",PersonajesManager.MaximoNaricesMujer);
					}
					else if(Sexo == "Hombre")
					{		
						CambioElemtos(Sexo,"NaricesComunes","Nariz",PersonajesManager.MaximoNaricesHombre);
					}
				}
				IluminarBoton(4);
				ParteGuardada = "Nariz";
				
			}else if(gameObject.name=="CambioOrejas"){
			
				if(ParteGuardada== "Orejas")
				{		
					ParteCuerpo++;	
					if(Sexo == "Mujer")
					{	
						CambioElemtos(Sexo,"Orejas","Orejas",PersonajesManager.MaximoOrejasMujer);
					}
					else if(Sexo == "Hombre")
					{		
						CambioElemtos(Sexo,"Orejas","Orejas",PersonajesManager.MaximoOrejasHombre);
					}
				}
				IluminarBoton(6);
				ParteGuardada = "Orejas";
				
			}else if(gameObject.name=="CambioRopa"){
			
				if(ParteGuardada== "Ropa")
				{		
					ParteCuerpo++;	
					if(Sexo == "Mujer")
					{	
						CambioElemtos(Sexo,"Ropa","Ropa",PersonajesManager.MaximoRopaMujer);
					}
					else if(Sexo == "Hombre")
					{		
						CambioElemtos(Sexo,"Ropa","Ropa",PersonajesManager.MaximoRopaHombre);
					}
				}
				IluminarBoton(8);
				ParteGuardada = "Ropa";
			//Cambiar Color
			}else if(gameObject.name=="CambioColor")
			{
				// These four tags all map to skin: one CambiarColor step, then the same color is
				// written to ears, nose, face, hands and body.
				if(ParteGuardada=="Sexo" || ParteGuardada=="Cara" ||ParteGuardada=="Nariz" ||ParteGuardada=="Orejas")
				{
					CambiarColor(1);
					GameObject Cuerpo = GameObject.Find("Personaje");
					Cuerpo.transform.Find("Orejas").renderer.material.color= MyColorPiel;
					Cuerpo.transform.Find("Nariz").renderer.material.color= MyColorPiel;
					Cuerpo.transform.Find("Cara").renderer.material.color= MyColorPiel;
					Cuerpo.transform.Find("Manos").renderer.material.color= MyColorPiel;
					Cuerpo.transform.Find("Sexo").renderer.material.color= MyColorPiel;
				}
				else{
					if(ParteGuardada=="N/A")
					{}
					else if(ParteGuardada=="Pelo")
					{
						CambiarColor(3);
						// The object path is built from the tag itself, so the tags Pelo, Ropa and
						// Pupila must equal child names under Personaje.
						GameObject.Find("Personaje/"+ParteGuardada).renderer.material.color = MyColorPelo;
					}
					else if(ParteGuardada=="Ropa")
					{
						CambiarColor(2);
						GameObject.Find("Personaje/"+ParteGuardada).renderer.material.color = MyColorRopa;
					}
					else if(ParteGuardada=="Pupila")
					{
						CambiarColor(4);
						GameObject.Find("Personaje/"+ParteGuardada).renderer.material.color = MyColorPupila;
					}
					else
					{
						Debug.Log("PARTE GUARDADA NADA");
					}
				}		
			//Guardamos la textura que se ha elegido
			}else if(gameObject.name=="Guradar")
			{
				ParteGuardada= "Sexo";
				// Each GetTextura call yields a texture name, or an empty string for a missing
				// child, and the part order must match the parameters of CreatePersonajeConPartes.
				string PersonajeGuardado = PersonajesManager.CreatePersonajeConPartes(GetTextura("Sexo"),GetTextura("Ojos"),GetTextura("Pelo"),GetTextura("Cara"),GetTextura("Cejas"),GetTextura("Orejas"),GetTextura("Nariz"),GetTextura("Boca"),GetTextura("Ropa"),NumColorPiel
				,NumColorRopa,NumColorPelo,NumColorPupila);
				GuradarColores();
				Debug.Log(string.Empty+PersonajeGuardado);
				PersonajesManager.GuardarPersonaje(PersonajeGuardado);
				GameManager.EstaJugando = false;
				// The player's current character object is destroyed before
				// CargarPersonajeMemoriaOaleatorio and LoadPlayerPrefs reload the player.
				Destroy(GameManager.Jugadores[0].Person.Objeto);
				GameManager.Jugadores[0].CargarPersonajeMemoriaOaleatorio();
				GameManager.Jugadores[0].LoadPlayerPrefs();
				// The creation prefab may already be gone, hence the null check before destroying
				// it.
				if(GameObject.Find ("PrefabPersonajes")!=null)
					Destroy(GameObject.Find ("PrefabPersonajes").gameObject);
				GameManager.Limpiar();
				GameManager.VolverCamaraMenu();
			//Volver al menu
			}else if(gameObject.name=="Atras")
			{
				if(GameObject.Find ("PrefabPersonajes")!=null)
					Destroy(GameObject.Find ("PrefabPersonajes").gameObject);
				GameManager.Limpiar();
				GameManager.VolverCamaraMenu();
			}
		}
	}
	//Para devolver el nombre de la textura
	public static string GetTextura(string ParteCuerpo)
	{
		// Returns the asset name of the part's current texture, e.g. "03" after CambioElemtos
		// loaded .../03, or the empty string when Personaje has no child of that name.
		if(GameObject.Find("Personaje/"+ParteCuerpo)!=null)
			return GameObject.Find("Personaje/"+ParteCuerpo).renderer.material.mainTexture.name;
		else
			return string.Empty;
	}
	//Para que pinte las manos
	public static void PintarManos()
	{
		// Hands are shown for Mujer and hidden for Hombre; any other value leaves them unchanged.
		if(Sexo == "Mujer")
		{		
			GameObject.Find("Personaje/Manos").renderer.enabled = true;
		}else if(Sexo == "Hombre"){		
			GameObject.Find("Personaje/Manos").renderer.enabled = false;
		}
	}
	//Para que cambie el cuerpo
	void CambiaCuerpo ()
	{
		// For Hombre this loads Texturas/Personaje/RopaHombre/CuerpoHombre, whose name is what
		// OpcionesHombreMujer later tests for.
		GameObject.Find("Personaje/Sexo").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Personaje/Ropa"+Sexo+"/Cuerpo"+Sexo);
	}
	//Para Cambiar Elemento del cuerpo
	void CambioElemtos (string Sex,string CarpetaTextura,string GameObjectHijo,int MaximoPartes)
	{
		// Cycles within [0, MaximoPartes): when ParteCuerpo reaches the limit it is reset to 0 and
		// the load is retried. Example: limit 4 and ParteCuerpo 4 give 0, which loads .../00.
		if(ParteCuerpo<MaximoPartes){
			if(CarpetaTextura!="NaricesComunes"){
				// The path is folder plus Sexo plus the index padded to two digits, e.g.
				// Texturas/Personaje/PelosMujer/07.
				GameObject.Find("Personaje/"+GameObjectHijo).renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Personaje/"+CarpetaTextura+Sexo+"/"+(ParteCuerpo).ToString("00"));
			}else{
				// Noses come from one shared folder with no sex suffix.
				GameObject.Find("Personaje/"+GameObjectHijo).renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Personaje/"+CarpetaTextura+"/"+(ParteCuerpo).ToString("00"));
			}
		}else{
			ParteCuerpo = 0;
			CambioElemtos (Sex,CarpetaTextura,GameObjectHijo,MaximoPartes);
		}
	}
	void IluminarBoton (int Boton)
	{		
		// Only the slot whose number equals Boton gets the opaque red color; the others get the
		// fully transparent one, and missing slots are skipped.
		for(int i =0;i<NumBotones;i++)
		{
			if(GameObject.Find("BotonPulsado/"+(i+1))!=null)
			{
				if(i+1!=Boton)
					GameObject.Find("BotonPulsado/"+(i+1)).renderer.material.color = BotonDesactivado;
				else
					GameObject.Find("BotonPulsado/"+(i+1)).renderer.material.color = BotonActivado;
			}
		}
	}
	void CambiarColor(int Type)
	{
		// Each type advances its index by one and wraps at the manager's maximum: the index is set
		// to -1 and the call repeats, which raises it to 0. Example: maximum 6 and index 5 give 6,
		// which wraps to -1; the recursion makes it 0 and assigns color [0], and the outer call
		// then assigns index 0 again.
		if(Type==1)
		{
			NumColorPiel++;
			if(NumColorPiel>=PersonajesManager.MaximoColorPiel)
			{
				NumColorPiel = -1;
				CambiarColor(Type);
			}
			MyColorPiel = PersonajesManager.ColoresPiel[NumColorPiel];
		}else if(Type==2)
		{
			NumColorRopa++;
			if(NumColorRopa>=PersonajesManager.MaximoColorRopa)
			{
				NumColorRopa = -1;
				CambiarColor(Type);
			}
			MyColorRopa = PersonajesManager.ColoresRopa[NumColorRopa];
			
		}else if(Type==3)
		{
			NumColorPelo++;
			if(NumColorPelo>=PersonajesManager.MaximoColorPelo)
			{
				NumColorPelo = -1;
				CambiarColor(Type);
			}
			MyColorPelo = PersonajesManager.ColoresPelos[NumColorPelo];
		}else if(Type==4)
		{
			NumColorPupila++;
			if(NumColorPupila>=PersonajesManager.MaximoColorPupilas)
			{
				NumColorPupila = -1;
				CambiarColor(Type);
			}
			MyColorPupila = PersonajesManager.ColoresPupilas[NumColorPupila];
		}
	}
	void GuradarColores()
	{
		// Writes three indices under the same keys CargarColores reads.
		PlayerPrefs.SetInt("IQShowColorPiel",NumColorPiel);
		PlayerPrefs.SetInt("IQShowColorRopa",NumColorRopa);
		PlayerPrefs.SetInt("IQShowColorPelo",NumColorPelo);
	}
	void CargarColores()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts at the first entry
		// of each color list.
		NumColorPiel = PlayerPrefs.GetInt("IQShowColorPiel");
		NumColorRopa = PlayerPrefs.GetInt("IQShowColorRopa");
		NumColorPelo = PlayerPrefs.GetInt("IQShowColorPelo");
	}
}
