using UnityEngine;
using Xunit;

/// <summary>
/// The single-player match and what hangs on the end of a game: achievements, the Game Center
/// scores, the rate prompt and the promo pop-up.
/// </summary>
public class PartidaIndividualTests
{
	/// <summary>
	/// A training game of Sumar, started from its screen, with this round score at the time-out.
	/// </summary>
	static Partida JugarSumar(int puntos,Partida p=null)
	{
		if (p==null)
		{
			p=new Partida();
			p.Pulsar("Trainer");
		}
		p.Pulsar("Calculo");
		p.Esperar(1);
		p.Pulsar("Pantalla4/Game");
		p.Esperar(5);
		GameManager.Jugadores[0].SetPuntosJuego(puntos);
		p.Esperar(60);
		return p;
	}

	[Fact]
	public void UnaPartidaJuegaLasCuatroCategoriasNombraAlGanadorYVuelveAlMenu()
	{
		Partida p=new Partida();
		GameCenterBinding.IniciarSesion("G:7");
		p.Pulsar("SinglePlayer");
		Assert.Equal("SinglePlayer",GameManager.TipoJuego);
		Assert.Equal("SinglePlayerExit",Motor.ComponenteSiHay<Animation>(GameObject.Find("SinglePlayer")).UltimoClip);
		System.Collections.Generic.List<string> Jugados=new System.Collections.Generic.List<string>();
		int[] Totales=null;
		for (int s=0;s<420 && BotonesMenu.PantallaMenu!=1;s++)
		{
			p.Esperar(1);
			if (GameManager.Estado=="Jugando" && !Jugados.Contains(GameManager.CategoriaActual+"/"+GameManager.JuegoActual))
			{
				Jugados.Add(GameManager.CategoriaActual+"/"+GameManager.JuegoActual);
				Assert.True(Jugador.EstaDesbloqueado(GameManager.DameIJuego(GameManager.JuegoActual)));
			}
			if (GameObject.Find("ParteGanador")!=null && Totales==null)
			{
				Totales=System.Array.ConvertAll(GameManager.Jugadores,j => j.PuntuacionTotalActual);
				Jugador Ganador=GameManager.GetJuegadorPorPosicion(1);
				Assert.Equal(ScriptAnimaciones.ValorJugadorGanador,Ganador.Id);
				Assert.Equal("1",Partida.Texto("ObjPlato/Pulsador"+(Ganador.Id+1)+"/Posicion"));
				Assert.Equal(Ganador.PuntuacionTotalActual.ToString("00000"),Partida.Texto("ObjPlato/Pulsador"+(Ganador.Id+1)+"/PuntuacionGlobal"));
			}
		}
		Assert.Equal(new[] { "Percepcion","Logica","Memoria","Calculo" },Jugados.ConvertAll(j => j.Split('/')[0]).ToArray());
		Assert.NotNull(Totales);
		Assert.True(System.Array.Exists(Totales,t => t>0));
		// Each game's score goes to its own category's board, and the total with the last game in it.
		Assert.Equal(new[] { "BBShowPercepcion","BBShowLogica","BBShowMemoria","BBShowCalculo","BBShowTotal" },GameCenterBinding.Puntuaciones.ConvertAll(s => s.Split('=')[0]).ToArray());
		Assert.Equal("BBShowTotal="+Totales[0],GameCenterBinding.Puntuaciones[4]);
		Assert.Equal(1,BotonesMenu.PantallaMenu);
		Assert.Contains("SinglePlayer (button, clip SinglePlayer)",p.Mostrar());
		p.SinErrores();
	}

	/// <summary>
	/// Back from a training game the menu reloads; SinglePlayer tapped in the very next frame finds
	/// the new scene's scripts started, as in Unity, and the match plays.
	/// </summary>
	[Fact]
	public void SinglePlayerNadaMasRecargarseElMenuJuegaLaPartida()
	{
		Partida p=JugarSumar(0);
		p.Esperar(18);
		p.Pulsar("Atras");
		p.Pulsar("SinglePlayer");
		p.Esperar(30);
		Assert.Equal("SinglePlayer",GameManager.TipoJuego);
		Assert.Equal("Jugando",GameManager.Estado);
		p.SinErrores();
	}

	[Fact]
	public void UnaPuntuacionQuePasaUnUmbralMuestraElDesafioYLoPublicaUnaVez()
	{
		Partida p=JugarSumar(500);
		Assert.Equal("Graduate in maths",Partida.Texto("AlertDesafio(Clone)/Alert/Titulo"));
		Assert.Equal("+20p",Partida.Texto("AlertDesafio(Clone)/Alert/Puntos"));
		Assert.Equal(new[] { "BBShowCalculo100" },GameCenterBinding.Logros.ToArray());
		p.Esperar(4);
		Assert.Null(GameObject.Find("AlertDesafio(Clone)"));

		// Each type is judged on its own score, whatever score came before it.
		DesafioManager.UpdateScore(2000,"Total");
		DesafioManager.UpdateScore(950,"Calculo");
		Assert.Equal(new[] { "BBShowCalculo100","BBShowCalculo210" },GameCenterBinding.Logros.ToArray());
		DesafioManager.UpdateScore(450,"Memoria");
		Assert.Equal(2,GameCenterBinding.Logros.Count);
		p.SinErrores();
	}

	/// <summary>
	/// The Total thresholds are judged on the total with the game that just ended in it.
	/// </summary>
	[Fact]
	public void UnaPartidaQuePasaUnUmbralTotalMuestraSuDesafioAlAcabar()
	{
		Partida p=JugarSumar(2600);
		Assert.Equal(new[] { "BBShowTotal400" },GameCenterBinding.Logros.FindAll(l => l.StartsWith("BBShowTotal")).ToArray());
		Assert.Contains("AlertDesafio(Clone)/Alert/Titulo: \"Intelligent\"",p.Mostrar());
		p.SinErrores();
	}

	[Fact]
	public void LasPuntuacionesSeEnvianAGameCenterSoloConSesionIniciada()
	{
		JugarSumar(100).Esperar(5);
		Assert.Empty(GameCenterBinding.Puntuaciones);

		Partida p=new Partida();
		GameCenterBinding.IniciarSesion("G:7");
		p.Pulsar("Trainer");
		JugarSumar(100,p).Esperar(5);
		Assert.Equal(2,GameCenterBinding.Puntuaciones.Count);
		Assert.Equal("BBShowCalculo=100",GameCenterBinding.Puntuaciones[0]);
		Assert.Equal("BBShowTotal=100",GameCenterBinding.Puntuaciones[1]);
		p.SinErrores();
	}

	[Fact]
	public void LaPeticionDeValorarSaleTrasBastantesPartidasYSiLaApaga()
	{
		Partida p=new Partida();
		PlayerPrefs.SetInt("JugadasIQShow",10);
		BotonesMenu.CargarMenuIniciado();
		p.Esperar(2);
		p.Pulsar("No");
		p.Esperar(0.1f);
		Assert.Null(GameObject.Find("PfRateApp(Clone)"));
		Assert.Equal(0,PlayerPrefs.GetInt("JugadasIQShow"));

		PlayerPrefs.SetInt("JugadasIQShow",10);
		BotonesMenu.CargarMenuIniciado();
		p.Esperar(2);
		p.Pulsar("Si");
		Assert.Contains("market://details?id=valmetra.com.BrainBattleShow",Motor.Direcciones);
		Assert.Equal(1,PlayerPrefs.GetInt("IQShowRatedAppFree"));

		PlayerPrefs.SetInt("JugadasIQShow",10);
		BotonesMenu.CargarMenuIniciado();
		p.Esperar(2);
		Assert.Null(GameObject.Find("PfRateApp(Clone)"));
		p.SinErrores();
	}

	[Fact]
	public void ElAnuncioDelOtroJuegoSaleTrasDosPartidasYSuBotonLoCierra()
	{
		Partida p=JugarSumar(0);
		p.Esperar(15);
		Assert.Equal(0,PlayerPrefs.GetInt(ShowNewGame.PlayerPrefsGames));
		Assert.Contains("AlertNewGame/Animator/InfoGame [IqShowNewGame]",p.Mostrar("AlertNewGame"));
		p.Pulsar("BtnClose");
		p.Esperar(0.1f);
		Assert.Null(GameObject.Find("AlertNewGame"));
		p.SinErrores();
	}
}
