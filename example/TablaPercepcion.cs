using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Percepcion mini-games: each game's prefab with its manager, the objects it looks up and its
/// sub-prefabs.
/// </summary>
public static partial class Tabla
{
	static readonly string[] LetrasTrileros={ "A","B","C","D","E","F","G","H","I" };

	/// <summary>
	/// The nine places of the cups (Trileros), inside the game's prefab: the grid where
	/// TrilerosManager.Init puts cup i, as the marks the cups are pushed to.
	/// </summary>
	static List<GameObject> MarcasTrileros(string nombre)
	{
		float[] X={ -5.676398f,-2.676398f,0.3236017f };
		float[] Y={ -0.1352248f,-3.022212f,2.28129f };
		return Varios(0,8,i => Objeto(nombre+LetrasTrileros[i],Posicion(X[i%3],Y[i/3],3.055908f)));
	}

	static void RegistrarPercepcion()
	{
		Prefab("Prefabs/Escenas/Percepcion/OrdenarBolas",() => Objeto("OrdenarBolas",typeof(OrdenarBolasManager),Objeto("Tiempo")));
		Prefab("Prefabs/Percepcion/OrdenarBolas/Globo",() => Objeto("Globo",Objeto("Base",typeof(ClicarBolas),Objeto("Color"),Objeto("Value"))));

		Prefab("Prefabs/Escenas/Percepcion/Topos",() => Objeto("Topos",typeof(ToposManager),Objeto("Tiempo"),Varios(1,3,i => Objeto("Topo"+i))));
		Prefab("Prefabs/Percepcion/Topos/Topo",() => Objeto("Topo",Objeto("Cara",typeof(ClicarTopos))));
		Prefab("Prefabs/Percepcion/Topos/Martillo",() => Objeto("Martillo"));

		Prefab("Prefabs/Escenas/Percepcion/VerHayMas",() => Objeto("VerHayMas",typeof(VerHayMasManager),Objeto("Tiempo")));
		Prefab("Prefabs/Percepcion/VerHayMas/Topitos",() => Objeto("Topitos",Objeto("Cara")));
		Prefab("Prefabs/Percepcion/VerHayMas/BtnTopo",() => Objeto("BtnTopo",typeof(ClicarHayMas),Objeto("Cara")));

		// The cups are pushed (no gravity, slowed by drag) towards the marks "SphereA..I" and
		// "WayResetA..I"; the digit that starts a cup's name is the cup's number.
		Prefab("Prefabs/Escenas/Percepcion/Trileros",() => Objeto("Trileros",typeof(TrilerosManager),Objeto("Tiempo"),
			MarcasTrileros("Sphere"),MarcasTrileros("WayReset"),
			Varios(0,8,i => Objeto(i+"Cube"+LetrasTrileros[i],typeof(BotonTrilero),Cuerpo(20,false)))));
		Prefab("Prefabs/Percepcion/Trileros/Perla",() => Objeto("Perla",Textura("Percepcion/Trileros/Perla")));

		Prefab("Prefabs/Escenas/Percepcion/UnoRepetido",() => Objeto("UnoRepetido",typeof(UnoRepetidoManager),Objeto("Tiempo")));
		Prefab("Prefabs/Percepcion/UnoRepetido/TopoRepetido",() => Objeto("TopoRepetido",typeof(ClicarRepetirUno),Objeto("Cara")));

		Prefab("Prefabs/Escenas/Percepcion/Dividir2",() => Objeto("Dividir2",typeof(Dividir2Manager),Objeto("Tiempo"),Objeto("FrutaDer"),Objeto("FrutaIzq"),
			Objeto("FechaDer",typeof(BotonDividir2)),Objeto("FechaIzq",typeof(BotonDividir2))));
		Prefab("Prefabs/Percepcion/Dividir/Frutas2",() => Objeto("Frutas2"));

		// The digit that starts a button's name is its answer: 1 the same, 2 different.
		Prefab("Prefabs/Escenas/Percepcion/IgualODiferente",() => Objeto("IgualODiferente",typeof(IgualODiferenteManager),Objeto("Tiempo"),
			Objeto("1Igual",typeof(BotonesIgualODiferente)),Objeto("2Diferente",typeof(BotonesIgualODiferente))));
		Prefab("Prefabs/Percepcion/IgualODiferente/IgualODifPlano",() => Objeto("IgualODifPlano"));

		// Each face shows its picture, shuffles to another and turns its back; only then a tap counts.
		Prefab("Prefabs/Escenas/Percepcion/BuscaTopos",() => Objeto("BuscaTopos",typeof(BuscaToposManager),Objeto("Tiempo"),Objeto("TopoBase",Objeto("Cara"))));
		Prefab("Prefabs/Percepcion/BuscarTopos/FindTopo",() => Objeto("FindTopo",
			Objeto("Cara",typeof(FindTopoClick),Clip("CambioTexturaDificil",2,"CambioTextura",1.5f,"GirarTexturas",2))));
	}
}
