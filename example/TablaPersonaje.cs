using UnityEngine;

/// <summary>
/// The character editor and the stats screen, both loaded from the menu in front of the camera at
/// GameManager.PosicionPrefabsStats.
/// </summary>
public static partial class Tabla
{
	/// <summary>
	/// The editor's buttons; each one carries AccionesBotones, which acts by the button's name.
	/// </summary>
	static readonly string[] BotonesPersonaje={ "CambioSexo","CambioBoca","CambioOjos","CambioPelo","CambioCaras","CambioCejas","CambioNariz","CambioOrejas","CambioRopa","CambioColor","Guradar","Atras" };

	static void RegistrarPersonaje()
	{
		// The editor: CrearPersonaje shows the saved (or a random) character beside it. The buttons'
		// board flips over on a sex change, swapping its texture half-way, and lets the buttons work
		// again at its end. "BotonPulsado/1..8" light the selected part's button.
		Prefab("Prefabs/Escenas/ScenaPersonaje",() => Objeto("ScenaPersonaje",typeof(CrearPersonaje),
			Objeto("InterFace",
				Objeto("BaseBotones2",typeof(AccionesBotones),Clip("CambiarHombre-Mujer",1,"IntercambiarBotonesCostumica",0.5f,"ActiveButtons",1)),
				Varios(0,BotonesPersonaje.Length-1,i => Objeto(BotonesPersonaje[i],typeof(AccionesBotones)))),
			Objeto("BotonPulsado",Varios(1,8,i => Objeto(""+i)))));
		// The stats: the best score of each category and the overall one, counted up; the back
		// button returns to the menu.
		Prefab("Prefabs/Escenas/Stats",() => Objeto("Stats",typeof(StatsManager),
			Objeto("CatPercepcion"),Objeto("CatLogica"),Objeto("CatMemoria"),Objeto("CatCalculo"),Objeto("Global"),
			Objeto("Atras",typeof(BotonStats)),
			Ajustar(o =>
			{
				StatsManager s=o.GetComponent<StatsManager>();
				s.CatPercepcion=o.transform.Find("CatPercepcion").gameObject;
				s.CatLogica=o.transform.Find("CatLogica").gameObject;
				s.CatMemoria=o.transform.Find("CatMemoria").gameObject;
				s.CatCalculo=o.transform.Find("CatCalculo").gameObject;
				s.Global=o.transform.Find("Global").gameObject;
			})));
	}
}
