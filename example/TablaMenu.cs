using UnityEngine;

/// <summary>
/// The "Menu" scene: the stage, the host, the hostess, the screens, the buttons and the objects that
/// carry the menu scripts.
/// </summary>
public static partial class Tabla
{
	static readonly string[] BotonesMenu={ "SinglePlayer","MultyPlayer","Trainer","MainCharacter","State","MoreGames","GetApp","Achievements" };
	static readonly string[] BotonesCategorias={ "Memoria","Calculo","Logica","Percepcion" };

	/// <summary>
	/// A menu button: it carries BotonesMenu and plays "Name" to come in and "NameExit" to go.
	/// </summary>
	static GameObject BotonMenu(string nombre)
	{
		return Objeto(nombre,typeof(BotonesMenu),Clip(nombre,1),Clip(nombre+"Exit",1));
	}

	static void RegistrarMenu()
	{
		Escena("Menu",() =>
		{
			Objeto("GameManager",typeof(GameManager),typeof(MovimientoJuegos),typeof(AddPuntuaciones));
			// To the stage: the spotlights light the four players one by one (each spotlight's clip
			// calls UltimoFoco at its end, the last one plays TravelingZone2), then the hostess
			// presses her button and the roulette starts; to the next game, only the hostess.
			Objeto("Main Camera",typeof(ElementosPlato),
				Clip("TravelingZone1",2,"ActivarPrimerFoco",2),
				Clip("TravelingZone2",2,"CambiarAzafataPulsador",1.5f,"AnimarOjoAzafata",1.6f,"AnimarPulsadorAzafata",2),
				Clip("TravelingZone3",2),Clip("TravelingZone4",2),
				Clip("TravelingZone5",2,"CambiarAzafataPulsador",1.5f,"AnimarPulsadorAzafata",2));
			Objeto("Main Camera2");
			Objeto("FondoJuegosCategoria");
			foreach (string Nombre in BotonesMenu)
			{
				BotonMenu(Nombre);
			}
			foreach (string Nombre in BotonesCategorias)
			{
				BotonMenu(Nombre);
			}
			Objeto("Atras",typeof(BotonesMenu),Clip("TraerAtras",1),Clip("ApartarAtras",1),Clip("TrainingAtras",1));
			Objeto("Presentador",Clip("ApartarPresentador",1),Clip("TraerPresentador",1),
				Objeto("OjosPresentador",typeof(AnimacionAzafata)),
				Objeto("Boca",typeof(AnimacionBoca)));
			Objeto("SocialF",Objeto("SocialFace",typeof(BotonSocial),Clip("AnimarIcono1",1)));
			Objeto("SocialT",Objeto("SocialTwit",typeof(BotonSocial),Clip("AnimarIcono1",1)));
			Objeto("SocialGC",Objeto("SocialGameCenter",typeof(BotonSocial)));
			Objeto("CompraCerebros",typeof(BotonesCompra),Objeto("Value"));
			Objeto("StoreKitObject",typeof(StoreKitObject));
			Objeto("GCTestObject",typeof(ReceptorMultijugador));
			Objeto("ObjPlato",Varios(1,4,i => Objeto("Pulsador"+i,Objeto("PuntuacionGlobal"),Objeto("PuntuacionJuego"),Objeto("Posicion"))));
			Objeto("AzafataNormal");
			Objeto("AzafataPulsador",
				Objeto("AnimacionOjo",typeof(AnimacionAzafata)),
				Objeto("AnimacionBrazo",typeof(AnimacionAzafata),typeof(ElementosPlato),Clip("AzafataPulsando",1,"PulsandoBotonAzafata",1)));
			Varios(1,4,i => Objeto("FocoPJ_"+i,typeof(ElementosPlato),Clip("EncenderFocos",0.5f,"UltimoFoco",0.5f),Clip("EncenderFocosGanador",1)));
			Varios(1,4,i => Objeto("FocoPJG_"+i,Clip("EncenderFocosGanador",1)));
			Varios(1,4,i => Objeto("PulsadorColor"+i,Clip("Marcadores",1)));
			Varios(1,16,i => Objeto("Pantalla"+i,Clip("EncenderPantalla",0.05f),Objeto("Game",typeof(BotonesMenu)),Objeto("Bloqueado")));
		});
	}
}
