using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Multiplayer over Game Center: the match (announcements, the server's election, robots, the start
/// with the server's unlocks), the end of a game moving the server to the next category, pranks
/// sent and received, and the messages the game ignores. The test plays Game Center's part as the
/// host's "match" and "peer" commands do.
/// </summary>
public class MultijugadorTests
{
	/// <summary>
	/// A peer's character, as its announcement carries it.
	/// </summary>
	const string Cadena="01010904030108000103000101";

	static List<string> Enviados
	{
		get { return GameCenterMultiplayerBinding.Enviados; }
	}

	static string Ultimo()
	{
		return Enviados[Enviados.Count-1];
	}

	/// <summary>
	/// A fresh start signed in with that id; Game Center finds a match with one other player
	/// (G:101).
	/// </summary>
	static Partida Emparejar(string miId)
	{
		Partida p=new Partida();
		GameCenterBinding.IniciarSesion(miId);
		Assert.True(Anfitrion.Ejecutar("match 1"));
		return p;
	}

	static void Recibir(string mensaje)
	{
		Assert.True(Anfitrion.Ejecutar("peer "+mensaje));
	}

	[Fact]
	public void UnaPartidaDeDosSeAnunciaEligeServidorYEmpiezaConLosJuegosDelServidor()
	{
		Partida p=Emparejar("G:100");
		Assert.Equal(new List<string> { "SoyTuEnemigo|G:100|"+GameManager.Jugadores[0].Person.CadenaTexto },Enviados);
		Assert.NotNull(GameObject.Find("MultiLoad"));

		Recibir("SoyTuEnemigo|G:101|"+Cadena);
		Jugador Rival=GameManager.Jugadores[1];
		Assert.Equal("G:101",Rival.IdentificadorMutiplayer);
		Assert.Equal("101",Rival.Nombre);
		Assert.True(Rival.Servidor);
		Assert.False(GameManager.Jugadores[0].Servidor);
		Assert.Single(Enviados);
		Recibir("SoyTuEnemigo|2|01020105030308090507020001");
		Recibir("SoyTuEnemigo|3|01070303030200000600010103");
		Assert.Equal("3",GameManager.Jugadores[3].IdentificadorMutiplayer);

		// The server unlocks only Dividir2 (13), which this free build has locked: the roulette
		// picks it all the same. Its events are not on this branch, so it is started here.
		Recibir("ComenzamosMultiplayerConJuego|G:101|50|000000000000010000000000000000");
		Assert.Null(GameObject.Find("MultiLoad"));
		Assert.Equal("MultiPlayer",GameManager.TipoJuego);
		Assert.Equal("Percepcion",GameManager.CategoriaActual);
		Assert.Equal(new List<string> { "1","2","3","9","12","13","17","23" },Partida.Pantallas().GetRange(0,8));
		MovimientoJuegos.IniciarSeleccionJuego();
		for (int i=0;i<100 && Partida.Pantallas().FindAll(t => t!="trns").Count>1;i++)
		{
			p.Esperar(0.1f);
		}
		Assert.Equal(new List<string> { "13" },Partida.Pantallas().FindAll(t => t!="trns"));
		p.SinErrores();
	}

	[Fact]
	public void TrasVolverAlMenuUnaNuevaPartidaSeAnunciaUnaSolaVez()
	{
		Partida p=new Partida();
		BotonesMenu.CargarMenuIniciado();
		p.Esperar(1);
		BotonesMenu.CargarMenuIniciado();
		p.Esperar(1);
		GameCenterBinding.IniciarSesion("G:100");
		Assert.True(Anfitrion.Ejecutar("match 1"));
		Assert.Single(Enviados);
		p.SinErrores();
	}

	[Fact]
	public void AlAcabarTodosLosHumanosElServidorPasaALaSiguienteCategoria()
	{
		Partida p=Emparejar("G:1000");
		Recibir("SoyTuEnemigo|G:101|"+Cadena);
		Assert.True(GameManager.Jugadores[0].Servidor);
		Assert.True(GameManager.Jugadores[2].Robot && GameManager.Jugadores[3].Robot);
		Assert.StartsWith("SoyTuEnemigo|2|",Enviados[1]);
		Assert.StartsWith("SoyTuEnemigo|3|",Enviados[2]);
		Assert.Matches("^ComenzamosMultiplayerConJuego\\|G:1000\\|\\d+\\|"+GameManager.JuegosActivadoPorDefectoFree+"$",Enviados[3]);

		// The first game is a Percepcion one, whose prefab is not on this branch: it ends as its
		// manager ends it at 0 s.
		GameManager.JuegoActual="Topos";
		GameManager.GameOver();
		Assert.Equal("Finalizado|G:1000|0",Ultimo());
		Assert.Equal("Percepcion",GameManager.CategoriaActual);

		Recibir("Finalizado|G:101|35");
		Assert.Matches("^AnimacionCategoriaConJuego\\|G:1000\\|\\d+\\|"+GameManager.JuegosActivadoPorDefectoFree+"$",Ultimo());
		Assert.Equal("Logica",GameManager.CategoriaActual);
		p.Esperar(12);
		Assert.Equal(35,GameManager.Jugadores[1].PuntuacionTotalActual);
		Assert.Equal("00035",Partida.Texto("ObjPlato/Pulsador2/PuntuacionGlobal"));
		for (int i=0;i<100 && Partida.Pantallas()[0]!="5";i++)
		{
			p.Esperar(0.1f);
		}
		Assert.Equal(new List<string> { "5","8","18","20","21","25" },Partida.Pantallas().GetRange(0,6));
		Assert.Equal(4,BotonesMenu.PantallaMenu);
		p.SinErrores();
	}

	[Fact]
	public void UnaBromaCuestaUnCerebroSeEnviaYLaRecibidaSeJuegaYSeAcaba()
	{
		Partida p=Emparejar("G:1000");
		Recibir("SoyTuEnemigo|G:101|"+Cadena);
		GameManager.ComenzarSiguienteJuegoConNombre("Calculo","Sumar");
		p.Esperar(4);
		Assert.Equal("Jugando",GameManager.Estado);
		Jugador Yo=GameManager.Jugadores[0];
		Jugador Rival=GameManager.Jugadores[1];

		Recibir("SetPuntos|G:101|7");
		Assert.Equal(7,Rival.PuntuacionJuegoActual);
		Assert.Equal("000000007",Partida.Texto("FichasJugadores/Jugador"+Rival.Posicion+"/Animador/PuntosJuego"));

		p.Pulsar("FichasJugadores/Jugador"+Rival.Posicion);
		Assert.Equal("X9",Partida.Texto("BromasMenu/BromaPref/Por"));
		p.Pulsar("BromasMenu/BromaPref/Broma2");
		Assert.Equal("Broma|G:1000|G:101|1",Ultimo());
		Assert.Equal(8,Yo.Fichas);
		p.Esperar(1);
		Assert.Null(GameObject.Find("BromasMenu"));

		// Broma5 forces a miss on this player, then tells the others it is over.
		Yo.SetPuntosJuego(100);
		Recibir("Broma|G:101|G:1000|5");
		Assert.NotNull(GameObject.Find("Broma5"));
		Assert.Equal(5,Rival.Broma);
		Recibir("Broma|G:101|G:1000|4");
		Assert.Null(GameObject.Find("Broma4"));
		p.Esperar(1);
		Assert.Equal(100-6*7,Yo.PuntuacionJuegoActual);
		Assert.Contains("SetPuntos|G:1000|58",Enviados);
		p.Esperar(1.5f);
		Assert.Single(Enviados.FindAll(m => m=="FinBroma|G:1000"));
		Assert.Null(GameObject.Find("Broma5"));
		Recibir("Broma|G:101|G:1000|2");
		Assert.NotNull(GameObject.Find("Broma2"));
		Recibir("FinBroma|G:101");
		Assert.Equal(0,Rival.Broma);

		// A prank aimed at someone else is not played here.
		Recibir("Broma|G:101|2|3");
		Assert.Null(GameObject.Find("Broma3"));

		Yo.Fichas=0;
		p.Pulsar("FichasJugadores/Jugador"+Rival.Posicion);
		Assert.NotNull(GameObject.Find("EnoughBrains"));
		Assert.Null(GameObject.Find("BromasMenu"));
		p.SinErrores();
	}

	[Fact]
	public void SeIgnoranLosMensajesPropiosIncompletosOConNumerosMalos()
	{
		Partida p=Emparejar("G:100");
		string[] Ignorados=
		{
			"SoyTuEnemigo|G:100|"+Cadena,
			"SoyTuEnemigo|G:101",
			"SoyTuEnemigo",
			"ComenzamosMultiplayerConJuego|G:101|50",
			"ComenzamosMultiplayerConJuego|G:101|cincuenta|111111111111111111111111111111",
			"AnimacionCategoriaConJuego|G:101|50",
		};
		foreach (string Mensaje in Ignorados)
		{
			Recibir(Mensaje);
		}
		Assert.Equal(1,GameManager.JugadoresMultiplayer);
		Assert.NotEqual("MultiPlayer",GameManager.TipoJuego);
		Assert.Equal(1,BotonesMenu.PantallaMenu);

		Recibir("SoyTuEnemigo|G:101|"+Cadena);
		Jugador Rival=GameManager.Jugadores[1];
		Assert.Equal("G:101",Rival.IdentificadorMutiplayer);
		string[] IgnoradosEnPartida=
		{
			"SetPuntos|G:101|mucho",
			"SetPuntos|G:101",
			"SetPuntos|G:555|40",
			"Finalizado|G:101|",
			"Broma|G:101|G:100",
			"Broma|G:101|G:100|cinco",
			"Broma|G:100|G:100|1",
		};
		foreach (string Mensaje in IgnoradosEnPartida)
		{
			Recibir(Mensaje);
		}
		Assert.Equal(0,Rival.PuntuacionJuegoActual);
		Assert.NotEqual("Finalizado",Rival.Estado);
		Assert.Equal(0,Rival.Broma);
		Assert.Null(GameObject.Find("Broma1"));
		Assert.Single(Enviados);
		p.SinErrores();
	}
}
