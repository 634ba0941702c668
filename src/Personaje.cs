/*
 * Builds a character GameObject from a compact code string. CrearPersonaje parses the string into
 * one integer per trait, and the other methods read those fields to choose textures and colours.
 * They instantiate the shared Personaje prefab and find its children by name: Sexo, Pelo, Cara,
 * Cejas, Ojos, Pupila, Orejas, Nariz, Boca, Ropa and Manos. CrearPersonaje must therefore run
 * before InstanciarPersonaje, GenerarCaraGameObject or InstanciarCara; otherwise every trait is
 * still 0, which selects the female textures and the first entry of each colour table. Each of
 * those three methods stores its new instance in Objeto, replacing the previous reference.
 */
using UnityEngine;

public class Personaje : MonoBehaviour {
	/// <summary>
	/// Holds the last string given to CrearPersonaje; the placeholder only remains until the first
	/// parse.
	/// </summary>
	public string CadenaTexto="Vacia";
	/// <summary>
	/// Each trait is a number from 0 to 99, taken from two digits of the code string. Sexo 1
	/// selects the male texture folders, and any other value selects the female ones.
	/// </summary>
	public int Sexo, Pelo, Cara, Cejas, Ojos, Orejas, Nariz, Boca, Ropa, ColorPiel, ColorRopa, ColorPelo, ColorPupila;
	/// <summary>
	/// Holds the most recent instance made by one of the methods below, or null before any of them
	/// has run.
	/// </summary>
	public GameObject Objeto;
	/// <summary>
	/// Fills the trait fields but creates nothing: the returned Objeto is whatever the last
	/// instancing call left, or null if there was none.
	/// </summary>
	public GameObject CrearPersonaje(string CadenaDeTexto){

		PersonajesManager.CargarColoresPersonaje();
	
	
		CadenaTexto=CadenaDeTexto;

		// Each trait reads two adjacent characters at an offset taken from PersonajesManager and
		// parses them as a decimal number. For example, if the Pelo offset is 4 and the string has
		// '0','7' at positions 4 and 5, Pelo becomes 7. A string too short for an offset throws
		// IndexOutOfRangeException, and non-digit characters make int.Parse throw FormatException,
		// leaving the fields parsed before that point already changed.
		Sexo=int.Parse(CadenaTexto[PersonajesManager.IdInArraySexo]+""+CadenaTexto[PersonajesManager.IdInArraySexo+1]);
		Pelo=int.Parse(CadenaTexto[PersonajesManager.IdInArrayPelo]+""+CadenaTexto[PersonajesManager.IdInArrayPelo+1]);
		Cara=int.Parse(CadenaTexto[PersonajesManager.IdInArrayCara]+""+CadenaTexto[PersonajesManager.IdInArrayCara+1]);
		Cejas=int.Parse(CadenaTexto[PersonajesManager.IdInArrayCejas]+""+CadenaTexto[PersonajesManager.IdInArrayCejas+1]);
		Ojos=int.Parse(CadenaTexto[PersonajesManager.IdInArrayOjos]+""+CadenaTexto[PersonajesManager.IdInArrayOjos+1]);
		Orejas=int.Parse(CadenaTexto[PersonajesManager.IdInArrayOrejas]+""+CadenaTexto[PersonajesManager.IdInArrayOrejas+1]);
		Nariz=int.Parse(CadenaTexto[PersonajesManager.IdInArrayNariz]+""+CadenaTexto[PersonajesManager.IdInArrayNariz+1]);
		Boca=int.Parse(CadenaTexto[PersonajesManager.IdInArrayBoca]+""+CadenaTexto[PersonajesManager.IdInArrayBoca+1]);
		Ropa=int.Parse(CadenaTexto[PersonajesManager.IdInArrayRopa]+""+CadenaTexto[PersonajesManager.IdInArrayRopa+1]);
		ColorPiel=int.Parse(CadenaTexto[PersonajesManager.IdInArrayColorPiel]+""+CadenaTexto[PersonajesManager.IdInArrayColorPiel+1]);
		ColorRopa=int.Parse(CadenaTexto[PersonajesManager.IdInArrayColorRopa]+""+CadenaTexto[PersonajesManager.IdInArrayColorRopa+1]);
		ColorPelo=int.Parse(CadenaTexto[PersonajesManager.IdInArrayColorPelo]+""+CadenaTexto[PersonajesManager.IdInArrayColorPelo+1]);
		ColorPupila=int.Parse(CadenaTexto[PersonajesManager.IdInArrayColorPupila]+""+CadenaTexto[PersonajesManager.IdInArrayColorPupila+1]);

		return Objeto;
	}

	
	

	/// <summary>
	/// Builds the full-body character at Posicion, textured according to Sexo and tinted by the
	/// four colour indices.
	/// </summary>
	public void InstanciarPersonaje(Vector3 Posicion){

		GameObject ObjetoCargado=(GameObject) Resources.Load ("Prefabs/PrefabsComunes/Personaje");
		// The rotation of 90 degrees on X and 180 on Y is shared with InstanciarCara and the
		// rating prefab in RateApp.
		Objeto=(GameObject) Instantiate (ObjetoCargado, Posicion, Quaternion.Euler(90,180,0));
		// Renaming drops the "(Clone)" suffix that Instantiate adds, so other code can find the
		// instance under this name.
		Objeto.name="Personaje";
				
		if(Sexo==1){
			Objeto.transform.Find("Sexo").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/Personaje/RopaHombre/CuerpoHombre");
			// The "00" format pads the number to two digits, so Pelo 7 loads PelosHombre/07 and
			// Pelo 12 loads PelosHombre/12.
			Objeto.transform.Find("Pelo").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/Personaje/PelosHombre/"+Pelo.ToString("00"));
			Objeto.transform.Find("Cara").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/Personaje/CarasHombre/"+Cara.ToString("00"));
			Objeto.transform.Find("Cejas").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/Personaje/CejasHombre/"+Cejas.ToString("00"));
			Objeto.transform.Find("Ojos").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/Personaje/OjosHombre/"+Ojos.ToString("00"));
			// The pupil texture is chosen by the Ojos number, so eyes and pupils always use the
			// same index.
			Objeto.transform.Find("Pupila").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/Personaje/PupilasOjosHombre/"+Ojos.ToString("00"));
			Objeto.transform.Find("Orejas").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/Personaje/OrejasHombre/"+Orejas.ToString("00"));
			// Noses come from one shared folder for both branches.
			Objeto.transform.Find("Nariz").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/Personaje/NaricesComunes/"+Nariz.ToString("00"));
			Objeto.transform.Find("Boca").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/Personaje/BocasHombre/"+Boca.ToString("00"));
			Objeto.transform.Find("Ropa").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/Personaje/RopaHombre/"+Ropa.ToString("00"));
		}else{
			Objeto.transform.Find("Sexo").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/Personaje/RopaMujer/CuerpoMujer");
			Objeto.transform.Find("Pelo").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/PelosMujer/"+Pelo.ToString("00"));
			Objeto.transform.Find("Cara").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/CarasMujer/"+Cara.ToString("00"));
			Objeto.transform.Find("Cejas").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/CejasMujer/"+Cejas.ToString("00"));
			Objeto.transform.Find("Ojos").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/OjosMujer/"+Ojos.ToString("00"));
			Objeto.transform.Find("Pupila").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/PupilasOjosMujer/"+Ojos.ToString("00"));
			Objeto.transform.Find("Orejas").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/OrejasMujer/"+Orejas.ToString("00"));
			Objeto.transform.Find("Nariz").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/NaricesComunes/"+Nariz.ToString("00"));
			Objeto.transform.Find("Boca").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/BocasMujer/"+Boca.ToString("00"));
			Objeto.transform.Find("Ropa").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/RopaMujer/"+Ropa.ToString("00"));
		}






		// Skin colour tints five children, including Manos, which gets no texture here and keeps
		// the prefab's own. Each index must be within its PersonajesManager colour array, or the
		// lookup throws.
		Objeto.transform.Find("Cara").renderer.material.color=PersonajesManager.ColoresPiel[ColorPiel];
		Objeto.transform.Find("Orejas").renderer.material.color=PersonajesManager.ColoresPiel[ColorPiel];
		Objeto.transform.Find("Nariz").renderer.material.color=PersonajesManager.ColoresPiel[ColorPiel];
		Objeto.transform.Find("Sexo").renderer.material.color=PersonajesManager.ColoresPiel[ColorPiel];
		Objeto.transform.Find("Manos").renderer.material.color=PersonajesManager.ColoresPiel[ColorPiel];

		Objeto.transform.Find("Pelo").renderer.material.color=PersonajesManager.ColoresPelos[ColorPelo];
		Objeto.transform.Find("Ropa").renderer.material.color=PersonajesManager.ColoresRopa[ColorRopa];

		Objeto.transform.Find("Pupila").renderer.material.color=PersonajesManager.ColoresPupilas[ColorPupila];

	}

	/// <summary>
	/// Works on a copy of the loaded prefab, so the asset keeps its textures, colours and child
	/// names for every later load of it.
	/// </summary>
	public GameObject GenerarCaraGameObject(){

		

		// Returns the face as a new object without placing it; Instantiate without a position
		// keeps the prefab's own position and rotation.
		GameObject ObjetoCargado=(GameObject) Resources.Load ("Prefabs/PrefabsComunes/Personaje");
		

		Objeto=(GameObject) Instantiate (ObjetoCargado);

		// The colours go first: the male branch below renames the children they are found by.
		Objeto.transform.Find("Cara").renderer.material.color=PersonajesManager.ColoresPiel[ColorPiel];
		Objeto.transform.Find("Orejas").renderer.material.color=PersonajesManager.ColoresPiel[ColorPiel];
		Objeto.transform.Find("Nariz").renderer.material.color=PersonajesManager.ColoresPiel[ColorPiel];
		Objeto.transform.Find("Sexo").renderer.material.color=PersonajesManager.ColoresPiel[ColorPiel];
		Objeto.transform.Find("Manos").renderer.material.color=PersonajesManager.ColoresPiel[ColorPiel];

		Objeto.transform.Find("Pelo").renderer.material.color=PersonajesManager.ColoresPelos[ColorPelo];
		Objeto.transform.Find("Ropa").renderer.material.color=PersonajesManager.ColoresRopa[ColorRopa];

		Objeto.transform.Find("Pupila").renderer.material.color=PersonajesManager.ColoresPupilas[ColorPupila];

		if(Sexo==1){
	
			// In the male branch each part gets its texture first and is renamed afterwards,
			// because the texture line finds the child by its original name. For example, Pelo 7
			// leaves a child named Pelo07.
			Objeto.transform.Find("Pelo").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/PelosHombre/"+Pelo.ToString("00"));
			// Renaming a child changes what later Find calls on this copy see.
			Objeto.transform.Find("Pelo").name="Pelo"+Pelo.ToString("00");

			Objeto.transform.Find("Cara").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/CarasHombre/"+Cara.ToString("00"));
			Objeto.transform.Find("Cara").name="Cara"+Cara.ToString("00");

			Objeto.transform.Find("Cejas").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/CejasHombre/"+Cejas.ToString("00"));
			Objeto.transform.Find("Cejas").name="Cejas"+Cejas.ToString("00");

			Objeto.transform.Find("Ojos").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/OjosHombre/"+Ojos.ToString("00"));
			Objeto.transform.Find("Ojos").name="Ojos"+Ojos.ToString("00");

			// The pupil child is named after the Ojos number, matching the texture it was given.
			Objeto.transform.Find("Pupila").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/PupilasOjosHombre/"+Ojos.ToString("00"));
			Objeto.transform.Find("Pupila").name="Pupila"+Ojos.ToString("00");

			Objeto.transform.Find("Orejas").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/OrejasHombre/"+Orejas.ToString("00"));
			Objeto.transform.Find("Orejas").name="Orejas"+Orejas.ToString("00");

			Objeto.transform.Find("Nariz").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/NaricesComunes/"+Nariz.ToString("00"));
			Objeto.transform.Find("Nariz").name="Nariz"+Nariz.ToString("00");

			Objeto.transform.Find("Boca").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/BocasHombre/"+Boca.ToString("00"));
			Objeto.transform.Find("Boca").name="Boca"+Boca.ToString("00");
		}else{
		
			// The female branch sets the same textures from the Mujer folders but keeps the
			// prefab's child names. In both branches Sexo and Ropa keep the prefab's textures.
			Objeto.transform.Find("Pelo").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/PelosMujer/"+Pelo.ToString("00"));
			
			Objeto.transform.Find("Cara").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/CarasMujer/"+Cara.ToString("00"));
			
			Objeto.transform.Find("Cejas").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/CejasMujer/"+Cejas.ToString("00"));
			
			Objeto.transform.Find("Ojos").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/OjosMujer/"+Ojos.ToString("00"));

			Objeto.transform.Find("Pupila").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/PupilasOjosMujer/"+Ojos.ToString("00"));

			Objeto.transform.Find("Orejas").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/OrejasMujer/"+Orejas.ToString("00"));

			Objeto.transform.Find("Nariz").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/NaricesComunes/"+Nariz.ToString("00"));

			Objeto.transform.Find("Boca").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/BocasMujer/"+Boca.ToString("00"));
		}






		


		// The same instance is also kept in Objeto.
		return Objeto;
	}

	/// <summary>
	/// Places a head-only version of the character at Posicion: the body, clothes and hands get the
	/// trns texture instead of their usual one, and the other parts are textured as in
	/// InstanciarPersonaje.
	/// </summary>
	public void InstanciarCara(Vector3 Posicion){

		GameObject ObjetoCargado=(GameObject) Resources.Load ("Prefabs/PrefabsComunes/Personaje");
		
		// The instance is not renamed here, so it keeps the name Instantiate gives it.
		Objeto=(GameObject) Instantiate (ObjetoCargado, Posicion, Quaternion.Euler(90,180,0));

		if(Sexo==1){
			Objeto.transform.Find("Sexo").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/trns");
			Objeto.transform.Find("Pelo").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/Personaje/PelosHombre/"+Pelo.ToString("00"));
			
			Objeto.transform.Find("Cara").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/Personaje/CarasHombre/"+Cara.ToString("00"));

			Objeto.transform.Find("Cejas").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/Personaje/CejasHombre/"+Cejas.ToString("00"));

			Objeto.transform.Find("Ojos").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/Personaje/OjosHombre/"+Ojos.ToString("00"));

			Objeto.transform.Find("Pupila").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/Personaje/PupilasOjosHombre/"+Ojos.ToString("00"));

			Objeto.transform.Find("Orejas").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/Personaje/OrejasHombre/"+Orejas.ToString("00"));

			Objeto.transform.Find("Nariz").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/Personaje/NaricesComunes/"+Nariz.ToString("00"));

			Objeto.transform.Find("Boca").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/Personaje/BocasHombre/"+Boca.ToString("00"));
			// Ropa and Manos get the same trns texture as Sexo in this method.
			Objeto.transform.Find("Ropa").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/trns");
			Objeto.transform.Find("Manos").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/trns");
		}else{
			Objeto.transform.Find("Sexo").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/trns");
			Objeto.transform.Find("Pelo").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/PelosMujer/"+Pelo.ToString("00"));
			
			Objeto.transform.Find("Cara").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/CarasMujer/"+Cara.ToString("00"));
			
			Objeto.transform.Find("Cejas").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/CejasMujer/"+Cejas.ToString("00"));
			
			Objeto.transform.Find("Ojos").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/OjosMujer/"+Ojos.ToString("00"));
			
			Objeto.transform.Find("Pupila").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/PupilasOjosMujer/"+Ojos.ToString("00"));
			
			Objeto.transform.Find("Orejas").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/OrejasMujer/"+Orejas.ToString("00"));
			
			Objeto.transform.Find("Nariz").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/NaricesComunes/"+Nariz.ToString("00"));
			
			Objeto.transform.Find("Boca").renderer.material.mainTexture=(Texture2D)Resources.Load ("Texturas/Personaje/BocasMujer/"+Boca.ToString("00"));
			Objeto.transform.Find("Ropa").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/trns");
			Objeto.transform.Find("Manos").renderer.material.mainTexture=(Texture2D) Resources.Load ("Texturas/trns");
		}

		// The colours are set after the textures and still apply to Sexo, Manos and Ropa, so those
		// parts are tinted on top of the trns texture.
		Objeto.transform.Find("Cara").renderer.material.color=PersonajesManager.ColoresPiel[ColorPiel];
		Objeto.transform.Find("Orejas").renderer.material.color=PersonajesManager.ColoresPiel[ColorPiel];
		Objeto.transform.Find("Nariz").renderer.material.color=PersonajesManager.ColoresPiel[ColorPiel];
		Objeto.transform.Find("Sexo").renderer.material.color=PersonajesManager.ColoresPiel[ColorPiel];
		Objeto.transform.Find("Manos").renderer.material.color=PersonajesManager.ColoresPiel[ColorPiel];
		
		Objeto.transform.Find("Pelo").renderer.material.color=PersonajesManager.ColoresPelos[ColorPelo];
		Objeto.transform.Find("Ropa").renderer.material.color=PersonajesManager.ColoresRopa[ColorRopa];

		Objeto.transform.Find("Pupila").renderer.material.color=PersonajesManager.ColoresPupilas[ColorPupila];




	}

	private void PintarPersonaje(){
	}


	void Start () {




	}
	// Update is called once per frame
	void Update () {
	
	}
}
