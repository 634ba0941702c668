/*
 * Each Percepcion mini-game is driven the same way here: Jugar opens the training screen through
 * Partida.EnPantalla, unlocks the game if it is locked, and Otra taps the screen's Game button and
 * polls until GameManager.Estado reads "Jugando". Per-game helpers then read the running prefab's
 * children under "PrefabJuegoActual" by name prefix and by texture name. They pick what a player
 * would tap for a right or a wrong answer and tap it through Partida.Pulsar. The tests check the
 * first player's round score, difficulty and what is on screen. Acabar lets the clock run out, so
 * that a second Otra can show what carries over into the next game.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The Percepcion mini-games played from the training screens (Pantalla1..8 show ids 1, 2, 3, 9,
/// 12, 13, 17, 23): a right answer and a wrong one in each, then each game's rules, read from the
/// screen as a person would.
/// </summary>
public class PercepcionTests
{
	/// <summary>
	/// Read on every use, so it sees whatever Jugadores array the current Partida left in
	/// GameManager.
	/// </summary>
	static Jugador Yo
	{
		get { return GameManager.Jugadores[0]; }
	}

	/// <summary>
	/// Training, Percepcion, the game's screen and its "Game" button, then the countdown until the
	/// game runs. A game the free build keeps locked is unlocked first, as buying it in the store
	/// does.
	/// </summary>
	static Partida Jugar(int pantalla,int id,int semilla=1)
	{
		Partida p=Partida.EnPantalla("Percepcion",pantalla,id,semilla);
		// The unlock comes after EnPantalla has asserted that the screen shows this id, and before
		// the Game button is tapped. Ids that are already unlocked are left as they are.
		if (!Jugador.EstaDesbloqueado(id))
		{
			Jugador.DesbloquearJuego(id);
		}
		Otra(p,pantalla);
		return p;
	}

	/// <summary>
	/// Plays the game on that screen (again) and waits for the end of the countdown.
	/// </summary>
	static void Otra(Partida p,int pantalla)
	{
		p.Pulsar("Pantalla"+pantalla+"/Game");
		// Polls at most 100 times at 0.1 s, so the countdown gets up to 10 s of game time. If the
		// game is still not playing by then, the assert below fails.
		for (int i=0;i<100 && GameManager.Estado!="Jugando";i++)
		{
			p.Esperar(0.1f);
		}
		Assert.Equal("Jugando",GameManager.Estado);
	}

	/// <summary>
	/// Lets the time run out and waits for the tally and the way back to the screens.
	/// </summary>
	static void Acabar(Partida p)
	{
		// A single 80 s step, with no polling. The clock and the tally must both finish inside it.
		p.Esperar(80);
		Assert.Equal(3,BotonesMenu.PantallaMenu);
	}

	static string Dibujo(Transform t)
	{
		// A picture is identified only by its main texture's name, and every helper below compares
		// pictures this way.
		return t.renderer.material.mainTexture.name;
	}

	static string Dibujo(string ruta)
	{
		// A path that finds nothing makes GameObject.Find return null, so this line throws instead
		// of returning a value.
		return Dibujo(GameObject.Find(ruta).transform);
	}

	/// <summary>
	/// The objects of the running game whose name starts so.
	/// </summary>
	static List<Transform> EnJuego(string nombre)
	{
		List<Transform> Lista=new List<Transform>();
		// Iterating a Transform walks only its direct children. An empty prefix matches every
		// child, which Cubiletes relies on.
		foreach (Transform t in GameObject.Find("PrefabJuegoActual").transform)
		{
			if (t.name.StartsWith(nombre))
			{
				Lista.Add(t);
			}
		}
		return Lista;
	}

	/// <summary>
	/// How many times each picture is on the pictures given.
	/// </summary>
	static Dictionary<string,int> Cuenta(List<Transform> caras)
	{
		Dictionary<string,int> Veces=new Dictionary<string,int>();
		foreach (Transform t in caras)
		{
			string Cara=Dibujo(t);
			// Example: faces A, B, A give {A:2, B:1}.
			Veces[Cara]=Veces.ContainsKey(Cara) ? Veces[Cara]+1 : 1;
		}
		return Veces;
	}

	// ---- 1 OrdenarBolas ----

	/// <summary>
	/// The balloons on screen, from the smallest number to the largest.
	/// </summary>
	static List<string> GlobosDeMenorAMayor()
	{
		List<string> Globos=new List<string>();
		// Probes Globo0 to Globo10 and skips the missing ones, so only balloons still on screen
		// are listed.
		for (int i=0;i<=10;i++)
		{
			if (GameObject.Find("Globo"+i)!=null)
			{
				Globos.Add("Globo"+i+"/Base");
			}
		}
		// Orders by the number in each balloon's Value text. int.Parse throws if that text is not
		// a number.
		Globos.Sort((a,b) => Numero(a).CompareTo(Numero(b)));
		return Globos;
	}

	static int Numero(string globo)
	{
		return int.Parse(Partida.Texto(globo+"/Value"));
	}

	static void ExplotarEnOrden(Partida p)
	{
		foreach (string Globo in GlobosDeMenorAMayor())
		{
			p.Pulsar(Globo);
		}
		// Gives the game 0.6 s after the last tap before the caller reads the balloons again.
		p.Esperar(0.6f);
	}

	[Fact]
	public void OrdenarBolasPuntuaLosGlobosEnOrdenYRestaElQueSeSalta()
	{
		Partida p=Jugar(1,1);
		p.Esperar(0.1f);
		ExplotarEnOrden(p);
		Assert.Equal(8*7,Yo.PuntuacionJuegoActual);

		// Tapping the second-smallest balloon skips the smallest. That must drop the score back to
		// 0 and leave no balloon.
		p.Pulsar(GlobosDeMenorAMayor()[1]);
		Assert.Equal(0,Yo.PuntuacionJuegoActual);
		Assert.Empty(GlobosDeMenorAMayor());
		p.SinErrores();
	}

	[Fact]
	public void OrdenarBolasConLaRachaSalenMasGlobosDistintos()
	{
		Partida p=Jugar(1,1);
		p.Esperar(0.1f);
		for (int i=0;i<9;i++)
		{
			List<string> Globos=GlobosDeMenorAMayor();
			// Expected balloon count by difficulty: Facil 3 to 5, Normal 5 to 7, anything else 7
			// to 9.
			int Minimo=Yo.MiDificultad=="Facil" ? 3 : Yo.MiDificultad=="Normal" ? 5 : 7;
			Assert.InRange(Globos.Count,Minimo,Minimo+2);
			for (int j=1;j<Globos.Count;j++)
			{
				// A strict order means no two balloons share a number.
				Assert.True(Numero(Globos[j-1])<Numero(Globos[j]));
			}
			ExplotarEnOrden(p);
		}
		Assert.Equal("Dificil",Yo.MiDificultad);
		p.SinErrores();
	}

	[Fact]
	public void OrdenarBolasUnaSerieDejadaAMediasNoCuentaEnLaPartidaSiguiente()
	{
		Partida p=Jugar(1,1);
		p.Esperar(0.1f);
		// Pops one balloon only, so the set is half done when the clock runs out.
		p.Pulsar(GlobosDeMenorAMayor()[0]);
		Acabar(p);

		Otra(p,1);
		p.Esperar(0.6f);
		int Antes=Yo.PuntuacionJuegoActual;
		// A full ordered set in the new game must add the same amount as in a fresh game, so the
		// earlier pop is not carried over.
		ExplotarEnOrden(p);
		Assert.Equal(Antes+8*7,Yo.PuntuacionJuegoActual);
		p.SinErrores();
	}

	// ---- 2 Topos ----

	static List<string> Dianas()
	{
		// Read on every call, so a new set of targets is picked up as soon as it shows.
		return new List<string> { Dibujo("PrefabJuegoActual/Topo1"),Dibujo("PrefabJuegoActual/Topo2"),Dibujo("PrefabJuegoActual/Topo3") };
	}

	/// <summary>
	/// A mole on screen whose face is a target not hit yet (or, acertar false, no target), or null.
	/// </summary>
	static Transform Topo(bool acertar,List<string> golpeadas)
	{
		foreach (Transform t in EnJuego("Topito"))
		{
			string Cara=Dibujo(t.Find("Cara"));
			// With acertar true a face must be a target not in golpeadas. With false it must be
			// any non-target face, since Fallar passes an empty list.
			if (Dianas().Contains(Cara)==acertar && !golpeadas.Contains(Cara))
			{
				return t;
			}
		}
		return null;
	}

	/// <summary>
	/// Waits for a mole with a target not hit yet and hits it.
	/// </summary>
	static void Golpear(Partida p,List<string> golpeadas)
	{
		Transform t=Topo(true,golpeadas);
		// Waits up to 50 × 0.1 s = 5 s. If no mole comes, t stays null and t.Find throws.
		for (int i=0;i<50 && t==null;i++)
		{
			p.Esperar(0.1f);
			t=Topo(true,golpeadas);
		}
		// The face is recorded before the tap, so the next Golpear in the same set looks for a
		// different target.
		golpeadas.Add(Dibujo(t.Find("Cara")));
		p.Pulsar("PrefabJuegoActual/"+t.name+"/Cara");
	}

	[Fact]
	public void ToposPuntuaAlGolpearLasTresCarasYRestaConOtraCara()
	{
		Partida p=Jugar(2,2);
		List<string> Golpeadas=new List<string>();
		for (int i=0;i<3;i++)
		{
			// The score must stay at 0 until the third target of the set is hit.
			Assert.Equal(0,Yo.PuntuacionJuegoActual);
			Golpear(p,Golpeadas);
		}
		Assert.Equal(2*7,Yo.PuntuacionJuegoActual);

		Fallar(p);
		Assert.Equal(0,Yo.PuntuacionJuegoActual);
		p.SinErrores();
	}

	/// <summary>
	/// Waits for a mole with no target face and hits it.
	/// </summary>
	static void Fallar(Partida p)
	{
		Transform Otro=Topo(false,new List<string>());
		for (int i=0;i<50 && Otro==null;i++)
		{
			p.Esperar(0.1f);
			Otro=Topo(false,new List<string>());
		}
		p.Pulsar("PrefabJuegoActual/"+Otro.name+"/Cara");
	}

	[Fact]
	public void ToposCadaTandaPuntuaTrasTresGolpesSuyosTambienTrasUnFallo()
	{
		// With seed 3 a set is drawn that holds the face just hit again, later in its list.
		Partida p=Jugar(2,2,3);
		List<string> Golpeadas=new List<string>();
		Golpear(p,Golpeadas);
		Fallar(p);
		for (int Tanda=0;Tanda<6;Tanda++)
		{
			int Antes=Yo.PuntuacionJuegoActual;
			// Cleared for each set, so targets hit in an earlier set count as new targets again.
			Golpeadas.Clear();
			Golpear(p,Golpeadas);
			Golpear(p,Golpeadas);
			Assert.Equal(Antes,Yo.PuntuacionJuegoActual);
			Golpear(p,Golpeadas);
			Assert.True(Yo.PuntuacionJuegoActual>Antes);
		}
		p.SinErrores();
	}

	[Fact]
	public void ToposUnaCaraYaGolpeadaNoCuentaComoFallo()
	{
		Partida p=Jugar(2,2);
		List<string> Golpeadas=new List<string>();
		Golpear(p,Golpeadas);
		Transform Repetida=null;
		// Up to 300 × 0.1 s = 30 s to wait for a mole that shows a face already hit.
		for (int i=0;i<300 && Repetida==null;i++)
		{
			p.Esperar(0.1f);
			Repetida=EnJuego("Topito").Find(t => Golpeadas.Contains(Dibujo(t.Find("Cara"))));
		}
		// This repeat tap must count as neither hit nor miss. The two hits after it then complete
		// the set.
		p.Pulsar("PrefabJuegoActual/"+Repetida.name+"/Cara");
		Golpear(p,Golpeadas);
		Golpear(p,Golpeadas);
		Assert.Equal(2*7,Yo.PuntuacionJuegoActual);
		p.SinErrores();
	}

	static int SemillaTopos=6;

	[Fact]
	public void ToposCadaTandaTraeUnaCaraPorGolpearYLaGolpeadaSeOscurece()
	{
		Partida p=Jugar(2,2);
		List<string> Golpeadas=new List<string>();
		Golpear(p,Golpeadas);
		Golpear(p,Golpeadas);
		int Oscuras=0;
		for (int i=1;i<=3;i++)
		{
			GameObject Diana=GameObject.Find("PrefabJuegoActual/Topo"+i);
			// Only the targets already hit are checked. A red channel under 0.5 counts as
			// darkened.
			if (Golpeadas.Contains(Dibujo(Diana.transform)))
			{
				Assert.True(Diana.renderer.material.color.r<0.5f);
				Oscuras++;
			}
		}
		Assert.Equal(2,Oscuras);
		// Over six 2 s waits, a mole with a target that has not been hit must be on screen every
		// time.
		for (int i=0;i<6;i++)
		{
			Assert.NotNull(Topo(true,Golpeadas));
			p.Esperar(2);
		}
		p.SinErrores();
	}

	[Fact]
	public void ToposLaPartidaSiguientePideOtraVezTresCaras()
	{
		Partida p=Jugar(2,2);
		List<string> Golpeadas=new List<string>();
		Golpear(p,Golpeadas);
		Golpear(p,Golpeadas);
		Acabar(p);

		Otra(p,2);
		int Antes=Yo.PuntuacionJuegoActual;
		// Two hits in the new game leave the score as it was. The third completes the set, so the
		// two hits from the previous game do not count toward it.
		Golpeadas.Clear();
		Golpear(p,Golpeadas);
		Golpear(p,Golpeadas);
		Assert.Equal(Antes,Yo.PuntuacionJuegoActual);
		Golpear(p,Golpeadas);
		Assert.Equal(Antes+2*7,Yo.PuntuacionJuegoActual);
		p.SinErrores();
	}

	// ---- 3 VerHayMas ----

	/// <summary>
	/// The button of the kind shown most (or, acertar false, of another kind).
	/// </summary>
	static string BotonHayMas(bool acertar)
	{
		// Only a strictly greater count replaces Mas, so on a tie the kind met first in the
		// dictionary stays.
		Dictionary<string,int> Veces=Cuenta(Caras("Topito"));
		string Mas=null;
		foreach (KeyValuePair<string,int> Par in Veces)
		{
			if (Mas==null || Par.Value>Veces[Mas])
			{
				Mas=Par.Key;
			}
		}
		foreach (Transform t in EnJuego("BtnTopo"))
		{
			// Buttons are matched by their Cara texture. With acertar false, the first button of
			// any other kind is returned.
			if ((Dibujo(t.Find("Cara"))==Mas)==acertar)
			{
				return "PrefabJuegoActual/"+t.name;
			}
		}
		return null;
	}

	static List<Transform> Caras(string nombre)
	{
		List<Transform> Lista=new List<Transform>();
		foreach (Transform t in EnJuego(nombre))
		{
			Lista.Add(t.Find("Cara"));
		}
		return Lista;
	}

	[Fact]
	public void VerHayMasPuntuaElBotonDeLoQueMasSaleYRestaOtro()
	{
		Partida p=Jugar(3,3);
		p.Esperar(0.3f);
		p.Pulsar(BotonHayMas(true));
		Assert.Equal(5*7,Yo.PuntuacionJuegoActual);

		p.Esperar(0.3f);
		p.Pulsar(BotonHayMas(false));
		Assert.Equal(0,Yo.PuntuacionJuegoActual);
		p.SinErrores();
	}

	[Fact]
	public void VerHayMasTieneUnBotonPorClaseYUnaSolaClaseQueMasSale()
	{
		Partida p=Jugar(3,3);
		for (int i=0;i<8;i++)
		{
			p.Esperar(0.3f);
			Dictionary<string,int> Veces=Cuenta(Caras("Topito"));
			Dictionary<string,int> Botones=Cuenta(Caras("BtnTopo"));
			// Checking 2 to 4 kinds first guarantees that Cuentas has the two entries the strict
			// top-count check below reads.
			Assert.InRange(Veces.Count,2,4);
			Assert.Equal(new SortedSet<string>(Veces.Keys),new SortedSet<string>(Botones.Keys));
			List<int> Cuentas=new List<int>(Veces.Values);
			Cuentas.Sort();
			Assert.True(Cuentas[Cuentas.Count-1]>Cuentas[Cuentas.Count-2]);
			int Antes=Yo.PuntuacionJuegoActual;
			p.Pulsar(BotonHayMas(true));
			Assert.True(Yo.PuntuacionJuegoActual>Antes);
		}
		p.SinErrores();
	}

	// ---- 9 Trileros ----

	/// <summary>
	/// The cups (visible ones) that a pearl is shown on.
	/// </summary>
	static List<string> CubiletesConPerla()
	{
		List<string> Lista=new List<string>();
		// Pearls are found by the name "Perla(Clone)". A cup counts when its x and y are both
		// within 0.01 of a pearl's; z is ignored.
		foreach (GameObject Perla in Motor.Objetos())
		{
			if (Perla.name!="Perla(Clone)")
			{
				continue;
			}
			foreach (Transform Cubilete in Cubiletes())
			{
				if (Mathf.Abs(Cubilete.position.x-Perla.transform.position.x)<0.01f && Mathf.Abs(Cubilete.position.y-Perla.transform.position.y)<0.01f)
				{
					Lista.Add(Cubilete.name);
				}
			}
		}
		return Lista;
	}

	static List<Transform> Cubiletes()
	{
		List<Transform> Lista=new List<Transform>();
		foreach (Transform t in EnJuego(""))
		{
			// Only cups with an enabled renderer count, so cups not drawn are left out of picks
			// and counts.
			if (t.name.Contains("Cube") && t.renderer.enabled)
			{
				Lista.Add(t);
			}
		}
		return Lista;
	}

	/// <summary>
	/// Waits until the cups stop and a pick is taken.
	/// </summary>
	static void EsperarEleccion(Partida p)
	{
		// Waits up to 15 s for TrilerosManager.EstadoInterno to reach "Eligiendo".
		for (int i=0;i<150 && TrilerosManager.EstadoInterno!="Eligiendo";i++)
		{
			p.Esperar(0.1f);
		}
		Assert.Equal("Eligiendo",TrilerosManager.EstadoInterno);
	}

	/// <summary>
	/// Waits for the next round's pearls.
	/// </summary>
	static void EsperarPerlas(Partida p)
	{
		// Steps of 0.05 s, up to 5 s, until the state is "Ensenando" and a pearl sits on a cup.
		// There is no assert, so a timeout falls through.
		for (int i=0;i<100 && (TrilerosManager.EstadoInterno!="Ensenando" || CubiletesConPerla().Count==0);i++)
		{
			p.Esperar(0.05f);
		}
	}

	[Fact]
	public void TrilerosPuntuaElCubileteDeLaPerlaYRestaOtro()
	{
		Partida p=Jugar(4,9);
		// The pearl's cup is read by position while the pearl is shown. After the shuffle the
		// cup's name still identifies it.
		List<string> ConPerla=CubiletesConPerla();
		Assert.Single(ConPerla);
		EsperarEleccion(p);
		p.Pulsar("PrefabJuegoActual/"+ConPerla[0]);
		Assert.Equal(10*7,Yo.PuntuacionJuegoActual);

		EsperarPerlas(p);
		ConPerla=CubiletesConPerla();
		EsperarEleccion(p);
		p.Pulsar("PrefabJuegoActual/"+Cubiletes().Find(t => !ConPerla.Contains(t.name)).name);
		Assert.Equal(0,Yo.PuntuacionJuegoActual);
		p.SinErrores();
	}

	[Fact]
	public void TrilerosLosCubiletesSeMuevenHastaSusMarcasYConLaRachaHayTresPerlas()
	{
		Partida p=Jugar(4,9);
		for (int i=0;i<3;i++)
		{
			List<string> ConPerla=CubiletesConPerla();
			Dictionary<string,Vector3> Antes=new Dictionary<string,Vector3>();
			foreach (Transform t in Cubiletes())
			{
				Antes[t.name]=t.position;
			}
			EsperarEleccion(p);
			bool Movidos=false;
			List<string> Marcas=new List<string>();
			foreach (Transform t in Cubiletes())
			{
				// The set counts as moved if any cup ends more than 1 unit from where it started.
				Movidos|=Vector3.Distance(Antes[t.name],t.position)>1;
				string Marca=null;
				foreach (Transform m in EnJuego(""))
				{
					// Each cup must end within 0.5 units of a Sphere or WayReset marker, and no
					// two cups may share one.
					if ((m.name.StartsWith("Sphere") || m.name.StartsWith("WayReset")) && Vector3.Distance(m.position,t.position)<0.5f)
					{
						Marca=m.position.ToString();
					}
				}
				Assert.NotNull(Marca);
				Assert.DoesNotContain(Marca,Marcas);
				Marcas.Add(Marca);
			}
			Assert.True(Movidos);
			p.Pulsar("PrefabJuegoActual/"+ConPerla[0]);
			EsperarPerlas(p);
		}
		Assert.Equal("Normal",Yo.MiDificultad);
		// After three right picks the test expects Normal difficulty, six visible cups and three
		// pearls.
		Assert.Equal(6,Cubiletes().Count);
		List<string> Tres=CubiletesConPerla();
		Assert.Equal(3,Tres.Count);
		EsperarEleccion(p);
		int Puntos=Yo.PuntuacionJuegoActual;
		p.Pulsar("PrefabJuegoActual/"+Tres[0]);
		p.Pulsar("PrefabJuegoActual/"+Tres[1]);
		// Two of the three pearl cups leave the score unchanged. Only the third adds the asserted
		// amount.
		Assert.Equal(Puntos,Yo.PuntuacionJuegoActual);
		p.Pulsar("PrefabJuegoActual/"+Tres[2]);
		Assert.Equal(Puntos+(30+3)*7,Yo.PuntuacionJuegoActual);
		p.SinErrores();
	}

	// ---- 12 UnoRepetido ----

	/// <summary>
	/// A tile whose picture is on two tiles (or, acertar false, on one).
	/// </summary>
	static string Ficha(bool acertar)
	{
		Dictionary<string,int> Veces=Cuenta(Caras("Topo"));
		foreach (Transform t in EnJuego("Topo"))
		{
			// A picture counted twice is the repeated one. With acertar false, the first tile
			// whose picture appears once is returned.
			if ((Veces[Dibujo(t.Find("Cara"))]==2)==acertar)
			{
				return "PrefabJuegoActual/"+t.name;
			}
		}
		return null;
	}

	[Fact]
	public void UnoRepetidoPuntuaLaImagenRepetidaYRestaOtra()
	{
		Partida p=Jugar(5,12);
		p.Esperar(0.6f);
		p.Pulsar(Ficha(true));
		Assert.Equal(4*7,Yo.PuntuacionJuegoActual);

		p.Esperar(0.6f);
		p.Pulsar(Ficha(false));
		Assert.Equal(0,Yo.PuntuacionJuegoActual);
		p.SinErrores();
	}

	[Fact]
	public void UnoRepetidoTieneUnaSolaImagenRepetidaYConLaRachaMasFichas()
	{
		Partida p=Jugar(5,12);
		for (int i=0;i<11;i++)
		{
			p.Esperar(0.6f);
			List<Transform> Fichas=Caras("Topo");
			// Nine tiles for the first ten sets, twelve in the eleventh. One picture fewer than
			// tiles means exactly one picture is shared.
			Assert.Equal(i<10 ? 9 : 12,Fichas.Count);
			Dictionary<string,int> Veces=Cuenta(Fichas);
			Assert.Equal(Fichas.Count-1,Veces.Count);
			Assert.Contains(2,Veces.Values);
			p.Pulsar(Ficha(true));
		}
		Assert.Equal("Normal",Yo.MiDificultad);
		p.SinErrores();
	}

	// ---- 13 Dividir2 ----

	/// <summary>
	/// The arrow of the side whose picture the bottom piece shows (or, acertar false, the other).
	/// </summary>
	static string Flecha(bool acertar)
	{
		Transform Abajo=null;
		foreach (Transform t in EnJuego("Frutas2"))
		{
			// The bottom piece is the Frutas2 child with the lowest y.
			if (Abajo==null || t.position.y<Abajo.position.y)
			{
				Abajo=t;
			}
		}
		bool Derecha=Dibujo(Abajo)==Dibujo("PrefabJuegoActual/FrutaDer");
		Assert.True(Derecha || Dibujo(Abajo)==Dibujo("PrefabJuegoActual/FrutaIzq"));
		// The arrow objects are named FechaDer and FechaIzq, while the side pictures are FrutaDer
		// and FrutaIzq.
		return "PrefabJuegoActual/"+(Derecha==acertar ? "FechaDer" : "FechaIzq");
	}

	[Fact]
	public void Dividir2PuntuaLaPiezaEnviadaASuLadoYRestaLaOtra()
	{
		Partida p=Jugar(6,13);
		p.Pulsar(Flecha(true));
		Assert.Equal(2*7,Yo.PuntuacionJuegoActual);

		p.Esperar(0.3f);
		p.Pulsar(Flecha(false));
		Assert.Equal(0,Yo.PuntuacionJuegoActual);
		p.SinErrores();
	}

	[Fact]
	public void Dividir2LaPilaBajaUnaPiezaCadaVezYNoQuedaNadaAlAcabar()
	{
		Partida p=Jugar(6,13);
		for (int i=1;i<=8;i++)
		{
			// The pile must hold six pieces before every tap.
			Assert.Equal(6,EnJuego("Frutas2").Count);
			p.Pulsar(Flecha(true));
			Assert.Equal(i*2*7,Yo.PuntuacionJuegoActual);
			p.Esperar(0.3f);
		}
		Assert.Equal("Facil",Yo.MiDificultad);
		p.Esperar(60);
		Assert.Equal("GameOver",GameManager.Estado);
		// After the clock runs out, no Frutas2(Clone) may remain anywhere among Motor's objects.
		Assert.DoesNotContain(Motor.Objetos(),o => o.name=="Frutas2(Clone)");
		p.SinErrores();
	}

	// ---- 17 IgualODiferente ----

	static Transform Plano(bool izquierda)
	{
		Transform Uno=GameObject.Find("PrefabJuegoActual/Plano1").transform;
		Transform Dos=GameObject.Find("PrefabJuegoActual/Plano2").transform;
		// Plano1 and Plano2 are told apart by x, so "left" means whichever is further left right
		// now.
		return (Uno.position.x<Dos.position.x)==izquierda ? Uno : Dos;
	}

	/// <summary>
	/// Watches the picture on the left go and the one on the right come in, then answers right
	/// (or wrong) whether they are the same.
	/// </summary>
	static void Contestar(Partida p,bool acertar)
	{
		// Sameness is read before the wait, while the two pictures on screen are still the pair
		// being judged.
		bool Igual=Dibujo(Plano(true))==Dibujo(Plano(false));
		// Polls in 0.05 s steps, up to 5 s, for "Selecciona". The tap goes ahead even if that
		// state never comes.
		for (int i=0;i<100 && IgualODiferenteManager.EstadoJuego!="Selecciona";i++)
		{
			p.Esperar(0.05f);
		}
		p.Pulsar("PrefabJuegoActual/"+(Igual==acertar ? "1Igual" : "2Diferente"));
	}

	[Fact]
	public void IgualODiferentePuntuaLaRespuestaBuenaYRestaLaMala()
	{
		Partida p=Jugar(7,17);
		Contestar(p,true);
		Assert.Equal(2*7,Yo.PuntuacionJuegoActual);

		Contestar(p,false);
		Assert.Equal(0,Yo.PuntuacionJuegoActual);
		p.SinErrores();
	}

	[Fact]
	public void IgualODiferenteComparaConLaImagenQueSeVaYNoAtiendeMientrasSeMueven()
	{
		Partida p=Jugar(7,17,3);
		// Taps made right after the countdown, before any selection, must leave the score at 0.
		p.Pulsar("PrefabJuegoActual/1Igual");
		p.Pulsar("PrefabJuegoActual/2Diferente");
		Assert.Equal(0,Yo.PuntuacionJuegoActual);
		int Iguales=0;
		for (int i=1;i<=8;i++)
		{
			if (Dibujo(Plano(true))==Dibujo(Plano(false)))
			{
				Iguales++;
			}
			Contestar(p,true);
			Assert.Equal(i*2*7,Yo.PuntuacionJuegoActual);
		}
		// With seed 3, the eight pairs must include at least one same pair and one different pair.
		Assert.InRange(Iguales,1,7);
		p.SinErrores();
	}

	// ---- 23 BuscaTopos ----

	/// <summary>
	/// The faces showing the sample's picture (or, copia false, another), while they show it.
	/// </summary>
	static List<string> Copias(bool copia)
	{
		string Muestra=Dibujo("PrefabJuegoActual/TopoBase/Cara");
		List<string> Lista=new List<string>();
		foreach (Transform t in EnJuego("FindTopo"))
		{
			if ((Dibujo(t.Find("Cara"))==Muestra)==copia)
			{
				Lista.Add("PrefabJuegoActual/"+t.name+"/Cara");
			}
		}
		return Lista;
	}

	[Fact]
	public void BuscaToposPuntuaLasCopiasTrasGirarYRestaOtraCara()
	{
		Partida p=Jugar(8,23);
		// Copies are read after 0.8 s, while the faces still show the sample's picture. The 2 s
		// wait then lets them turn before any tap.
		p.Esperar(0.8f);
		List<string> Buenas=Copias(true);
		Assert.Equal(2,Buenas.Count);
		p.Esperar(2);
		foreach (string Cara in Buenas)
		{
			p.Pulsar(Cara);
		}
		Assert.Equal(3*7,Yo.PuntuacionJuegoActual);

		p.Esperar(0.8f);
		List<string> Otras=Copias(false);
		p.Esperar(2);
		p.Pulsar(Otras[0]);
		Assert.Equal(0,Yo.PuntuacionJuegoActual);
		p.SinErrores();
	}

	[Fact]
	public void BuscaToposSoloCuentaTrasGirarUnaVezPorCaraYConLaRachaSonCuatroCopias()
	{
		Partida p=Jugar(8,23);
		p.Esperar(0.8f);
		List<string> Buenas=Copias(true);
		// A tap before the turn is not scored. After the turn, two taps on the same face count
		// once, and the second copy completes the set.
		p.Pulsar(Buenas[0]);
		p.Esperar(2);
		Assert.Contains("TopoSecreto",p.Mostrar(Buenas[0]));
		p.Pulsar(Buenas[0]);
		p.Pulsar(Buenas[0]);
		Assert.Equal(0,Yo.PuntuacionJuegoActual);
		p.Pulsar(Buenas[1]);
		Assert.Equal(3*7,Yo.PuntuacionJuegoActual);
		for (int i=0;i<3;i++)
		{
			p.Esperar(0.8f);
			Buenas=Copias(true);
			p.Esperar(2);
			foreach (string Cara in Buenas)
			{
				p.Pulsar(Cara);
			}
		}
		Assert.Equal("Normal",Yo.MiDificultad);
		p.Esperar(0.8f);
		// At Normal difficulty the test expects twelve faces with four copies.
		Assert.Equal(12,EnJuego("FindTopo").Count);
		Assert.Equal(4,Copias(true).Count);
		p.SinErrores();
	}

	[Fact]
	public void BuscaToposLaPartidaSiguientePideTodasLasCopias()
	{
		Partida p=Jugar(8,23);
		p.Esperar(0.8f);
		List<string> Buenas=Copias(true);
		p.Esperar(2);
		// Only one of the two copies is found before the clock runs out.
		p.Pulsar(Buenas[0]);
		Acabar(p);

		Otra(p,8);
		p.Esperar(0.8f);
		int Antes=Yo.PuntuacionJuegoActual;
		Buenas=Copias(true);
		p.Esperar(2);
		p.Pulsar(Buenas[0]);
		// In the next game, one copy alone scores nothing. Both copies are needed again.
		Assert.Equal(Antes,Yo.PuntuacionJuegoActual);
		p.Pulsar(Buenas[1]);
		Assert.Equal(Antes+3*7,Yo.PuntuacionJuegoActual);
		p.SinErrores();
	}
}
