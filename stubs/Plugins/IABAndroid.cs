// Stand-in for the Google Play billing plugin: no store. Every purchase answers unpaid, sending
// purchaseCancelled to the object that carries StoreKitObject; only a test's own call can make it
// answer paid.
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Tests")]

public class IABAndroid
{
	static bool RespondePagado;

	/// <summary>
	/// For tests only: the next purchases answer paid (PurchaseSucc) or, with false, unpaid again.
	/// </summary>
	internal static void ResponderPagado(bool pagado)
	{
		RespondePagado=pagado;
	}

	public static void init(string clave)
	{
		Debug.Log("IABAndroid: init");
	}

	public static void purchaseProduct(string producto)
	{
		Debug.Log("IABAndroid: purchaseProduct "+producto);
		foreach (GameObject Objeto in Motor.Objetos())
		{
			if (Objeto.active && Objeto.GetComponent(System.Type.GetType("StoreKitObject, Assembly-CSharp"))!=null)
			{
				Objeto.SendMessage(RespondePagado ? "PurchaseSucc" : "purchaseCancelled",producto);
				return;
			}
		}
		Debug.Log("IABAndroid: no StoreKitObject to answer "+producto);
	}
}
