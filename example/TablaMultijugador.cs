using UnityEngine;

/// <summary>
/// The multiplayer match and its pranks: the loading sign while the match is set up, the prank
/// menu that a tap on an opponent's card opens, the five pranks that land on this player (with the
/// tomato, the bugs and the camera's shake), the tip that points at the opponents' cards, and the
/// alert when no brains are left.
/// </summary>
public static partial class Tabla
{
	static void RegistrarMultijugador()
	{
		Prefab("Prefabs/PrefabsComunes/MultiLoad",() => Objeto("MultiLoad"));
		Prefab("Prefabs/PrefabsComunes/TutorialBroma",() => Objeto("TutorialBroma"));
		Prefab("Prefabs/PrefabsComunes/EnoughBra",() => Objeto("EnoughBra"));
		// The prank menu comes in with SacarBroma; any of its buttons plays QuitarBroma, which takes
		// the whole menu away at its end.
		Prefab("Prefabs/Bromas/Bromas",() => Objeto("Bromas",
			Objeto("BromaPref",typeof(ScriptAnimaciones),Clip("SacarBroma",0.5f),Clip("QuitarBroma",0.5f,"EliminarPadre",0.5f),
				Objeto("Por"),
				Varios(1,5,i => Objeto("Broma"+i,typeof(BotoneBroma))),
				Objeto("Cerrar",typeof(BotoneBroma)))));
		// A prank that lands on this player: its clip does the prank and, at its end, tells the others
		// it is over and takes the prank away.
		Prefab("Prefabs/PrefabsComunes/Bromas/Bromas/Broma1",() => Broma(1,Clip("Broma1",5,"GirarCamaraReves",0.1f,"GirarCamaraNormal",4.9f,"EliminarPadreBromas",5)));
		Prefab("Prefabs/PrefabsComunes/Bromas/Bromas/Broma2",() => Broma(2,Clip("Broma2",3,"InstanciaTomate",0.5f,"EliminarPadreBromas",3)));
		Prefab("Prefabs/PrefabsComunes/Bromas/Bromas/Broma3",() => Broma(3,Clip("Broma3",3,"VibrarCamara",0.1f,"PararVibrarCamara",2.9f,"EliminarPadreBromas",3)));
		Prefab("Prefabs/PrefabsComunes/Bromas/Bromas/Broma4",() => Broma(4,Clip("Broma4",7,"CrearBichos",0.1f,"EliminarPadreBromas",7)));
		Prefab("Prefabs/PrefabsComunes/Bromas/Bromas/Broma5",() => Broma(5,Clip("Broma5",2,"ForzarFalloBroma",0.5f,"EliminarPadreBromas",2)));
		// The tomato splash goes when its clip ends.
		Prefab("Prefabs/PrefabsComunes/Bromas/PartTomate",() => Objeto("PartTomate",typeof(DestruirBroma),Auto(Clip("Tomate",2,"Destruir",2))));
		Prefab("Prefabs/PrefabsComunes/Bromas/Bromas/Hormiga",() => Objeto("Hormiga",typeof(AnimarBichos)));
		Prefab("Prefabs/PrefabsComunes/Bromas/Bromas/Cuca1",() => Objeto("Cuca1",typeof(AnimarBichos)));
		Prefab("Prefabs/PrefabsComunes/Bromas/Bromas/Cuca2",() => Objeto("Cuca2",typeof(AnimarBichos)));
		// The camera's shake is a clip asset that VibrarCamara gives the camera; PararVibrarCamara
		// stops it.
		Motor.RegistrarRecurso("Prefabs/PrefabsComunes/Bromas/Bromas/AnimPutadas/Putada3",() => Clip("Putada3",3));
	}

	/// <summary>
	/// A prank prefab: its child plays the prank's clip by itself.
	/// </summary>
	static GameObject Broma(int n,AnimationClip clip)
	{
		return Objeto("Broma"+n,Objeto("Animacion",typeof(ScriptAnimaciones),Auto(clip)));
	}
}
