using UnityEngine;

/// <summary>
/// The Logica mini-games: each game's prefab with its manager, the objects it looks up and its
/// sub-prefabs.
/// </summary>
public static partial class Tabla
{
	static void RegistrarLogica()
	{
		// The scales, and three answer buttons each with the figure it shows ("...trns").
		Prefab("Prefabs/Escenas/Logica/Balanza",() => Objeto("Balanza",typeof(BalanzaManager),Objeto("Tiempo"),Varios(1,3,i => Objeto("Balanza"+i)),
			Objeto("Respuestas",Varios(1,3,i => Objeto("Respuesta"+i,typeof(BotonBalanza))),Varios(1,3,i => Objeto("Respuesta"+i+"trns")))));
		Prefab("Prefabs/Logica/Balanza/ObjetoBalanza",() => Objeto("ObjetoBalanza"));
		// Each block falls onto its stack; the count is typed on the calculator keys.
		Prefab("Prefabs/Escenas/Logica/ContarBloques",() => Objeto("ContarBloques",typeof(ContarBloquesManager),Objeto("Tiempo"),Objeto("Resultado",typeof(ResultadoBloques)),Teclas()));
		Prefab("Prefabs/Logica/ContarBloques/Bloques",() => Objeto("Bloques",Cuerpo()));
		Prefab("Prefabs/Escenas/Logica/SumaFormas",() => Objeto("SumaFormas",typeof(SumaFormasManager),Objeto("Tiempo"),
			Objeto("Acierto",typeof(AciertoBoton)),Objeto("Fallo",typeof(FalloBoton)),Objeto("Fallo1",typeof(FalloBoton))));
		Prefab("Prefabs/Logica/SumaFormas/FormasBase",() => Objeto("FormasBase"));
		Prefab("Prefabs/Logica/SumaFormas/SignoMas",() => Objeto("SignoMas"));
		// The series "s1".."s10", the tiles "btn1".."btn3" side by side and the hit areas that are moved over them.
		Prefab("Prefabs/Escenas/Logica/Series",() => Objeto("Series",typeof(SeriesManager),Objeto("Tiempo"),Varios(1,10,i => Objeto("s"+i)),Varios(1,3,i => Objeto("btn"+i,Posicion(3*i-6,-3,7))),
			Objeto("Correcto",typeof(BotonAcierto)),Objeto("Incorrecto0",typeof(BotonFallo)),Objeto("Incorrecto1",typeof(BotonFallo))));
		Prefab("Prefabs/Escenas/Logica/FloodFill",() => Objeto("FloodFill",typeof(FloodFillManager),Objeto("Tiempo"),Objeto("NumsTxt"),Varios(0,3,i => Objeto(i+"C",typeof(ColorBoton)))));
		Prefab("Prefabs/Logica/FloodFill/Celda",() => Objeto("Celda"));
		// The dice come in with "ApareceDado" (no events; the code implies no length).
		Prefab("Prefabs/Escenas/Logica/Dados",() => Objeto("Dados",typeof(DadosManager),Objeto("Tiempo"),Varios(1,3,i => Objeto("Dado"+i,Clip("ApareceDado",0.5f))),
			Objeto("Resultado",typeof(ResultadoDados)),Teclas()));
	}
}
