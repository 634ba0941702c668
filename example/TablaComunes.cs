using UnityEngine;

/// <summary>
/// Prefabs shared by every mini-game and by the menus: the countdown, the tutorial card, the score
/// cards, the right/wrong marks, the character, the winner's show and the alerts.
/// </summary>
public static partial class Tabla
{
	static readonly string[] PartesPersonaje={ "Sexo","Pelo","Cara","Cejas","Ojos","Pupila","Orejas","Nariz","Boca","Ropa","Manos" };

	static void RegistrarComunes()
	{
		Prefab("Prefabs/PrefabsComunes/Personaje",() => Objeto("Personaje",Varios(0,PartesPersonaje.Length-1,i => Objeto(PartesPersonaje[i]))));
		Prefab("Prefabs/PrefabsComunes/AlertAndroid",() => Objeto("AlertAndroid",Objeto("CerrarLoad",typeof(BotonSocial))));
		// The countdown: "3", "2", "1", then the game starts and the prefab goes.
		Prefab("Prefabs/PrefabsComunes/TiempoInicio",() => Objeto("TiempoInicio",
			Objeto("Numero",typeof(TiempoInicioPrefab),Auto(Clip("CuentaAtras",3.2f,"RestarTiempo",0.1f,"RestarTiempo",1.1f,"RestarTiempo",2.1f,"AcabaTiempo",3.1f)))));
		// The tutorial card shows the game's name and its tutorial until just before the start.
		Prefab("Prefabs/PrefabsComunes/Tutorial",() => Objeto("Tutorial",
			Objeto("Cartel",typeof(ScriptAnimaciones),Auto(Clip("Tutorial",3.2f,"CrearTutorial",0.2f,"EliminarTutorial",3.0f))),
			Objeto("TutorialName")));
		string[] Categorias={ "Percepcion","Logica","Memoria","Calculo" };
		foreach (string Categoria in Categorias)
		{
			for (int i=0;i<30;i++)
			{
				int Id=i;
				Prefab("Prefabs/Tutoriales/"+Categoria+"/"+Id,() => Objeto("Tutorial"+Id));
			}
		}
		// The four score cards; a card that passes another plays SubirRanking, the other BajarRanking.
		Prefab("Prefabs/PrefabsComunes/FichaJugador",() => Objeto("FichaJugador",Varios(1,4,i => Objeto("Jugador"+i,typeof(ScriptAnimaciones),typeof(EnviarBroma),
			Objeto("Animador",typeof(CorreccionAnimacion),Clip("SubirRanking",0.5f,"CogerInfoSuma",0.5f),Clip("BajarRanking",0.5f,"CogerInfoResta",0.5f),
				Objeto("PuntosJuego"),Objeto("PuntosGeneral"),Objeto("Posicion"),Objeto("Cara"),Objeto("Fondo"),Objeto("Nombre"))))));
		Prefab("Prefabs/PrefabsComunes/MsnValorar",() => Objeto("MsnValorar",typeof(ScriptAnimaciones),Auto(Clip("Valorar",0.8f,"EliminarPrefab",0.8f)),Objeto("Valore")));
		Prefab("Prefabs/PrefabsComunes/ValoraPos",() => Objeto("ValoraPos"));
		// The winner's show after the tally: the winner's button and character, the notes, then the
		// menu values again (the category screen in training, the menu after a match).
		Prefab("Prefabs/PrefabsComunes/ParteGanador",() => Objeto("ParteGanador",typeof(ScriptAnimaciones),
			Auto(Clip("MostrarGanador",5,"CargarMiPersonaje",0.5f,"InstanciarParticulas1",1,"InstanciarParticulas2",1.5f,"CargarValoresMenu",5))));
		Prefab("Prefabs/PrefabsComunes/PfRateApp",() => Objeto("PfRateApp",Objeto("Si",typeof(RateBotones)),Objeto("No",typeof(RateBotones))));
		// An achievement's alert: its title, points and icon, then it goes.
		Prefab("Prefabs/PrefabsComunes/AlertDesafio",() => Objeto("AlertDesafio",
			Objeto("Alert",typeof(ScriptAnimaciones),Auto(Clip("MostrarDesafio",3,"EliminarPadre",3)),Objeto("Titulo"),Objeto("Puntos"),Objeto("Icono"))));
		// The promo pop-up: the other game's picture, a button to its store page and one to close.
		Motor.RegistrarRecurso("NewGame/IqShowNewGame",() => new Texture2D { name="IqShowNewGame" });
		Prefab("NewGame",() => Objeto("NewGame",Objeto("Animator",Objeto("InfoGame")),Objeto("BtnAddGame",typeof(NewGameBtn)),Objeto("BtnClose",typeof(NewGameBtn))));
		Prefab("Prefabs/PrefabsComunes/Bromas/BilleteGanador",() => Objeto("BilleteGanador"));
		Prefab("Prefabs/PrefabsComunes/PulsadorConcurso",() => Objeto("PulsadorConcurso"));
		Prefab("Prefabs/PrefabsComunes/Billetes1",() => Objeto("Billetes1"));
		Prefab("Prefabs/PrefabsComunes/Billetes2",() => Objeto("Billetes2"));
		Prefab("Prefabs/PrefabsComunes/ParticulasGanador",() => Objeto("ParticulasGanador"));
	}
}
