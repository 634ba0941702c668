/*
 * Tests that drive a simulated game through the Partida harness and read the shared static state
 * of GameManager, SumarManager and BotonesMenu. The end-to-end tests start Sumar from screen 4 of
 * Calculo and wait out the countdown. They then answer by parsing the falling "a+b" texts and
 * follow the clock through game over, the podium and the menu. The other tests call
 * GameManager.SumaAcierto and SumaFallo directly to check the scoring arithmetic.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Training: a category, a game on its screen (Sumar), the countdown, answers, the time-out, the
/// tally and the way back; and the scoring rules that every mini-game rests on.
/// </summary>
public class EntrenamientoTests
{
	/// <summary>
	/// The sums falling in Sumar, as shown ("a+b"), with their results.
	/// </summary>
	static List<int> Sumas()
	{
		// Takes the children of PrefabJuegoActual in hierarchy order, so index 0 is the first sum
		// child. A text "3+4" adds 7.
		List<int> Lista=new List<int>();
		foreach (Transform t in GameObject.Find("PrefabJuegoActual").transform)
		{
			if (t.name=="SumaTxt(Clone)")
			{
				string[] Partes=t.GetComponent<TextMesh>().text.Split('+');
				Lista.Add(int.Parse(Partes[0])+int.Parse(Partes[1]));
			}
		}
		return Lista;
	}

	static Partida EmpezarSumar()
	{
		// Screen 4, game 11. The five-second wait covers the countdown, so the game is in Jugando
		// before any key is pressed.
		Partida p=Partida.EnPantalla("Calculo",4,11);
		p.Pulsar("Pantalla4/Game");
		p.Esperar(5);
		Assert.Equal("Jugando",GameManager.Estado);
		return p;
	}

	static void Teclear(Partida p,int numero)
	{
		// Each digit is sent as its own key press, so 42 presses "4" and then "2".
		foreach (char Cifra in numero.ToString())
		{
			p.Pulsar("PrefabJuegoActual/"+Cifra);
		}
	}

	[Fact]
	public void UnaPartidaDeSumarPuntuaSeAcabaSeCuentaYVuelve()
	{
		Partida p=EmpezarSumar();
		Jugador Yo=GameManager.Jugadores[0];

		Teclear(p,Sumas()[0]);
		// The first hit scores 42, and the player's chip shows it padded to nine digits.
		Assert.Equal(6*7,Yo.PuntuacionJuegoActual);
		Assert.Equal("000000042",Partida.Texto("FichasJugadores/Jugador"+Yo.Posicion+"/Animador/PuntosJuego"));

		p.Esperar(1);
		List<int> Ahora=Sumas();
		// Steps up from '1' until the digit appears in none of the sums on screen. With sums 12
		// and 23, it tries '1', then '2', and picks '3'. That single key is therefore a miss.
		char Imposible='1';
		while (Ahora.Exists(s => s.ToString().IndexOf(Imposible)>=0))
		{
			Imposible++;
		}
		p.Pulsar("PrefabJuegoActual/"+Imposible);
		// The miss takes the round score from 42 back to 0.
		Assert.Equal(0,Yo.PuntuacionJuegoActual);

		Teclear(p,Sumas()[1]);
		int Ronda=Yo.PuntuacionJuegoActual;
		Assert.Equal(42,Ronda);
		// After 30 seconds the rivals have scored and the clock no longer reads 60.
		p.Esperar(30);
		Assert.True(GameManager.Jugadores[1].PuntuacionJuegoActual+GameManager.Jugadores[2].PuntuacionJuegoActual+GameManager.Jugadores[3].PuntuacionJuegoActual>0);
		Assert.NotEqual("60",Partida.Texto("PrefabJuegoActual/Tiempo"));

		p.Esperar(30);
		Assert.Equal("GameOver",GameManager.Estado);
		Assert.Null(GameObject.Find("PrefabJuegoActual"));
		// Slot 11 of the best scores matches this game's id.
		Assert.Equal(Ronda,Yo.MejoresPuntuacionesJuegos[11]);

		// Twelve more seconds reach the podium, where the round score has become the total.
		p.Esperar(12);
		Assert.Equal(Ronda,Yo.PuntuacionTotalActual);
		Assert.Equal(Ronda.ToString("00000"),Partida.Texto("ObjPlato/Pulsador1/PuntuacionGlobal"));
		Assert.Equal(""+Yo.Posicion,Partida.Texto("ObjPlato/Pulsador1/Posicion"));
		Assert.NotNull(GameObject.Find("ParticulasGanador"));

		// Six more seconds return to menu screen 3 with game 11 still selected. Atras then goes
		// back to screen 1.
		p.Esperar(6);
		Assert.Equal(3,BotonesMenu.PantallaMenu);
		Assert.Contains("Pantalla4 [11]",p.Mostrar("Pantalla4"));
		p.Pulsar("Atras");
		p.Esperar(1);
		Assert.Equal(1,BotonesMenu.PantallaMenu);
		Assert.Contains("Trainer (button, clip Trainer)",p.Mostrar());
		p.SinErrores();
	}

	/// <summary>
	/// A second sum answered while the rows still close the gap of the first: once they settle,
	/// every row is one step above the next.
	/// </summary>
	[Fact]
	public void DosAciertosSeguidosDejanLasSumasALaMismaDistancia()
	{
		Partida p=EmpezarSumar();
		Teclear(p,Sumas()[2]);
		p.Esperar(0.4f);
		// The second answer must land while RePos is still true, that is, while the rows are still
		// closing the first gap.
		Assert.True(SumarManager.RePos);
		Teclear(p,Sumas()[3]);
		p.Esperar(3);
		List<float> Alturas=new List<float>();
		foreach (Transform t in GameObject.Find("PrefabJuegoActual").transform)
		{
			if (t.name=="SumaTxt(Clone)")
			{
				Alturas.Add(t.position.y);
			}
		}
		Alturas.Sort();
		for (int i=1;i<Alturas.Count;i++)
		{
			// Every gap between sorted heights must lie within 0.2 of MultiOffset.
			Assert.InRange(Alturas[i]-Alturas[i-1],SumarManager.MultiOffset-0.2f,SumarManager.MultiOffset+0.2f);
		}
		p.SinErrores();
	}

	[Fact]
	public void EnLaSegundaPartidaLasFichasMuestranLosPuntosDeCadaJugadorDesdeLaCuentaAtras()
	{
		Partida p=EmpezarSumar();
		// The 80 seconds cover the whole first game and the return to screen 3. The second start
		// is then checked two seconds into its countdown.
		p.Esperar(80);
		Assert.Equal(3,BotonesMenu.PantallaMenu);
		p.Pulsar("Pantalla4/Game");
		p.Esperar(2);
		foreach (Jugador J in GameManager.Jugadores)
		{
			string Ficha="FichasJugadores/Jugador"+J.Posicion+"/Animador/";
			Assert.Equal(J.PuntuacionJuegoActual.ToString("000000000"),Partida.Texto(Ficha+"PuntosJuego"));
			Assert.Equal(J.PuntuacionTotalActual.ToString("000000000"),Partida.Texto(Ficha+"PuntosGeneral"));
			Assert.Equal(""+J.Posicion,Partida.Texto(Ficha+"Posicion"));
		}
		p.SinErrores();
	}

	[Fact]
	public void UnAciertoSumaLosPuntosDeLaDificultadMasLaRachaEnLosJuegosCombo()
	{
		new Partida();
		GameManager.StartJuego("Entrenamiento","Sumar");
		Jugador Rival=GameManager.Jugadores[1];
		Rival.MiDificultad="Normal";
		Rival.AciertosSeguidos=3;
		// Normal with a streak of 3 gives (8+3)*7 = 77.
		GameManager.SumaAcierto(1,11);
		Assert.Equal((8+3)*7,Rival.PuntuacionJuegoActual);
		Rival.AciertosSeguidos=40;
		GameManager.SumaAcierto(1,11);
		// A streak of 40 is capped at MaximosAciertosSeguidos, and this score adds to the earlier
		// 77.
		Assert.Equal((8+3+8+GameManager.MaximosAciertosSeguidos)*7,Rival.PuntuacionJuegoActual);

		Jugador Otro=GameManager.Jugadores[2];
		Otro.MiDificultad="Facil";
		Otro.AciertosSeguidos=3;
		// Game 16 adds no streak, so Facil with a streak of 3 gives only 2*7 = 14.
		GameManager.SumaAcierto(2,16);
		Assert.Equal(2*7,Otro.PuntuacionJuegoActual);
	}

	[Fact]
	public void UnFalloRestaLosPuntosBajaLaDificultadYLaRachaQuedaEnElUmbral()
	{
		new Partida();
		GameManager.StartJuego("Entrenamiento","Sumar");
		Jugador Rival=GameManager.Jugadores[1];
		Rival.SetPuntosJuego(500);
		Rival.MiDificultad="Dificil";
		Rival.AciertosSeguidos=15;
		// A Dificil miss costs 140, drops one level and leaves a streak of 6. The next miss drops
		// to Facil with a streak of 0, and a third stays at Facil.
		GameManager.SumaFallo(1,11);
		Assert.Equal(500-20*7,Rival.PuntuacionJuegoActual);
		Assert.Equal("Normal",Rival.MiDificultad);
		Assert.Equal(6,Rival.AciertosSeguidos);
		GameManager.SumaFallo(1,11);
		Assert.Equal("Facil",Rival.MiDificultad);
		Assert.Equal(0,Rival.AciertosSeguidos);
		GameManager.SumaFallo(1,11);
		Assert.Equal("Facil",Rival.MiDificultad);
		Assert.Equal(500-(20+8+6)*7,Rival.PuntuacionJuegoActual);
	}

	[Fact]
	public void LaRachaDelUmbralSubeLaDificultadYReiniciaElJuego()
	{
		Partida p=EmpezarSumar();
		Jugador Yo=GameManager.Jugadores[0];
		for (int i=0;i<6;i++)
		{
			// Six hits cycle through indices 0 to 4, with pauses so that each new round is on
			// screen.
			Teclear(p,Sumas()[i%5]);
			p.Esperar(1.5f);
		}
		Assert.Equal("Normal",Yo.MiDificultad);
		Assert.Equal("Normal",SumarManager.Dificult);
		Assert.True(Sumas().TrueForAll(s => s>=22));
		p.SinErrores();
	}

	[Fact]
	public void UnaFichaQueSuperaALaDeArribaCambiaDePuesto()
	{
		EmpezarSumar();
		Jugador Ultimo=GameManager.GetJuegadorPorPosicion(4);
		Jugador Tercero=GameManager.GetJuegadorPorPosicion(3);
		// The last player overtakes the third by 100 points. ActualizarPuntuacion then swaps their
		// positions, their chips and their animations.
		Ultimo.SetPuntosJuego(Tercero.PuntuacionJuegoActual+100);
		GameManager.ActualizarPuntuacion(Ultimo.Id);
		Assert.Equal(3,Ultimo.Posicion);
		Assert.Equal(4,Tercero.Posicion);
		Assert.Equal(""+Ultimo.PuntuacionJuegoActual.ToString("000000000"),Partida.Texto("FichasJugadores/Jugador3/Animador/PuntosJuego"));
		Assert.True(GameObject.Find("FichasJugadores/Jugador3/Animador").animation.IsPlaying("SubirRanking"));
		Assert.True(GameObject.Find("FichasJugadores/Jugador4/Animador").animation.IsPlaying("BajarRanking"));
	}
}
