using UnityEngine;

/// <summary>
/// The store's alerts: buying brains (the offers, the wait for the billing answer, cancelled or
/// done) and unlocking a locked game with them. The code animates an alert out ("Alerta" plays
/// QuitarCompraCerebros or QuitarEspera) and the clip removes it; the cancelled and done alerts
/// go by themselves.
/// </summary>
public static partial class Tabla
{
	static void RegistrarTienda()
	{
		Prefab("Prefabs/PrefabsComunes/AlertaCompra",() => Objeto("AlertaCompra",
			Objeto("Alerta",typeof(ScriptAnimaciones),Clip("QuitarCompraCerebros",1,"EliminarPadre",1),
				Objeto("Value"),
				Objeto("CerrarCompra",typeof(BotonesCompra)),
				Varios(1,6,i => Objeto("Compra"+i,typeof(BotonesCompra))))));
		Prefab("Prefabs/PrefabsComunes/EsperandoCompra",() => Objeto("EsperandoCompra",
			Objeto("Alerta",typeof(ScriptAnimaciones),Clip("QuitarEspera",1,"EliminarPadre",1),
				Objeto("CerrarEspera",typeof(BotonesCompra)))));
		Prefab("Prefabs/PrefabsComunes/CompraCancelada",() => Objeto("CompraCancelada",typeof(ScriptAnimaciones),Auto(Clip("CompraCancelada",2,"EliminarPrefab",2))));
		Prefab("Prefabs/PrefabsComunes/CompraRealizada",() => Objeto("CompraRealizada",typeof(ScriptAnimaciones),Auto(Clip("CompraRealizada",2,"EliminarPrefab",2))));
		Prefab("Prefabs/PrefabsComunes/CompraJuego",() => Objeto("CompraJuego",
			Objeto("Alerta",typeof(ScriptAnimaciones),Clip("QuitarCompraCerebros",1,"EliminarPadre",1),
				Objeto("Juego"),
				Objeto("Value"),
				Objeto("ModeGame1",typeof(BotonesCompra)),
				Objeto("ModeGame2",typeof(BotonesCompra)),
				Objeto("CerrarCompraJuego",typeof(BotonesCompra)))));
	}
}
