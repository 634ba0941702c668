/*
 * Static helpers for the in-app purchase screens. CargarValoresCompras picks one of two sets of
 * six product identifiers according to GameManager.FreeGame. The Alerta methods instantiate
 * prefabs from Resources and rename them, so later GameObject.Find calls for duplicate checks,
 * value updates and removal can locate them. The Quitar methods only play exit animations on
 * alerts already present. A completed purchase credits the player's Fichas, removes the waiting
 * alert and refreshes every visible counter through ActualizarValorCerebros.
 */
using UnityEngine;
public class Compras : MonoBehaviour {

	public static string PagoCerebrosCoins1; 
	public static string PagoCerebrosCoins2;
	public static string PagoCerebrosCoins3;
	public static string PagoCerebrosCoins4;
	public static string PagoCerebrosCoins5;
	public static string PagoCerebrosCoins6;
	public static int  IdComprarJuego;
	
	
	public static void CargarValoresCompras()
	{
		Debug.Log("CargarValoresCompras");
		// Must run before the identifiers are read; until then the six fields are null.
		if (GameManager.FreeGame==true)
		{
			PagoCerebrosCoins1="valmetra.com.10brains";	
			PagoCerebrosCoins2="valmetra.com.45brains";
			PagoCerebrosCoins3="valmetra.com.110brains";
			PagoCerebrosCoins4="valmetra.com.220brains";
			PagoCerebrosCoins5="valmetra.com.550brains";
			PagoCerebrosCoins6="valmetra.com.5500brains";
		}else{
			PagoCerebrosCoins1="valmetra.com.Deluxe10brains";
			PagoCerebrosCoins2="valmetra.com.Deluxe45brains";
			PagoCerebrosCoins3="valmetra.com.Deluxe110brains2";
			PagoCerebrosCoins4="valmetra.com.Deluxe220brains";
			PagoCerebrosCoins5="valmetra.com.Deluxe550brains";
			PagoCerebrosCoins6="valmetra.com.Deluxe5500brains";
		}
	}
	public static void AlertaEsperandoCompra()
	{
		// Requires an AlertaCompra object to exist, since its x position is read without a null
		// check; the new alert is placed at that x.
		float PosX=GameObject.Find("AlertaCompra").transform.position.x;
		GameObject ObjetoI = (GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/EsperandoCompra"),new Vector3(PosX,0,3),Quaternion.Euler(90.0f, 180, 0));
		ObjetoI.name = "EsperandoCompra";
	}
	public static void AlertaCompraCancelada()
	{
		float PosX=GameObject.Find("AlertaCompra").transform.position.x;
		GameObject ObjetoI = (GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/CompraCancelada"),new Vector3(PosX,0,3),Quaternion.Euler(90.0f, 180, 0));
		ObjetoI.name = "CompraCancelada";
		// The cancel alert takes the place of the waiting alert, whose exit animation is started.
		QuitarAlertEspera();
	}
	public static void AlertaCompraRealizada(int Fichas,float PosX)
	{
		// Chips are credited first so the counters refreshed at the end show the new total.
		GameManager.Jugadores[0].AddFichas(Fichas);

		GameObject ObjetoI = (GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/CompraRealizada"),new Vector3(PosX,0,3),Quaternion.Euler(90.0f, 180, 0));
		ObjetoI.name = "CompraRealizada";
		QuitarAlertEspera();

		ActualizarValorCerebros();
		SoundManager.GetInstance().PlayEffect("SonidosGenerales/comprar");
	}
	public static void AlertaComprarJuegos(string Textura)
	{
		GameObject ObjetoI = (GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/CompraJuego"));
		ObjetoI.name = "CompraJuego";
		ObjetoI.transform.Find("Alerta/Juego").renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Menu/Juegos/"+Textura);
		// Shows the current chip balance next to the game image taken from Texturas/Menu/Juegos.
		ObjetoI.transform.Find("Alerta/Value").GetComponent<TextMesh>().text=GameManager.Jugadores[0].Fichas.ToString();
		SoundManager.GetInstance().PlayEffect("SonidosGenerales/Cartas");
	}
	public static void AlertaComprarCerebros(int PosX)
	{
		// Only one purchase panel can exist at a time; a call while it is present does nothing,
		// not even the sound.
		if(GameObject.Find("AlertaCompra")==null)
		{
			GameObject ObjetoI = (GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/AlertaCompra"),new Vector3(PosX,0,4),Quaternion.Euler(90.0f, 180, 0));
			ObjetoI.name = "AlertaCompra";
			ObjetoI.transform.Find("Alerta/Value").GetComponent<TextMesh>().text=GameManager.Jugadores[0].Fichas.ToString();
			SoundManager.GetInstance().PlayEffect("SonidosGenerales/Cartas");
		}
	}
	public static void QuitarAlertCompra()
	{
		if(GameObject.Find("AlertaCompra")!=null)
		{
			// Only the exit animation is played; this method does not destroy the object.
			GameObject.Find("AlertaCompra/Alerta").animation.Play("QuitarCompraCerebros");
			SoundManager.GetInstance().PlayEffect("SonidosGenerales/Cartas");
		}
	}
	public static void QuitarAlertCompraJuego()
	{
		if(GameObject.Find("CompraJuego")!=null)
		{
			GameObject.Find("CompraJuego/Alerta").animation.Play("QuitarCompraCerebros");
			SoundManager.GetInstance().PlayEffect("SonidosGenerales/Cartas");
		}
	}
	public static void QuitarAlertEspera()
	{
		if(GameObject.Find("EsperandoCompra")!=null)
		{
			GameObject.Find("EsperandoCompra/Alerta").animation.Play("QuitarEspera");
			SoundManager.GetInstance().PlayEffect("SonidosGenerales/Cartas");
		}
	}
	public static void ActualizarValorCerebros()
	{
		Debug.Log("Pantalla menu: "+BotonesMenu.PantallaMenu);
		Debug.Log("ModoElegido: "+BotonesMenu.ModoElegido);
		
		GameObject ObjetoI = GameObject.Find("CompraCerebros");
		GameObject Alerta = GameObject.Find("AlertaCompra");
		GameObject AlertaCompra = GameObject.Find("CompraJuego");

		// Each of the three panels is updated only if present, so this can be called from any
		// screen.
		if(AlertaCompra!=null)
		{
			AlertaCompra.transform.Find("Alerta/Value").GetComponent<TextMesh>().text=GameManager.Jugadores[0].Fichas.ToString();
		}
		if(Alerta!=null)
		{
			Alerta.transform.Find("Alerta/Value").GetComponent<TextMesh>().text=GameManager.Jugadores[0].Fichas.ToString();
		}
		if(ObjetoI!=null)
		{
			// The counter is filled and placed at y 3.95 only on menu screens 1 and 2 outside
			// Entrenamiento mode; otherwise it is moved to y 8 without touching its text. Example:
			// PantallaMenu 2 with ModoElegido Entrenamiento goes to y 8.
			if((BotonesMenu.PantallaMenu==1 || BotonesMenu.PantallaMenu==2) && BotonesMenu.ModoElegido!="Entrenamiento")
			{
				ObjetoI.transform.Find("Value").GetComponent<TextMesh>().text=GameManager.Jugadores[0].Fichas.ToString();						
				ObjetoI.transform.position = new Vector3(6.411261f,3.953107f,7.5f);
			}
			else
				ObjetoI.transform.position = new Vector3(6.411261f,8f,7.5f);
		}
	}
}
