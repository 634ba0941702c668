/*
 * Receives purchase outcome callbacks that carry a product identifier as text and maps each known
 * coin pack to its coin count. On success the count goes to Compras.AlertaCompraRealizada. On a
 * refund the same count is taken from the first player. Failure and cancellation both show the
 * cancelled alert.
 */
using UnityEngine;

public class StoreKitObject : MonoBehaviour {

	public void PurchaseSucc ( string text )
	{
		Debug.Log ( "PurchaseSucc : " + text );

        int Monedas=0;

        // Unknown identifiers fall through to 0, so the alert and the metric still fire, with zero
        // coins; PagoCerebrosCoins3, for example, yields 110.
        if (text == Compras.PagoCerebrosCoins1)
            Monedas=10;
        else if (text == Compras.PagoCerebrosCoins2)
            Monedas=45;
        else if (text == Compras.PagoCerebrosCoins3)
            Monedas=110;
        else if (text == Compras.PagoCerebrosCoins4)
            Monedas = 220;
        else if (text == Compras.PagoCerebrosCoins5)
            Monedas=550;
        else if (text == Compras.PagoCerebrosCoins6)
            Monedas = 5500;
        else
            Monedas = 0;

        Compras.AlertaCompraRealizada(Monedas,0.0f);
         Playtomic.Log.CustomMetric("Compra", Monedas.ToString());
	}
	
	public void PurchaseRefund ( string text )
	{
        int Monedas = 0;

        if (text == Compras.PagoCerebrosCoins1)
            Monedas = 10;
        else if (text == Compras.PagoCerebrosCoins2)
            Monedas = 45;
        else if (text == Compras.PagoCerebrosCoins3)
            Monedas = 110;
        else if (text == Compras.PagoCerebrosCoins4)
            Monedas = 220;
        else if (text == Compras.PagoCerebrosCoins5)
            Monedas = 550;
        else if (text == Compras.PagoCerebrosCoins6)
            Monedas = 5500;
        else
            Monedas = 0;

        // The refund uses the same table as the purchase path, so a refunded pack removes the
        // count its purchase reported, and an unknown identifier subtracts 0.
        GameManager.Jugadores[0].RestarFichas(Monedas);
        Playtomic.Log.CustomMetric("Refund", Monedas.ToString());
	}
	
	public void purchaseFailed ( string text )
	{
		Debug.Log ( "purchaseFailed : " + text );
        Compras.AlertaCompraCancelada();
	}
	
	public  void purchaseCancelled ( string text )
	{
		Debug.Log ( "purchaseCancelled : " + text );
        Compras.AlertaCompraCancelada();
	}
	
}
