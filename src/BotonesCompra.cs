/*
 * Dispatches taps in the purchase dialogs by object name. A tap can open the brain-coin purchase
 * alert, close the purchase, waiting or game-purchase alerts, unlock a game with coins, open the
 * store page, or start one of six in-app coin purchases. Most actions also log a Playtomic custom
 * metric.
 */
using UnityEngine;

public class BotonesCompra : MonoBehaviour {
	
	/// <summary>
	/// Upper bound of the CompraN loop below. Only 1 to 6 have branches, so raising this alone adds
	/// no purchases.
	/// </summary>
	public static int MaximCompras = 6;
	public static int MaximModeGames = 2;
	void OnMouseDown() {	
		

		if(transform.name=="CompraCerebros")
		{
			Compras.AlertaComprarCerebros(0);
			Playtomic.Log.CustomMetric("AlertaCerebros","Menu");
		}
		else if(transform.name=="CerrarCompra")
		{
			// The purchase alert stays open while an EsperandoCompra wait alert exists.
			if(GameObject.Find("EsperandoCompra")==null)
			{
				Compras.QuitarAlertCompra();
			}
		}
		else if(transform.name=="CerrarEspera")
		{
			Compras.QuitarAlertEspera();
		}
		else if(transform.name=="CerrarCompraJuego")
		{
			Compras.QuitarAlertCompraJuego();
		}
		else if(transform.name=="ModeGame1")
		{
			// Player 0's coins are checked against the game price. With too few coins, the coin
			// purchase alert is shown instead.
			if(GameManager.Jugadores[0].Fichas < GameManager.PrecioJuegos)
			{
				Compras.AlertaComprarCerebros(-15);
				Playtomic.Log.CustomMetric("AlertaCerebros","ComprarSoloUnJuego");
			}else
			{
				// Steps run in order: unlock the game and charge its price, refresh the coin
				// display, swap the game-purchase alert for a confirmation, then redraw the
				// current category's games.
				Jugador.DesbloquearJuego(Compras.IdComprarJuego);
				GameManager.Jugadores[0].RestarFichas(GameManager.PrecioJuegos);
				Compras.ActualizarValorCerebros();
				Compras.QuitarAlertCompraJuego();
				Compras.AlertaCompraRealizada(0,-14.15f);
				MovimientoJuegos.PintarJuegosScena(GameManager.CategoriaActual,"Entrenamiento",48,63);
				Playtomic.Log.CustomMetric("UsarCerebro", "Juego"+Compras.IdComprarJuego);

			}
			
		}
		else if(transform.name=="ModeGame2")
		{
			Application.OpenURL("market://details?id=tiktakgames.com.BrainBattleShowDeLuxe");
			Compras.QuitarAlertCompraJuego();
			Playtomic.Log.CustomMetric("FullApp","Todos");
		}
		// Every tap also runs this check. A name CompraN with N from 1 to 6 shows the waiting
		// alert, requests product PagoCerebrosCoinsN through IABAndroid and logs that product id.
		for(int i = 1; i <= MaximCompras;i++)
		{
			if(transform.name==("Compra"+i))
			{
				if(i == 1)
				{
					Compras.AlertaEsperandoCompra();
					Debug.Log("VOY A COMPRAR "+Compras.PagoCerebrosCoins1);
					IABAndroid.purchaseProduct(Compras.PagoCerebrosCoins1);
					Playtomic.Log.CustomMetric("PulsarCompra", Compras.PagoCerebrosCoins1);
				}
				else if(i == 2){
					Compras.AlertaEsperandoCompra();
					IABAndroid.purchaseProduct(Compras.PagoCerebrosCoins2);
					Playtomic.Log.CustomMetric("PulsarCompra", Compras.PagoCerebrosCoins2);
				}
				else if(i == 3){
					Compras.AlertaEsperandoCompra();
					IABAndroid.purchaseProduct(Compras.PagoCerebrosCoins3);
					Playtomic.Log.CustomMetric("PulsarCompra", Compras.PagoCerebrosCoins3);
				}
				else if(i == 4){
					Compras.AlertaEsperandoCompra();
					IABAndroid.purchaseProduct(Compras.PagoCerebrosCoins4);
					Playtomic.Log.CustomMetric("PulsarCompra", Compras.PagoCerebrosCoins4);
				}
				else if(i == 5){
					Compras.AlertaEsperandoCompra();
					IABAndroid.purchaseProduct(Compras.PagoCerebrosCoins5);
					Playtomic.Log.CustomMetric("PulsarCompra", Compras.PagoCerebrosCoins5);
				}
				else if(i == 6){
					Compras.AlertaEsperandoCompra();
					IABAndroid.purchaseProduct(Compras.PagoCerebrosCoins6);
					Playtomic.Log.CustomMetric("PulsarCompra", Compras.PagoCerebrosCoins6);
				}
			}
		}
		
		
	}
	
}
