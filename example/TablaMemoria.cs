using UnityEngine;

/// <summary>
/// The Memoria mini-games: each game's prefab with its manager, the objects it looks up and its
/// sub-prefabs.
/// </summary>
public static partial class Tabla
{
	static void RegistrarMemoria()
	{
		// Cuadricula: the cells go under "Botones", the objects shown on them under "Objetos".
		Prefab("Prefabs/Escenas/Memoria/Cuadricula",() => Objeto("Cuadricula",typeof(CuadriculasManager),Objeto("Tiempo"),Objeto("Botones"),Objeto("Objetos")));
		Prefab("Prefabs/Memoria/Cuadriculas/Cuadricula",() => Objeto("Cuadricula",typeof(BotonCuadricula)));
		Prefab("Prefabs/Memoria/Cuadriculas/Objeto",() => Objeto("Objeto"));

		// AgujeroNegro: the objects fall into the hole; each one but the chosen is counted below -6.
		Prefab("Prefabs/Escenas/Memoria/AgujeroNegro",() => Objeto("AgujeroNegro",typeof(AgujeroNegroManager),Objeto("Tiempo")));
		Prefab("Prefabs/Memoria/AgujeroNegro/Objetos",() => Objeto("Objetos",typeof(DestruyeObjeto),Cuerpo()));
		Prefab("Prefabs/Memoria/AgujeroNegro/BotonSelect",() => Objeto("BotonSelect",typeof(BotonSeleccion)));

		// PersonajeVisto: the button is renamed by its index and its child takes the click.
		Prefab("Prefabs/Escenas/Memoria/PersonajeVisto",() => Objeto("PersonajeVisto",typeof(PersonajeVistoManager),Objeto("Tiempo")));
		Prefab("Prefabs/Memoria/PersonajeVisto/BotonPersonajes",() => Objeto("BotonPersonajes",Objeto("Boton",typeof(BotonPersonajes))));
		Prefab("Prefabs/Memoria/PersonajeVisto/FondoBoton",() => Objeto("FondoBoton"));

		// CualNoSuena: every face but one plays TopoSuena; faces start half a second apart.
		Prefab("Prefabs/Escenas/Memoria/CualNoSuena",() => Objeto("CualNoSuena",typeof(CualNoSuenaManager),Objeto("Tiempo")));
		Prefab("Prefabs/Memoria/CualNoSuena/Topo",() => Objeto("Topo",Objeto("Cara",typeof(AnimarTopos),Clip("TopoSuena",0.5f))));
		Prefab("Prefabs/Memoria/CualNoSuena/BotonTopo",() => Objeto("BotonTopo",typeof(PulsarTopo),Objeto("Cara")));

		// Parejas: a card turns in the 0.3 s the code waits before judging a pair.
		Prefab("Prefabs/Escenas/Memoria/Parejas",() => Objeto("Parejas",typeof(ParejasManager),Objeto("Tiempo")));
		Prefab("Prefabs/Memoria/Parejas/Carta",() => Objeto("Carta",typeof(BotonParejas),Clip("Ensenar",0.3f),Clip("Ocultar",0.3f),Objeto("Textura")));

		// QuienHaPasado: the faces ride on "Avion"; the button is renamed by its index.
		Prefab("Prefabs/Escenas/Memoria/QuienHaPasado",() => Objeto("QuienHaPasado",typeof(QuienHaPasadoManager),Objeto("Tiempo"),Objeto("Avion")));
		Prefab("Prefabs/Memoria/QuienHaPasado/BotonQuienHaPasado",() => Objeto("BotonQuienHaPasado",Objeto("Boton",typeof(BotonQuienHaPasado))));
		Prefab("Prefabs/Memoria/QuienHaPasado/FondoBotonAvion",() => Objeto("FondoBotonAvion"));

		// PantallaColor: six cells and the button that gives up.
		Prefab("Prefabs/Escenas/Memoria/PantallaColor",() => Objeto("PantallaColor",typeof(PantallaColorManager),Objeto("Tiempo"),Objeto("Reset",typeof(BotonReset))));
		Prefab("Prefabs/Memoria/PantallaColor/Pantalla",() => Objeto("Pantalla",typeof(BotonPantallaColor)));

		// Simon: the glow in a slot takes the texture of the button to press; digit d sounds as
		// "Animales/d+1", the picture of that number.
		Prefab("Prefabs/Escenas/Memoria/Simon",() => Objeto("Simon",Objeto("SimonManager",typeof(SimonManager)),Objeto("Tiempo"),
			Varios(0,4,i => Objeto("Hueco"+i)),Varios(0,5,i => Objeto("SimBot"+i,typeof(BotonSimon),Textura("Memoria/Simon/"+(i+1))))));
		Prefab("Prefabs/Memoria/Simon/Brillo",() => Objeto("Brillo"));
	}
}
