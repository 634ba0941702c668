using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Calculo mini-games: each game's prefab with its manager, the objects it looks up and its
/// sub-prefabs.
/// </summary>
public static partial class Tabla
{
	/// <summary>
	/// The calculator keys "0".."9" of the games that take a typed number.
	/// </summary>
	static List<GameObject> Teclas()
	{
		return Varios(0,9,i => Objeto(""+i,typeof(BotonCalculadora)));
	}

	static void RegistrarCalculo()
	{
		Prefab("Prefabs/Escenas/Calculo/Sumar",() => Objeto("Sumar",typeof(SumarManager),Objeto("Tiempo"),Objeto("Resultado",typeof(Resultado)),Teclas()));
		Prefab("Prefabs/Calculo/Sumar/SumaTxt",() => Objeto("SumaTxt"));
	}
}
