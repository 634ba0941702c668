/*
 * Builds the player's own character from a stored text description, or a random one if none is
 * saved, and spawns a smaller copy of the first player's character for the contest scene.
 */
using UnityEngine;

public class CrearPersonaje : MonoBehaviour {
	
	void Start () {
		
		CargarMiPersonaje();
		
		SoundManager.GetInstance().PlaySound("SonidosGenerales/Musica/IQLoop",true,0.3F);
		
	}
	
	public static void CargarMiPersonaje(){
		
		Vector3 Pos = new Vector3(GameManager.PosicionPrefabsStats.x + 0.84F,0.4836F,6);
		Personaje P = new Personaje();
		
		string CadenaMiPersonaje = PersonajesManager.CargarPersonaje();

		// An empty stored string means no saved character, so a random description is generated
		// instead.
		if(CadenaMiPersonaje == string.Empty){
			CadenaMiPersonaje = PersonajesManager.CreateCadenaRandomPersonaje();
		}

		Debug.Log("My Cadena------------------- " + CadenaMiPersonaje);
		P.CrearPersonaje(CadenaMiPersonaje);
		P.InstanciarPersonaje(Pos);
		
		AccionesBotones.OpcionesHombreMujer();

	}
	
	public static void CrearPersonajeConcurso(){
		
		Personaje P = new Personaje();
		Vector3 Pos = new Vector3(-17.3F,0.2F,9F);
		
		string CadenaMiPersonaje = GameManager.Jugadores[0].Person.CadenaTexto;
		
		P.CrearPersonaje(CadenaMiPersonaje);
		
		// The object is renamed to PersonajeConcurso below, which is what this check looks for, so
		// a second call while it exists rebuilds P but spawns nothing.
		if(GameObject.Find("PersonajeConcurso") == null){
			P.InstanciarPersonaje(Pos);
			
			GameObject.Find("Personaje").transform.localScale = new Vector3(0.7F,0.7F,0.7F);
			
			P.Objeto.name = "PersonajeConcurso";
		}
		
	}
	
}
