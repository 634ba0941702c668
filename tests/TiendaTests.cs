/*
 * Each test starts a fresh Partida and taps store buttons by name, then checks the brain count in
 * Fichas, the labels and the IQShowFichas preference. Billing stays unpaid unless
 * IABAndroid.ResponderPagado(true) is called. Then the cancel alert shows and nothing changes. A
 * paid purchase adds the product's brains, and a PurchaseRefund message sent to StoreKitObject
 * takes them back. The unlock tests open Calculo training through EntrenarCalculo and spend
 * PrecioJuegos from the starting 9 brains on the locked first game.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The store: buying brains through the billing stand-in (unpaid unless the test says otherwise),
/// and unlocking a locked training game with brains.
/// </summary>
public class TiendaTests
{
	/// <summary>
	/// Counts every object from Motor.Objetos with exactly this name, so a duplicate alert opened
	/// by a repeated tap counts above one.
	/// </summary>
	static int Cuantos(string nombre)
	{
		return new List<GameObject>(Motor.Objetos()).FindAll(o => o.name==nombre).Count;
	}

	/// <summary>
	/// Training, Calculo: the first screen shows RestarHoras (id 0), locked in the free build.
	/// </summary>
	static Partida EntrenarCalculo()
	{
		// Screen 1 of Calculo with id 0, seed 1.
		Partida p=Partida.EnPantalla("Calculo",1,0);
		Assert.Contains("Pantalla1/Bloqueado [JuegoBloqueado]",p.Mostrar("Pantalla1"));
		return p;
	}

	[Fact]
	public void UnaCompraSinPagarSeCancelaYLosCerebrosNoCambian()
	{
		Partida p=new Partida();
		p.Pulsar("CompraCerebros");
		// A second tap must not stack another offers alert. The label shows the starting 9 brains.
		p.Pulsar("CompraCerebros");
		Assert.Equal(1,Cuantos("AlertaCompra"));
		Assert.Equal("9",Partida.Texto("AlertaCompra/Alerta/Value"));

		p.Pulsar("Compra1");
		// The request goes to Salida with the product id. Unpaid, the cancel alert appears and the
		// waiting alert plays QuitarEspera. That alert is gone after 1.1 seconds and the brains
		// stay at 9.
		Assert.Contains("purchaseProduct "+Compras.PagoCerebrosCoins1,p.Salida.ToString());
		Assert.NotNull(GameObject.Find("CompraCancelada"));
		Assert.True(GameObject.Find("EsperandoCompra/Alerta").animation.IsPlaying("QuitarEspera"));
		p.Esperar(1.1f);
		Assert.Null(GameObject.Find("EsperandoCompra"));
		Assert.Equal(9,GameManager.Jugadores[0].Fichas);
		Assert.Equal("9",Partida.Texto("CompraCerebros/Value"));

		// A second purchase while the first waiting alert is still going leaves one waiting alert,
		// which keeps the offers open until CerrarEspera closes it.
		p.Pulsar("Compra2");
		p.Pulsar("Compra3");
		p.Esperar(1.1f);
		p.Pulsar("CerrarCompra");
		p.Esperar(1.1f);
		Assert.NotNull(GameObject.Find("AlertaCompra"));
		p.Pulsar("CerrarEspera");
		p.Esperar(1.1f);
		Assert.Null(GameObject.Find("EsperandoCompra"));
		p.Pulsar("CerrarCompra");
		p.Esperar(1.1f);
		Assert.Null(GameObject.Find("AlertaCompra"));
		Assert.Equal(9,GameManager.Jugadores[0].Fichas);
		p.SinErrores();
	}

	[Fact]
	public void UnaCompraPagadaSumaLosCerebrosDelProductoYSuDevolucionLosQuita()
	{
		Partida p=new Partida();
		IABAndroid.ResponderPagado(true);
		Jugador Yo=GameManager.Jugadores[0];
		// Brains for Compra1 to Compra6. They sum to 10+45+110+220+550+5500 = 6435, hence 9+6435 =
		// 6444 below.
		int[] Cerebros={ 10,45,110,220,550,5500 };
		p.Pulsar("CompraCerebros");
		for (int i=1;i<=6;i++)
		{
			int Antes=Yo.Fichas;
			p.Pulsar("Compra"+i);
			Assert.Equal(Antes+Cerebros[i-1],Yo.Fichas);
			Assert.NotNull(GameObject.Find("CompraRealizada"));
			p.Esperar(1.1f);
			Assert.Null(GameObject.Find("EsperandoCompra"));
		}
		// The new total shows in both labels and is saved to IQShowFichas.
		Assert.Equal(9+6435,Yo.Fichas);
		Assert.Equal(""+(9+6435),Partida.Texto("AlertaCompra/Alerta/Value"));
		Assert.Equal(""+(9+6435),Partida.Texto("CompraCerebros/Value"));
		Assert.Equal(9+6435,PlayerPrefs.GetInt("IQShowFichas"));

		// Refunding the third product removes its 110 brains: 6444-110 = 6334, also in the
		// preference.
		GameObject.Find("StoreKitObject").SendMessage("PurchaseRefund",Compras.PagoCerebrosCoins3);
		Assert.Equal(9+6435-110,Yo.Fichas);
		Assert.Equal(9+6435-110,PlayerPrefs.GetInt("IQShowFichas"));
		p.SinErrores();
	}

	[Fact]
	public void ConCerebrosSeDesbloqueaUnJuegoQueQuedaGuardadoYNoSeJuegaSolo()
	{
		Partida p=EntrenarCalculo();
		p.Pulsar("Pantalla1/Game");
		// The unlock alert names game 0 and shows the current 9 brains.
		string Alerta=p.Mostrar("CompraJuego");
		Assert.Contains("CompraJuego/Alerta/Juego [0]",Alerta);
		Assert.Contains("CompraJuego/Alerta/Value: \"9\"",Alerta);

		p.Pulsar("ModeGame1");
		Assert.Equal(9-GameManager.PrecioJuegos,GameManager.Jugadores[0].Fichas);
		Assert.True(Jugador.EstaDesbloqueado(0));
		// The lock overlay on the screen switches from JuegoBloqueado to the trns texture once the
		// game is paid.
		Assert.Contains("Pantalla1/Bloqueado [trns]",p.Mostrar("Pantalla1"));
		Assert.NotNull(GameObject.Find("CompraRealizada"));
		// After five seconds the alert and the game prefab are gone and the menu stays on screen
		// 3, so buying a game does not start it.
		p.Esperar(5);
		Assert.Null(GameObject.Find("CompraJuego"));
		Assert.Null(GameObject.Find("PrefabJuegoActual"));
		Assert.Equal(3,BotonesMenu.PantallaMenu);
		p.Pulsar("Atras");
		p.Esperar(1);
		Assert.Equal(""+(9-GameManager.PrecioJuegos),Partida.Texto("CompraCerebros/Value"));

		// The next start reads the unlocks from the preferences.
		GameManager.Juegos[0].Activado=false;
		// Clearing Activado and then reloading shows that the unlock comes from
		// MisJuegosDesbloqueados, whose first character is "1" for game 0.
		Jugador.CargarJuegosDesbloqueados();
		Assert.True(Jugador.EstaDesbloqueado(0));
		Assert.StartsWith("1",PlayerPrefs.GetString("MisJuegosDesbloqueados"));
		p.SinErrores();
	}

	[Fact]
	public void SinCerebrosBastantesSeAbreLaCompraDeCerebrosYElJuegoSigueBloqueado()
	{
		Partida p=EntrenarCalculo();
		// One brain short of the price.
		GameManager.Jugadores[0].Fichas=GameManager.PrecioJuegos-1;
		p.Pulsar("Pantalla1/Game");
		// With too few brains, ModeGame1 opens the brain store, showing the count, and spends
		// nothing.
		p.Pulsar("ModeGame1");
		Assert.Equal(""+(GameManager.PrecioJuegos-1),Partida.Texto("AlertaCompra/Alerta/Value"));
		Assert.False(Jugador.EstaDesbloqueado(0));
		Assert.Equal(GameManager.PrecioJuegos-1,GameManager.Jugadores[0].Fichas);
		p.Pulsar("CerrarCompra");
		p.Pulsar("CerrarCompraJuego");
		p.Esperar(1.1f);
		Assert.Null(GameObject.Find("AlertaCompra"));
		Assert.Null(GameObject.Find("CompraJuego"));

		p.Pulsar("Pantalla1/Game");
		p.Pulsar("ModeGame2");
		Assert.StartsWith("market://",Motor.Direcciones[Motor.Direcciones.Count-1]);
		p.Esperar(1.1f);
		Assert.Null(GameObject.Find("CompraJuego"));
		Assert.Contains("Pantalla1/Bloqueado [JuegoBloqueado]",p.Mostrar("Pantalla1"));
		p.SinErrores();
	}
}
