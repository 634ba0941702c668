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
		// The clock: the minute hand is dragged (rays from the camera hit its box), the hour hand
		// follows. The hands and the signs have art, so the host's show and where list them.
		Prefab("Prefabs/Escenas/Calculo/RestarHoras",() => Objeto("RestarHoras",typeof(RestarHorasManager),Objeto("Tiempo"),
			Objeto("ManillaHora",Textura("Calculo/RestarHoras/ManillaHora")),
			Objeto("ManillaMinutos",typeof(MoverMinutos),typeof(BoxCollider),Escala(4,4),Textura("Calculo/RestarHoras/ManillaMinutos")),
			Objeto("Reto",Objeto("Rmenos",Textura("Calculo/RestarHoras/Rmenos")),Objeto("Rmas",Textura("Calculo/RestarHoras/Rmas"))),Objeto("Txt"),
			Objeto("BotonComprobar",typeof(BotonComprobar))));
		Prefab("Prefabs/Escenas/Calculo/QuitarBloques",() => Objeto("QuitarBloques",typeof(QuitarBloquesManager),Objeto("Tiempo"),Objeto("TxtReto")));
		Prefab("Prefabs/Calculo/QuitarBloques/Cubo",() => Objeto("Cubo",typeof(BotonQuitarBloques),Objeto("NumTxt")));
		Prefab("Prefabs/Escenas/Calculo/CuantosHay",() => Objeto("CuantosHay",typeof(CuantosHayManager),Objeto("Tiempo"),
			Objeto("Interface",Objeto("BotonesOcultos")),
			Objeto("BtnAzul",typeof(ClicarPeces)),Objeto("BtnRojos",typeof(ClicarPeces)),Objeto("BtnIgual",typeof(ClicarPeces))));
		Prefab("Prefabs/Calculo/CuantosHay/Peces",() => Objeto("Peces",typeof(MovimientoPeces)));
		Prefab("Prefabs/Escenas/Calculo/DiferenciaHoras",() => Objeto("DiferenciaHoras",typeof(DiferenciaHorasManager),Objeto("Tiempo"),
			Objeto("RD1Text"),Objeto("RD2Text"),Varios(1,3,i => Objeto(""+i,typeof(BotonDiferencia),Objeto(i+"txt")))));
		Prefab("Prefabs/Escenas/Calculo/ContarMonedas",() => Objeto("ContarMonedas",typeof(MonedasManager),Objeto("Tiempo"),
			Objeto("Caja1",typeof(ClicarCajas)),Objeto("Caja2",typeof(ClicarCajas))));
		Prefab("Prefabs/Calculo/Monedas/Moneda",() => Objeto("Moneda"));
		Prefab("Prefabs/Escenas/Calculo/Operandos",() => Objeto("Operandos",typeof(OperandosManager),Objeto("Tiempo"),
			Objeto("Botones",Varios(0,3,i => Objeto(""+i,typeof(BotonOperandos))))));
		Prefab("Prefabs/Calculo/Operandos/Formula1",() => Formula("Formula1"));
		Prefab("Prefabs/Calculo/Operandos/Formula2",() => Formula("Formula2"));
		Prefab("Prefabs/Escenas/Calculo/Combinaciones",() => Objeto("Combinaciones",typeof(CombinacionesManager),Objeto("Tiempo"),Objeto("Retotxt")));
		Prefab("Prefabs/Calculo/Combinaciones/ComCelda",() => Objeto("ComCelda",typeof(ComBoton),Clip("Entrada",0.5f),Objeto("Val")));
	}

	/// <summary>
	/// A formula of Operandos: the numbers, the result and the two hidden operators.
	/// </summary>
	static GameObject Formula(string nombre)
	{
		return Objeto(nombre,Objeto("Num1"),Objeto("Num2"),Objeto("Num3"),Objeto("Resultado"),Objeto("Operando1"),Objeto("Operando2"));
	}
}
