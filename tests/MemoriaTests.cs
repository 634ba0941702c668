/*
 * Plays each Memoria mini-game the way a person would. It starts the game, reads the scene while
 * the round is being shown, then waits and presses buttons once the round accepts answers. What it
 * reads includes child positions, textures, material colours, the last animation clip and new glow
 * objects. Shared helpers such as Piezas, Textura and Aspecto turn scene objects into comparable
 * strings, and each game builds its own "right round" helper on them. The waits between steps are
 * exact: a read taken too late or a press made too early sees a different phase of the round. Each
 * test ends by calling SinErrores.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The Memoria mini-games played through the host's table: for each, after the countdown a right
/// answer raises the player's round score and a wrong one lowers it; then the rules of its rounds,
/// read from the screen (positions, pictures, colours, clips) as a person would.
/// </summary>
public class MemoriaTests
{
	/// <summary>
	/// The player at index 0 is the one whose score and difficulty every test checks.
	/// </summary>
	static Jugador Yo()
	{
		return GameManager.Jugadores[0];
	}

	static void Puntos(int puntos)
	{
		// The score is checked both as stored and as shown on the player's card label, which is
		// zero-padded to nine digits: 35 shows as "000000035".
		Assert.Equal(puntos,Yo().PuntuacionJuegoActual);
		Assert.Equal(puntos.ToString("000000000"),Partida.Texto("FichasJugadores/Jugador"+Yo().Posicion+"/Animador/PuntosJuego"));
	}

	static string Textura(Transform t)
	{
		Texture Imagen=t.renderer.material.mainTexture;
		// An untextured piece reads as an empty string, so two untextured pieces compare equal.
		return Imagen==null ? "" : Imagen.name;
	}

	/// <summary>
	/// The children of the game whose name starts so, by name.
	/// </summary>
	static List<Transform> Piezas(string inicio,string ruta="PrefabJuegoActual")
	{
		// Only direct children of the object at ruta are visited, since enumerating a Transform
		// yields its immediate children. An empty inicio matches every child. ruta must name an
		// existing object, because GameObject.Find returns null otherwise.
		List<Transform> Lista=new List<Transform>();
		foreach (Transform t in GameObject.Find(ruta).transform)
		{
			if (t.name.StartsWith(inicio))
			{
				Lista.Add(t);
			}
		}
		return Lista;
	}

	// Cuadricula (4)

	/// <summary>
	/// The cells that an object stands on, while the objects are shown.
	/// </summary>
	static List<string> CeldasOcupadas()
	{
		// A cell counts as occupied when some object sits within 0.01 units of it. The list comes
		// back empty once no object stands on any cell, which is how the tests tell that the
		// objects have hidden.
		List<string> Lista=new List<string>();
		foreach (Transform Celda in Piezas("","PrefabJuegoActual/Botones"))
		{
			foreach (Transform Cosa in Piezas("","PrefabJuegoActual/Objetos"))
			{
				if (Vector3.Distance(Celda.position,Cosa.position)<0.01f)
				{
					Lista.Add(Celda.name);
				}
			}
		}
		return Lista;
	}

	/// <summary>
	/// A right round: the cells seen with objects, clicked once they hide.
	/// </summary>
	static void AcertarCuadricula(Partida p)
	{
		// The occupied cells must be read while they are still shown; the 1 s wait lets them hide
		// before any press. Presses made during the show do not end the round.
		List<string> Ocupadas=CeldasOcupadas();
		p.Esperar(1);
		foreach (string Celda in Ocupadas)
		{
			p.Pulsar("PrefabJuegoActual/Botones/"+Celda);
		}
	}

	[Fact]
	public void CuadriculaPuntuaAlPulsarTodasLasCeldasConObjetoYRestaEnUnaVacia()
	{
		// Every test starts with 3.3 as the second argument, and the reads that follow straight
		// away expect the first round already on screen.
		Partida p=Partida.Empezar("Cuadricula",3.3f);
		AcertarCuadricula(p);
		Puntos(1*7);

		// The 0.6 s wait lets the next round lay out its objects before they are read.
		p.Esperar(0.6f);
		List<string> Ocupadas=CeldasOcupadas();
		p.Esperar(1);
		// Picks the first cell without an object; pressing it brings the score from 7 back to 0.
		string Vacia=Piezas("","PrefabJuegoActual/Botones").Find(c => !Ocupadas.Contains(c.name)).name;
		p.Pulsar("PrefabJuegoActual/Botones/"+Vacia);
		Puntos(0);
		p.SinErrores();
	}

	[Fact]
	public void CuadriculaEscondeLosObjetosDevuelveLosHalladosYConRachaPasaALaRejillaDeCuatro()
	{
		Partida p=Partida.Empezar("Cuadricula",3.3f);
		List<string> Ocupadas=CeldasOcupadas();
		// The first grid has 9 cells with 2 to 4 objects, and the HashSet check requires every
		// object picture to be different.
		Assert.Equal(9,Piezas("","PrefabJuegoActual/Botones").Count);
		Assert.InRange(Ocupadas.Count,2,4);
		List<string> Dibujos=Piezas("","PrefabJuegoActual/Objetos").ConvertAll(t => Textura(t));
		Assert.Equal(Dibujos.Count,new HashSet<string>(Dibujos).Count);
		// A press during the show is ignored. After the 1 s wait every object is hidden, and a
		// press on an occupied cell brings its object back onto that cell.
		p.Pulsar("PrefabJuegoActual/Botones/"+Ocupadas[0]);
		p.Esperar(1);
		Assert.Empty(CeldasOcupadas());
		p.Pulsar("PrefabJuegoActual/Botones/"+Ocupadas[0]);
		Assert.Equal(new List<string> { Ocupadas[0] },CeldasOcupadas());
		// Pressing an already found cell again does not judge the round: no MsnValorar appears.
		p.Pulsar("PrefabJuegoActual/Botones/"+Ocupadas[0]);
		Assert.Null(GameObject.Find("MsnValorar"));
		// Index 0 was found above, so only the remaining cells are pressed.
		for (int i=1;i<Ocupadas.Count;i++)
		{
			p.Pulsar("PrefabJuegoActual/Botones/"+Ocupadas[i]);
		}
		Puntos(1*7);

		// Two more right rounds make three in a row. That raises the difficulty to "Normal", and
		// 0.1 s later the grid has 16 cells holding 4 to 7 objects.
		p.Esperar(0.6f);
		AcertarCuadricula(p);
		p.Esperar(0.6f);
		AcertarCuadricula(p);
		Assert.Equal("Normal",Yo().MiDificultad);
		p.Esperar(0.1f);
		Assert.Equal(16,Piezas("","PrefabJuegoActual/Botones").Count);
		Assert.InRange(CeldasOcupadas().Count,4,7);
		p.SinErrores();
	}

	[Fact]
	public void CuadriculaTambienPoneObjetosEnLaUltimaCelda()
	{
		Partida p=Partida.Empezar("Cuadricula",3.3f);
		bool Ultima=false;
		for (int i=0;i<10 && !Ultima;i++)
		{
			// Cells are named by number, so the name equal to the cell count ("9" on the 3x3 grid)
			// is the last cell. The count is read again each pass because the grid grows after a
			// streak. Up to ten right rounds are played looking for an object there.
			Ultima=CeldasOcupadas().Contains(""+Piezas("","PrefabJuegoActual/Botones").Count);
			AcertarCuadricula(p);
			p.Esperar(0.6f);
		}
		Assert.True(Ultima);
		p.SinErrores();
	}

	// AgujeroNegro (10)

	/// <summary>
	/// The pictures of the objects still falling.
	/// </summary>
	static List<string> Cayendo()
	{
		// The falling objects are the children whose names start with "OBJ".
		return Piezas("OBJ").ConvertAll(t => Textura(t));
	}

	/// <summary>
	/// The pictures on the buttons to pick from.
	/// </summary>
	static List<string> BotonesDelAgujero()
	{
		// The answer buttons are the children whose names start with a digit.
		return Piezas("").FindAll(b => char.IsDigit(b.name[0])).ConvertAll(b => Textura(b));
	}

	/// <summary>
	/// Watches the objects fall until the first one goes into the hole, then waits for the buttons;
	/// the button showing that one (or, if not, one showing an object that fell on).
	/// </summary>
	static string BotonDelDesaparecido(Partida p,bool desaparecido)
	{
		// Polls every 0.02 s, for at most 200 steps (4 s), until one object is gone. The pictures
		// still falling at that moment are kept before the rest vanish.
		int Todos=Cayendo().Count;
		for (int i=0;i<200 && Cayendo().Count==Todos;i++)
		{
			p.Esperar(0.02f);
		}
		List<string> Quedan=Cayendo();
		// Polls the same way until the answer buttons exist.
		for (int i=0;i<200 && BotonesDelAgujero().Count==0;i++)
		{
			p.Esperar(0.02f);
		}
		// When desaparecido is true, the chosen button shows a picture that was no longer falling
		// (the swallowed one); when false, it shows one that was still falling. Find returns the
		// first such button.
		return Piezas("").Find(b => char.IsDigit(b.name[0]) && Quedan.Contains(Textura(b))!=desaparecido).name;
	}

	[Fact]
	public void AgujeroNegroPuntuaAlElegirElObjetoQueDesaparecioYRestaConOtro()
	{
		Partida p=Partida.Empezar("AgujeroNegro",3.3f);
		// A right pick gives 5*7. A wrong pick in the next round brings the score back to 0.
		p.Pulsar("PrefabJuegoActual/"+BotonDelDesaparecido(p,true));
		Puntos(5*7);
		p.Pulsar("PrefabJuegoActual/"+BotonDelDesaparecido(p,false));
		Puntos(0);
		p.SinErrores();
	}

	[Fact]
	public void AgujeroNegroTragaUnoAntesQueLosDemasYLosBotonesMuestranLosQueCayeron()
	{
		Partida p=Partida.Empezar("AgujeroNegro",3.3f);
		List<Transform> Objetos=Piezas("OBJ");
		List<string> Dibujos=Cayendo();
		// Three objects with three distinct pictures, and the first one drops within 0.5 s.
		Assert.Equal(3,Objetos.Count);
		Assert.Equal(3,new HashSet<string>(Dibujos).Count);
		float Altura=Objetos[0].position.y;
		p.Esperar(0.5f);
		Assert.True(Objetos[0].position.y<Altura);
		p.Esperar(0.5f);
		// At 1 s one object is gone and no buttons show yet. By 1.8 s all objects are gone, and
		// the buttons show exactly the three pictures; both lists are sorted so order does not
		// matter.
		List<string> Quedan=Cayendo();
		Assert.Equal(2,Quedan.Count);
		Assert.Empty(BotonesDelAgujero());
		p.Esperar(0.8f);
		Assert.Empty(Cayendo());
		List<string> EnBotones=BotonesDelAgujero();
		EnBotones.Sort();
		Dibujos.Sort();
		Assert.Equal(Dibujos,EnBotones);

		// Picking an object that was still falling is wrong, and the feedback picture is "cruz".
		p.Pulsar("PrefabJuegoActual/"+Piezas("").Find(b => char.IsDigit(b.name[0]) && Textura(b)==Quedan[0]).name);
		Assert.Equal("cruz",Textura(GameObject.Find("MsnValorar/Valore").transform));
		// After five right rounds the difficulty is "Normal" and five objects fall.
		for (int i=0;i<5;i++)
		{
			p.Pulsar("PrefabJuegoActual/"+BotonDelDesaparecido(p,true));
		}
		Assert.Equal("Normal",Yo().MiDificultad);
		Assert.Equal(5,Cayendo().Count);
		p.SinErrores();
	}

	// PersonajeVisto (14), QuienHaPasado (27)

	/// <summary>
	/// How a face looks: the picture and the colour of each part.
	/// </summary>
	static string Aspecto(Transform cara)
	{
		string Texto="";
		foreach (Transform Parte in cara)
		{
			// Builds one string from each part's name, texture and material colour in child order.
			// Two faces match only when every part matches.
			Texto+=Parte.name+"="+Textura(Parte)+" "+Parte.renderer.material.color+";";
		}
		return Texto;
	}

	static List<string> Caras(string ruta)
	{
		return Piezas("Personaje",ruta).ConvertAll(t => Aspecto(t));
	}

	/// <summary>
	/// The answer buttons ("0/Boton".."3/Boton") with the look of the face drawn on each.
	/// </summary>
	static Dictionary<string,string> BotonesDeCaras()
	{
		// A face belongs to button i when it sits within 0.01 units of "i/Boton". Buttons that are
		// not found are skipped, so the map can hold fewer than four entries.
		Dictionary<string,string> Botones=new Dictionary<string,string>();
		for (int i=0;i<4;i++)
		{
			GameObject Boton=GameObject.Find(i+"/Boton");
			foreach (Transform Cara in Piezas("Personaje"))
			{
				if (Boton!=null && Vector3.Distance(Cara.position,Boton.transform.position)<0.01f)
				{
					Botones[i+"/Boton"]=Aspecto(Cara);
				}
			}
		}
		return Botones;
	}

	/// <summary>
	/// Returns the first button whose face is (vista true) or is not (vista false) among the faces
	/// seen, or null when none qualifies.
	/// </summary>
	static string BotonConCara(List<string> vistas,bool vista)
	{
		foreach (KeyValuePair<string,string> Par in BotonesDeCaras())
		{
			if (vistas.Contains(Par.Value)==vista)
			{
				return Par.Key;
			}
		}
		return null;
	}

	static void AcertarPersonajeVisto(Partida p)
	{
		// The faces are read while shown; the buttons appear by 3 s, and the 1.1 s wait after the
		// press lets the score change.
		List<string> Vistas=Caras("PrefabJuegoActual");
		p.Esperar(3);
		p.Pulsar(BotonConCara(Vistas,true));
		p.Esperar(1.1f);
	}

	[Fact]
	public void PersonajeVistoPuntuaAlElegirLaCaraMostradaYRestaConOtra()
	{
		Partida p=Partida.Empezar("PersonajeVisto",3.3f);
		AcertarPersonajeVisto(p);
		// A right pick gives 5*7, and the later wrong pick brings the score to 0.
		Puntos(5*7);

		List<string> Vistas=Caras("PrefabJuegoActual");
		p.Esperar(3);
		p.Pulsar(BotonConCara(Vistas,false));
		p.Esperar(1.1f);
		Puntos(0);
		p.SinErrores();
	}

	[Fact]
	public void PersonajeVistoOfreceUnaSolaCaraVistaYPuntuaTrasEnsenarLaSolucion()
	{
		Partida p=Partida.Empezar("PersonajeVisto",3.3f);
		List<string> Vistas=Caras("PrefabJuegoActual");
		// Three faces are shown. At 2.7 s there are no buttons yet, while by 3 s there are four
		// buttons with one face each, and exactly one of those faces was shown.
		Assert.Equal(3,Vistas.Count);
		p.Esperar(2.7f);
		Assert.Empty(BotonesDeCaras());
		p.Esperar(0.3f);
		Dictionary<string,string> Botones=BotonesDeCaras();
		Assert.Equal(4,Botones.Count);
		Assert.Equal(4,Caras("PrefabJuegoActual").Count);
		Assert.Single(Botones.Values,c => Vistas.Contains(c));

		string Correcto=BotonConCara(Vistas,true);
		// After the right pick only that button remains. A second press changes nothing, and the
		// score stays 0 until 1.1 s later, when it becomes 35.
		p.Pulsar(Correcto);
		Assert.Equal(new List<string> { Correcto },new List<string>(BotonesDeCaras().Keys));
		p.Pulsar(Correcto);
		Puntos(0);
		p.Esperar(1.1f);
		Puntos(5*7);

		// Two more right rounds make three in a row, giving "Normal" difficulty and six faces
		// shown.
		AcertarPersonajeVisto(p);
		AcertarPersonajeVisto(p);
		Assert.Equal("Normal",Yo().MiDificultad);
		Assert.Equal(6,Caras("PrefabJuegoActual").Count);
		p.SinErrores();
	}

	/// <summary>
	/// Watches the plane go by; the faces it carried.
	/// </summary>
	static List<string> VerPasar(Partida p)
	{
		// The faces are read from the plane's children at once. The loop then polls every 0.1 s,
		// for up to 10 s, until the first answer button appears.
		List<string> Vistas=Caras("PrefabJuegoActual/Avion");
		for (int i=0;i<100 && GameObject.Find("0/Boton")==null;i++)
		{
			p.Esperar(0.1f);
		}
		return Vistas;
	}

	[Fact]
	public void QuienHaPasadoPuntuaAlElegirUnaCaraDelAvionYRestaConOtra()
	{
		Partida p=Partida.Empezar("QuienHaPasado",3.3f);
		p.Pulsar(BotonConCara(VerPasar(p),true));
		p.Esperar(1.1f);
		// A right pick gives 20*7; the wrong pick in the next round brings the score to 0.
		Puntos(20*7);

		p.Pulsar(BotonConCara(VerPasar(p),false));
		p.Esperar(1.1f);
		Puntos(0);
		p.SinErrores();
	}

	[Fact]
	public void QuienHaPasadoLlevaLasCarasEnElAvionQueAceleraYOfreceUnaQuePaso()
	{
		Partida p=Partida.Empezar("QuienHaPasado",3.3f);
		Transform Avion=GameObject.Find("PrefabJuegoActual/Avion").transform;
		List<Transform> EnElAvion=Piezas("Personaje","PrefabJuegoActual/Avion");
		List<string> Vistas=EnElAvion.ConvertAll(t => Aspecto(t));
		Assert.Equal(3,Vistas.Count);
		// In the first second both the plane and its first face move about 8 units toward lower x.
		float AvionAntes=Avion.position.x;
		float CaraAntes=EnElAvion[0].position.x;
		p.Esperar(1);
		Assert.InRange(AvionAntes-Avion.position.x,7.9f,8.1f);
		Assert.InRange(CaraAntes-EnElAvion[0].position.x,7.9f,8.1f);
		// Tiempo starts at 1.15 and grows by each 0.1 s waited. The first button must appear while
		// it is between 4 and 5, by which time the plane carries no faces.
		float Tiempo=1.15f;
		while (Tiempo<10 && GameObject.Find("0/Boton")==null)
		{
			p.Esperar(0.1f);
			Tiempo+=0.1f;
		}
		Assert.InRange(Tiempo,4,5);
		Assert.Empty(Piezas("Personaje","PrefabJuegoActual/Avion"));
		Dictionary<string,string> Botones=BotonesDeCaras();
		Assert.Equal(4,Botones.Count);
		Assert.Single(Botones.Values,c => Vistas.Contains(c));

		// The score stays 0 right after the right pick and becomes 140 after 1.1 s. One more right
		// round then gives "Normal" difficulty and six faces on the plane.
		p.Pulsar(BotonConCara(Vistas,true));
		Puntos(0);
		p.Esperar(1.1f);
		Puntos(20*7);
		p.Pulsar(BotonConCara(VerPasar(p),true));
		p.Esperar(1.1f);
		Assert.Equal("Normal",Yo().MiDificultad);
		Assert.Equal(6,Piezas("Personaje","PrefabJuegoActual/Avion").Count);
		p.SinErrores();
	}

	// CualNoSuena (19)

	/// <summary>
	/// The picture of the face that never played TopoSuena, once all the others have.
	/// </summary>
	static string CaraCallada(Partida p)
	{
		p.Esperar(3);
		// After 3 s every face but one has played a clip; the silent one is the mole whose Cara
		// has no last clip.
		Transform Callada=Piezas("Topo").Find(t => t.Find("Cara").animation.UltimoClip==null);
		return Textura(Callada.Find("Cara"));
	}

	static string BotonConTextura(string textura,bool igual)
	{
		// Returns the first button whose Cara picture equals textura (igual true) or differs from
		// it (igual false).
		return Piezas("Boton").Find(b => (Textura(b.Find("Cara"))==textura)==igual).name;
	}

	[Fact]
	public void CualNoSuenaPuntuaAlElegirLaCaraCalladaYRestaConOtra()
	{
		Partida p=Partida.Empezar("CualNoSuena",3.3f);
		p.Pulsar("PrefabJuegoActual/"+BotonConTextura(CaraCallada(p),true));
		// A right pick gives 4*7, and picking another face in the next round brings the score to
		// 0.
		Puntos(4*7);
		p.Pulsar("PrefabJuegoActual/"+BotonConTextura(CaraCallada(p),false));
		Puntos(0);
		p.SinErrores();
	}

	[Fact]
	public void CualNoSuenaCallaUnaSolaCaraYLosBotonesMuestranTresCarasDeLaRonda()
	{
		Partida p=Partida.Empezar("CualNoSuena",3.3f);
		string Callada=CaraCallada(p);
		List<Transform> Topos=Piezas("Topo");
		// Four moles with four distinct pictures, exactly one of them silent. The buttons show
		// three distinct pictures, all taken from the moles, including the silent one.
		Assert.Equal(4,Topos.Count);
		Assert.Single(Topos,t => t.Find("Cara").animation.UltimoClip==null);
		HashSet<string> Dibujos=new HashSet<string>(Topos.ConvertAll(t => Textura(t.Find("Cara"))));
		Assert.Equal(4,Dibujos.Count);
		HashSet<string> EnBotones=new HashSet<string>(Piezas("Boton").ConvertAll(b => Textura(b.Find("Cara"))));
		Assert.Equal(3,EnBotones.Count);
		Assert.Subset(Dibujos,EnBotones);
		Assert.Contains(Callada,EnBotones);

		// Four right rounds give "Normal" difficulty, and 1 s later there are eight moles.
		for (int i=0;i<4;i++)
		{
			p.Pulsar("PrefabJuegoActual/"+BotonConTextura(CaraCallada(p),true));
		}
		Assert.Equal("Normal",Yo().MiDificultad);
		p.Esperar(1);
		Assert.Equal(8,Piezas("Topo").Count);
		p.SinErrores();
	}

	[Fact]
	public void CualNoSuenaSiElTiempoSeAcabaEntreRondasLaPartidaSiguienteMuestraSusCaras()
	{
		Partida p=Partida.Empezar("CualNoSuena",3.3f);
		string Boton=BotonConTextura(CaraCallada(p),true);
		// The total time is cut just before the answer so the game ends between rounds. A new
		// training game of the same kind must still show its four moles.
		GameManager.TiempoTotal=0.3f;
		p.Pulsar("PrefabJuegoActual/"+Boton);
		p.Esperar(30);
		GameManager.StartJuego("Entrenamiento","CualNoSuena");
		p.Esperar(4.3f);
		Assert.Equal(4,Piezas("Topo").Count);
		p.SinErrores();
	}

	// Parejas (22)

	/// <summary>
	/// The cards by picture, read while the board is shown: two names for each picture.
	/// </summary>
	static Dictionary<string,List<string>> Parejas()
	{
		// Cards are the children whose names start with "0", grouped by the picture on their
		// "Textura" child. This must run during the preview, and each picture is expected to map
		// to two card names.
		Dictionary<string,List<string>> Lista=new Dictionary<string,List<string>>();
		foreach (Transform Carta in Piezas("0"))
		{
			string Imagen=Textura(Carta.Find("Textura"));
			if (!Lista.ContainsKey(Imagen))
			{
				Lista[Imagen]=new List<string>();
			}
			Lista[Imagen].Add(Carta.name);
		}
		return Lista;
	}

	static string Clip(string carta)
	{
		// The card's last animation clip: "Ocultar" means face down and "Ensenar" face up, as the
		// assertions below use them.
		return GameObject.Find("PrefabJuegoActual/"+carta).animation.UltimoClip;
	}

	/// <summary>
	/// A right board: the pairs seen in the preview turned one after the other.
	/// </summary>
	static void AcertarParejas(Partida p)
	{
		// Pairs are read during the preview, and the 2.1 s wait lets the cards turn down. Only
		// pairs whose first card is still down are turned, with 1.3 s between pairs.
		Dictionary<string,List<string>> Cartas=Parejas();
		p.Esperar(2.1f);
		foreach (List<string> Pareja in Cartas.Values)
		{
			if (Clip(Pareja[0])=="Ocultar")
			{
				p.Pulsar("PrefabJuegoActual/"+Pareja[0]);
				p.Pulsar("PrefabJuegoActual/"+Pareja[1]);
				p.Esperar(1.3f);
			}
		}
	}

	[Fact]
	public void ParejasPuntuaAlEncontrarTodasLasParejasYRestaConDosDistintas()
	{
		Partida p=Partida.Empezar("Parejas",3.3f);
		AcertarParejas(p);
		Puntos(20*7);

		List<List<string>> Grupos=new List<List<string>>(Parejas().Values);
		p.Esperar(2.1f);
		// Two cards from different pairs bring the score to 0.
		p.Pulsar("PrefabJuegoActual/"+Grupos[0][0]);
		p.Pulsar("PrefabJuegoActual/"+Grupos[1][0]);
		p.Esperar(0.4f);
		Puntos(0);
		p.SinErrores();
	}

	[Fact]
	public void ParejasVuelveLasCartasDeDosEnDosCambiaOtrasDosDeSitioYTrasUnFalloReparte()
	{
		Partida p=Partida.Empezar("Parejas",3.3f);
		Dictionary<string,List<string>> Cartas=Parejas();
		// Three pictures with two cards each; after 2.1 s every card is face down.
		Assert.Equal(3,Cartas.Count);
		Assert.All(Cartas.Values,l => Assert.Equal(2,l.Count));
		p.Esperar(2.1f);
		Assert.All(Piezas("0"),c => Assert.Equal("Ocultar",Clip(c.name)));
		List<List<string>> Grupos=new List<List<string>>(Cartas.Values);

		// Pressing the same card twice does not judge anything.
		p.Pulsar("PrefabJuegoActual/"+Grupos[0][0]);
		p.Pulsar("PrefabJuegoActual/"+Grupos[0][0]);
		p.Esperar(0.5f);
		Assert.Null(GameObject.Find("MsnValorar"));
		// Positions are stored before the matching press. 1.3 s later exactly two cards have
		// moved, each to within 0.1 units of the other's old spot. Neither of them belongs to the
		// found pair, which stays face up.
		Dictionary<string,Vector3> Sitios=new Dictionary<string,Vector3>();
		foreach (Transform Carta in Piezas("0"))
		{
			Sitios[Carta.name]=Carta.position;
		}
		p.Pulsar("PrefabJuegoActual/"+Grupos[0][1]);
		p.Esperar(1.3f);
		List<Transform> Movidas=Piezas("0").FindAll(c => Vector3.Distance(c.position,Sitios[c.name])>0.01f);
		Assert.Equal(2,Movidas.Count);
		Assert.True(Vector3.Distance(Movidas[0].position,Sitios[Movidas[1].name])<0.1f);
		Assert.True(Vector3.Distance(Movidas[1].position,Sitios[Movidas[0].name])<0.1f);
		Assert.DoesNotContain(Movidas,c => Grupos[0].Contains(c.name));
		Assert.Equal("Ensenar",Clip(Grupos[0][0]));

		// A mismatch shows "cruz" and turns both cards back down. By 0.9 s every card is face up
		// again for a new preview.
		p.Pulsar("PrefabJuegoActual/"+Grupos[1][0]);
		p.Pulsar("PrefabJuegoActual/"+Grupos[2][0]);
		p.Esperar(0.4f);
		Assert.Equal("cruz",Textura(GameObject.Find("MsnValorar/Valore").transform));
		Assert.Equal("Ocultar",Clip(Grupos[1][0]));
		Assert.Equal("Ocultar",Clip(Grupos[2][0]));
		p.Esperar(0.5f);
		Assert.All(Piezas("0"),c => Assert.Equal("Ensenar",Clip(c.name)));

		// Three right boards give "Normal" difficulty and four pictures.
		for (int i=0;i<3;i++)
		{
			AcertarParejas(p);
		}
		Assert.Equal("Normal",Yo().MiDificultad);
		Assert.Equal(4,Parejas().Count);
		p.SinErrores();
	}

	// PantallaColor (28)

	static Dictionary<string,Color> Colores()
	{
		Dictionary<string,Color> Lista=new Dictionary<string,Color>();
		foreach (Transform Celda in Piezas(""))
		{
			// Cells are the children with one-character names.
			if (Celda.name.Length==1)
			{
				Lista[Celda.name]=Celda.renderer.material.color;
			}
		}
		return Lista;
	}

	/// <summary>
	/// Taps each cell until it shows the colour it had at first.
	/// </summary>
	static void Devolver(Partida p,Dictionary<string,Color> colores)
	{
		// Each cell is tapped at most four times, stopping once its colour matches the first one.
		// Missing cells are skipped.
		foreach (KeyValuePair<string,Color> Par in colores)
		{
			for (int i=0;i<4;i++)
			{
				GameObject Celda=GameObject.Find("PrefabJuegoActual/"+Par.Key);
				if (Celda==null || Celda.renderer.material.color==Par.Value)
				{
					break;
				}
				p.Pulsar("PrefabJuegoActual/"+Par.Key);
			}
		}
	}

	[Fact]
	public void PantallaColorPuntuaAlDevolverLosColoresYRestaAlRendirse()
	{
		Partida p=Partida.Empezar("PantallaColor",3.3f);
		Dictionary<string,Color> Antes=Colores();
		// Six cells; 3.3 s lets them scramble. Restoring them gives 15*7, and pressing Reset in
		// the next round brings the score to 0.
		Assert.Equal(6,Antes.Count);
		p.Esperar(3.3f);
		Devolver(p,Antes);
		Puntos(15*7);

		p.Esperar(4.4f);
		p.Pulsar("PrefabJuegoActual/Reset");
		Puntos(0);
		p.SinErrores();
	}

	/// <summary>
	/// Taps a cell until it shows again the colour it had; the taps it took.
	/// </summary>
	static int VueltaDeColor(Partida p,string celda)
	{
		Color Inicial=GameObject.Find("PrefabJuegoActual/"+celda).renderer.material.color;
		// Returns the number of taps, from 1 to 5, after which the colour came back, or 0 if it
		// never did. That count is how many colours the cells cycle through.
		for (int i=1;i<=5;i++)
		{
			p.Pulsar("PrefabJuegoActual/"+celda);
			if (GameObject.Find("PrefabJuegoActual/"+celda).renderer.material.color==Inicial)
			{
				return i;
			}
		}
		return 0;
	}

	/// <summary>
	/// Remembers the colours (antes) and lets them scramble: at least one cell must have changed;
	/// one that did not, if any.
	/// </summary>
	static string CeldaSinCambio(Partida p,out Dictionary<string,Color> antes)
	{
		// The colours are snapshot before the 3.3 s scramble. At least one cell must differ
		// afterwards, and the first unchanged cell is returned, or null when all changed.
		Dictionary<string,Color> Iniciales=Colores();
		antes=Iniciales;
		p.Esperar(3.3f);
		Dictionary<string,Color> Despues=Colores();
		Assert.Contains(Despues.Keys,k => Despues[k]!=Iniciales[k]);
		return new List<string>(Despues.Keys).Find(k => Despues[k]==Iniciales[k]);
	}

	[Fact]
	public void PantallaColorNoAtiendeMientrasEnsenaCambiaAlMenosUnaCeldaYConRachaUsaTresColores()
	{
		Partida p=Partida.Empezar("PantallaColor",3.3f);
		Dictionary<string,Color> Antes=Colores();
		// Taps on a cell and on Reset during the show change no colour and judge nothing.
		p.Pulsar("PrefabJuegoActual/0");
		p.Pulsar("PrefabJuegoActual/Reset");
		Assert.Equal(Antes,Colores());
		Assert.Null(GameObject.Find("MsnValorar"));

		string Igual=CeldaSinCambio(p,out Antes);
		// An unchanged cell takes 2 taps to come back, so two colours are in use. The cell ends on
		// its first colour, so restoring still works and gives 15*7.
		Assert.Equal(2,VueltaDeColor(p,Igual));
		Devolver(p,Antes);
		Puntos(15*7);
		// A second right round gives "Normal" difficulty, and in the next round an unchanged cell
		// takes 3 taps, so three colours are in use.
		p.Esperar(1.05f);
		CeldaSinCambio(p,out Antes);
		Devolver(p,Antes);
		Assert.Equal("Normal",Yo().MiDificultad);

		p.Esperar(1.05f);
		Igual=CeldaSinCambio(p,out Antes);
		Assert.Equal(3,VueltaDeColor(p,Igual));
		p.SinErrores();
	}

	// Simon (29)

	static List<GameObject> Brillos()
	{
		// Glows are found among all scene objects by their instantiated-clone name.
		return Motor.Objetos().FindAll(o => o.name=="Brillo(Clone)");
	}

	/// <summary>
	/// Watches the new glows for the given time; the buttons they show, in order.
	/// </summary>
	static List<string> VerSecuencia(Partida p,float segundos)
	{
		List<string> Secuencia=new List<string>();
		// Glows already present are recorded first so only new ones count. The polling runs in
		// 0.02 s steps for round(segundos/0.02) steps, so 4.2 s gives 210. Identity is compared,
		// so a new glow with an old picture still counts. Each glow is mapped to the SimBot button
		// with the same texture.
		List<GameObject> Vistos=Brillos();
		for (int i=0;i<(int)System.Math.Round(segundos/0.02f);i++)
		{
			p.Esperar(0.02f);
			foreach (GameObject Brillo in Brillos())
			{
				if (!Vistos.Exists(v => ReferenceEquals(v,Brillo)))
				{
					Vistos.Add(Brillo);
					Secuencia.Add(Piezas("SimBot").Find(b => Textura(b)==Textura(Brillo.transform)).name);
				}
			}
		}
		return Secuencia;
	}

	static void AcertarSimon(Partida p)
	{
		foreach (string Boton in VerSecuencia(p,4.2f))
		{
			p.Pulsar("PrefabJuegoActual/"+Boton);
		}
	}

	[Fact]
	public void SimonPuntuaAlRepetirLaSecuenciaYRestaAlFallar()
	{
		Partida p=Partida.Empezar("Simon",3.3f);
		List<string> Secuencia=VerSecuencia(p,4.2f);
		// The first sequence has three steps; repeating it gives 20*7, and a wrong first press
		// next round gives 0.
		Assert.Equal(3,Secuencia.Count);
		foreach (string Boton in Secuencia)
		{
			p.Pulsar("PrefabJuegoActual/"+Boton);
		}
		Puntos(20*7);

		Secuencia=VerSecuencia(p,4.2f);
		p.Pulsar("PrefabJuegoActual/"+Piezas("SimBot").Find(b => b.name!=Secuencia[0]).name);
		Puntos(0);
		p.SinErrores();
	}

	[Fact]
	public void SimonNoEscuchaMientrasEnsenaYUnFalloAMitadEmpiezaOtraSecuencia()
	{
		Partida p=Partida.Empezar("Simon",3.3f);
		// Pressing SimBot0 1.5 s into the show neither breaks the sequence (three steps are still
		// seen in total) nor judges the round.
		List<string> Secuencia=VerSecuencia(p,1.5f);
		p.Pulsar("PrefabJuegoActual/SimBot0");
		Secuencia.AddRange(VerSecuencia(p,2.7f));
		Assert.Equal(3,Secuencia.Count);
		Assert.Null(GameObject.Find("MsnValorar"));

		// A right press lights a glow with that button's picture without judging yet. A wrong
		// second press shows "cruz" and starts a new sequence.
		p.Pulsar("PrefabJuegoActual/"+Secuencia[0]);
		Assert.Equal(Textura(GameObject.Find("PrefabJuegoActual/"+Secuencia[0]).transform),Textura(Brillos()[0].transform));
		Assert.Null(GameObject.Find("MsnValorar"));
		p.Pulsar("PrefabJuegoActual/"+Piezas("SimBot").Find(b => b.name!=Secuencia[1]).name);
		Assert.Equal("cruz",Textura(GameObject.Find("MsnValorar/Valore").transform));

		// Three right rounds give "Normal" difficulty, and the next sequence has four steps shown
		// over 5.2 s.
		AcertarSimon(p);
		Puntos(20*7);
		AcertarSimon(p);
		AcertarSimon(p);
		Assert.Equal("Normal",Yo().MiDificultad);
		Assert.Equal(4,VerSecuencia(p,5.2f).Count);
		p.SinErrores();
	}

	// Every game

	/// <summary>
	/// The clock is put near its end instead of waiting the whole minute.
	/// </summary>
	[Fact]
	public void CadaJuegoMuestraElTiempoQueQuedaYAlAcabarseTermina()
	{
		foreach (string Juego in new string[] { "Cuadricula","AgujeroNegro","PersonajeVisto","CualNoSuena","Parejas","QuienHaPasado","PantallaColor","Simon" })
		{
			Partida p=Partida.Empezar(Juego,3.3f);
			// Every game starts showing 59. With the total cut to 2.5 s, the label shows 1 after a
			// second, and a second later the state is GameOver with the game's prefab gone.
			Assert.Equal("59",Partida.Texto("PrefabJuegoActual/Tiempo"));
			GameManager.TiempoTotal=2.5f;
			p.Esperar(1);
			Assert.Equal("1",Partida.Texto("PrefabJuegoActual/Tiempo"));
			p.Esperar(1);
			Assert.Equal("GameOver",GameManager.Estado);
			Assert.Null(GameObject.Find("PrefabJuegoActual"));
			p.Esperar(1);
			p.SinErrores();
		}
	}
}
