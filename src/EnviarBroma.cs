/*
 * In multiplayer, opens the prank menu for the player whose number is in the clicked object's
 * name, e.g. "Jugador2" gives 2. The menu is renamed BromasMenu, so a later click finds it and
 * does nothing; a player with no chips gets the EnoughBra notice instead.
 */
using UnityEngine;

public class EnviarBroma : MonoBehaviour {

	//Enviar otra broma
	public static int Jugador;
	public static string Nombre;
	public static GameObject Menu;	
	
	void OnMouseDown()
	{
		if(GameObject.Find("BromasMenu")==null && GameManager.TipoJuego=="MultiPlayer")
		{
			if(GameManager.Jugadores[0].Fichas>0)
			{
				Jugador = int.Parse(gameObject.name.Replace("Jugador",string.Empty));
				MenuBroma.IniciaEnviarTipoBroma(Jugador);
				if(GameManager.JuegoActual=="ContarBloques")
				{
					// ContarBloques uses its own offset and tilt for the menu.
					Menu = (GameObject)Instantiate(Resources.Load("Prefabs/Bromas/Bromas"),new Vector3(GameManager.PosicionPrefabsJuegos.x+11.38886f,2.37f,2),Quaternion.Euler(27.136f,22.46f,0));
				}else{
					Menu = (GameObject)Instantiate(Resources.Load("Prefabs/Bromas/Bromas"),new Vector3(GameManager.PosicionPrefabsJuegos.x+10.15517f,0,2),Quaternion.Euler(0,0,0));
				}
				Menu.transform.Find("BromaPref").animation.Play("SacarBroma");
				SoundManager.GetInstance().PlayEffect("SonidosGenerales/Cartas");
				Menu.transform.Find("BromaPref/Por").GetComponent<TextMesh>().text="X"+GameManager.Jugadores[0].Fichas;
				Menu.transform.name="BromasMenu";
			}else{
				GameObject ObjetoI = (GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/EnoughBra"),new Vector3(GameManager.PosicionPrefabsJuegos.x,0,5),Quaternion.Euler(0,0,0));
				ObjetoI.name="EnoughBrains";
			}
		}
	}	
}
