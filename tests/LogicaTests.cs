using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The Logica mini-games: Balanza (5), ContarBloques (8), SumaFormas (18), Series (20), FloodFill (21)
/// and Dados (25). For each, a right answer raises the round score and a wrong one lowers it; then
/// the rules of the game: how a round is built and what counts as right, through the difficulties.
/// </summary>
public class LogicaTests
{
	/// <summary>
	/// Training, Logica, and the game on its screen (Balanza and Series are unlocked in the free
	/// build), through the countdown.
	/// </summary>
	static Partida EmpezarEnPantalla(int pantalla,int id)
	{
		Partida p=Partida.EnPantalla("Logica",pantalla,id);
		p.Pulsar("Pantalla"+pantalla+"/Game");
		p.Esperar(5);
		Assert.Equal("Jugando",GameManager.Estado);
		return p;
	}

	static string Dificultad()
	{
		return GameManager.Jugadores[0].MiDificultad;
	}

	static string Textura(GameObject o)
	{
		return o.renderer.material.mainTexture==null ? null : o.renderer.material.mainTexture.name;
	}

	/// <summary>
	/// The objects on screen whose name starts so.
	/// </summary>
	static List<GameObject> EnPantalla(string nombre)
	{
		List<GameObject> Lista=new List<GameObject>();
		foreach (GameObject o in Motor.Objetos())
		{
			if (o.active && o.name.StartsWith(nombre))
			{
				Lista.Add(o);
			}
		}
		return Lista;
	}

	static void Teclear(Partida p,int numero)
	{
		foreach (char Cifra in numero.ToString())
		{
			p.Pulsar("PrefabJuegoActual/"+Cifra);
		}
	}

	/// <summary>
	/// A digit that is not in the value written with three digits, so that typing it alone is a miss
	/// at once.
	/// </summary>
	static int CifraImposible(int valor)
	{
		int Cifra=1;
		while (valor.ToString("000").IndexOf((char)('0'+Cifra))>=0)
		{
			Cifra++;
		}
		return Cifra;
	}

	// Balanza (5)

	/// <summary>
	/// A figure's weight on the scales: its place in the round's set of figures, plus one.
	/// </summary>
	static int Peso(GameObject figura)
	{
		return Array.IndexOf(BalanzaManager.ToposTexturas,int.Parse(Textura(figura)))+1;
	}

	/// <summary>
	/// Checks the round on screen (the scales in use hold figures and lean to their heavier side,
	/// the three options differ) and returns the option that shows the heaviest figure.
	/// </summary>
	static string RespuestaBalanza(int balanzas)
	{
		int Maximo=0;
		string Mas=null;
		for (int b=0;b<3;b++)
		{
			List<GameObject> Figuras=EnPantalla("BalanzaTopo"+b.ToString("00"));
			Assert.Equal(b<balanzas,Figuras.Count>0);
			if (b>=balanzas)
			{
				continue;
			}
			Figuras.Sort((f,g) => f.transform.position.x.CompareTo(g.transform.position.x));
			int Izquierda=0,Derecha=0;
			for (int i=0;i<Figuras.Count;i++)
			{
				if (i<Figuras.Count/2)
				{
					Izquierda+=Peso(Figuras[i]);
				}
				else
				{
					Derecha+=Peso(Figuras[i]);
				}
				if (Peso(Figuras[i])>Maximo)
				{
					Maximo=Peso(Figuras[i]);
					Mas=Textura(Figuras[i]);
				}
			}
			// Each scale is refilled until its sides differ, judged by the weights it is drawn with.
			Assert.NotEqual(Izquierda,Derecha);
			GameObject Balanza=GameObject.Find("Balanza"+(b+1));
			Assert.Equal(Izquierda==Derecha ? "BasculaNormal" : "BasculaInclinada",Textura(Balanza));
			if (Izquierda!=Derecha)
			{
				Assert.Equal(Izquierda>Derecha,Balanza.transform.localScale.x>0);
			}
		}
		List<string> Opciones=new List<string>();
		for (int r=1;r<=3;r++)
		{
			Opciones.Add(Textura(GameObject.Find("Respuestas/Respuesta"+r+"trns")));
		}
		Assert.Equal(3,new HashSet<string>(Opciones).Count);
		Assert.Contains(Mas,Opciones);
		return "Respuestas/Respuesta"+(Opciones.IndexOf(Mas)+1);
	}

	static int BalanzasEn(string dificultad)
	{
		return dificultad=="Facil" ? 1 : (dificultad=="Normal" ? 2 : 3);
	}

	[Fact]
	public void EnLaBalanzaLaFiguraMasPesadaPuntuaYOtraResta()
	{
		Partida p=EmpezarEnPantalla(1,5);
		string Respuesta=RespuestaBalanza(1);
		p.Pulsar("PrefabJuegoActual/"+Respuesta);
		Assert.Equal(7,Partida.Puntos());
		Assert.Equal("000000007",Partida.Texto("FichasJugadores/Jugador"+GameManager.Jugadores[0].Posicion+"/Animador/PuntosJuego"));

		Respuesta=RespuestaBalanza(1);
		p.Pulsar("PrefabJuegoActual/Respuestas/Respuesta"+(Respuesta.EndsWith("1") ? 2 : 1));
		Assert.Equal(0,Partida.Puntos());
		p.SinErrores();
	}

	[Fact]
	public void LasBalanzasSeInclinanHaciaLoQueMasPesaYSumanBalanzasConLaRacha()
	{
		Partida p=EmpezarEnPantalla(1,5);
		for (int i=0;i<24;i++)
		{
			int Antes=Partida.Puntos();
			p.Pulsar("PrefabJuegoActual/"+RespuestaBalanza(BalanzasEn(Dificultad())));
			Assert.True(Partida.Puntos()>Antes);
		}
		Assert.Equal("Dificil",Dificultad());

		string Respuesta=RespuestaBalanza(3);
		int Puntuacion=Partida.Puntos();
		p.Pulsar("PrefabJuegoActual/Respuestas/Respuesta"+(Respuesta.EndsWith("3") ? 1 : 3));
		Assert.True(Partida.Puntos()<Puntuacion);
		Assert.Equal("Normal",Dificultad());
		RespuestaBalanza(2);
		p.SinErrores();
	}

	// ContarBloques (8)

	static int Bloques()
	{
		return EnPantalla("Bloques").Count;
	}

	[Fact]
	public void EnContarBloquesElNumeroDeBloquesPuntuaYOtroResta()
	{
		Partida p=Partida.Empezar("ContarBloques");
		Teclear(p,Bloques());
		Assert.True(Partida.Puntos()>0);
		int Puntuacion=Partida.Puntos();

		p.Esperar(0.6f);
		Teclear(p,CifraImposible(Bloques()));
		Assert.True(Partida.Puntos()<Puntuacion);
		p.SinErrores();
	}

	[Fact]
	public void LosBloquesCaenSuNumeroCreceConLaRachaYSeTecleaCifraACifra()
	{
		Partida p=Partida.Empezar("ContarBloques");
		float Altura=GameObject.Find("Bloques1").transform.position.y;
		p.Esperar(0.5f);
		Assert.True(GameObject.Find("Bloques1").transform.position.y<Altura);

		Dictionary<string,int[]> Limites=new Dictionary<string,int[]> { { "Facil",new int[] { 3,6 } },{ "Normal",new int[] { 5,9 } },{ "Dificil",new int[] { 9,13 } } };
		while (Dificultad()!="Dificil" || Bloques()<10)
		{
			int n=Bloques();
			Assert.InRange(n,Limites[Dificultad()][0],Limites[Dificultad()][1]);
			int Antes=Partida.Puntos();
			Teclear(p,n);
			Assert.True(Partida.Puntos()>Antes);
			p.Esperar(0.6f);
		}

		int Total=Bloques();
		int Puntuacion=Partida.Puntos();
		p.Pulsar("PrefabJuegoActual/1");
		Assert.Equal(Puntuacion,Partida.Puntos());
		p.Pulsar("PrefabJuegoActual/"+(Total%10));
		Assert.True(Partida.Puntos()>Puntuacion);

		p.Esperar(0.6f);
		Puntuacion=Partida.Puntos();
		Teclear(p,CifraImposible(Bloques()));
		Assert.True(Partida.Puntos()<Puntuacion);
		Assert.Equal("Normal",Dificultad());
		p.SinErrores();
	}

	// SumaFormas (18)

	/// <summary>
	/// The shapes of a stack: the tiles at that spot, by texture.
	/// </summary>
	static List<string> Formas(Func<Vector3,bool> donde)
	{
		List<string> Lista=new List<string>();
		foreach (GameObject Forma in EnPantalla("FormasBase"))
		{
			if (donde(Forma.transform.position))
			{
				Lista.Add(Textura(Forma));
			}
		}
		Lista.Sort();
		return Lista;
	}

	/// <summary>
	/// Checks the round on screen (the sum's shapes with a plus between each two, three stacks of as
	/// many tiles, the two wrong ones each one shape off the sum and off each other) and returns the
	/// button over the stack that is the sum.
	/// </summary>
	static string RespuestaSumaFormas(int formas)
	{
		List<string> Suma=Formas(v => v.y>0);
		Assert.Equal(formas,Suma.Count);
		Assert.Equal(formas,new HashSet<string>(Suma).Count);
		Assert.Equal(formas-1,EnPantalla("SignoMas").Count);
		string Respuesta=null;
		List<List<string>> Otras=new List<List<string>>();
		foreach (string Boton in new string[] { "Acierto","Fallo","Fallo1" })
		{
			float x=GameObject.Find("PrefabJuegoActual/"+Boton).transform.position.x;
			List<string> Pila=Formas(v => v.y<0 && Mathf.Abs(v.x-x)<0.01f);
			Assert.Equal(formas,Pila.Count);
			if (string.Join(",",Pila)==string.Join(",",Suma))
			{
				Assert.Null(Respuesta);
				Respuesta=Boton;
			}
			else
			{
				Assert.Single(Pila.FindAll(f => !Suma.Contains(f)));
				Otras.Add(Pila);
			}
		}
		Assert.NotEqual(string.Join(",",Otras[0]),string.Join(",",Otras[1]));
		return Respuesta;
	}

	[Fact]
	public void EnSumaFormasLaPilaQueEsLaSumaPuntuaYOtraResta()
	{
		Partida p=Partida.Empezar("SumaFormas");
		p.Pulsar("PrefabJuegoActual/"+RespuestaSumaFormas(2));
		Assert.Equal(6*7,Partida.Puntos());
		p.Pulsar("PrefabJuegoActual/"+(RespuestaSumaFormas(2)=="Fallo" ? "Fallo1" : "Fallo"));
		Assert.Equal(0,Partida.Puntos());
		p.SinErrores();
	}

	[Fact]
	public void LaSumaDeFormasCreceConLaRachaYVuelveAlFallar()
	{
		Partida p=Partida.Empezar("SumaFormas");
		for (int i=0;i<14;i++)
		{
			int Antes=Partida.Puntos();
			p.Pulsar("PrefabJuegoActual/"+RespuestaSumaFormas(Dificultad()=="Facil" ? 2 : (Dificultad()=="Normal" ? 3 : 4)));
			Assert.True(Partida.Puntos()>Antes);
		}
		Assert.Equal("Dificil",Dificultad());
		p.Esperar(0.1f);
		RespuestaSumaFormas(4);

		p.Pulsar("PrefabJuegoActual/Fallo");
		Assert.Equal("Normal",Dificultad());
		p.Esperar(0.1f);
		RespuestaSumaFormas(3);
		p.SinErrores();
	}

	/// <summary>
	/// A second game in the same run lays out its shapes again, though the difficulty it starts at
	/// is the one the first game ended at.
	/// </summary>
	[Fact]
	public void UnaSegundaPartidaDeSumaFormasVuelveAPonerLasFormas()
	{
		Partida p=new Partida();
		GameManager.TiempoTotalPredefinido=2;
		GameManager.StartJuego("Entrenamiento","SumaFormas");
		p.Esperar(6);
		Assert.Equal("GameOver",GameManager.Estado);
		GameManager.StartJuego("Entrenamiento","SumaFormas");
		p.Esperar(4);
		p.Pulsar("PrefabJuegoActual/"+RespuestaSumaFormas(2));
		Assert.Equal(6*7,Partida.Puntos());
		p.SinErrores();
	}

	// Series (20)

	/// <summary>
	/// The tile that carries the series s1..s9 on: the shortest period the shown tiles repeat with,
	/// taken one step further.
	/// </summary>
	static string SiguienteDeLaSerie()
	{
		string[] Serie=new string[9];
		for (int i=0;i<9;i++)
		{
			Serie[i]=Textura(GameObject.Find("PrefabJuegoActual/s"+(i+1)));
		}
		for (int Periodo=1;Periodo<9;Periodo++)
		{
			bool Repite=true;
			for (int i=Periodo;i<9;i++)
			{
				Repite=Repite && Serie[i]==Serie[i-Periodo];
			}
			if (Repite)
			{
				return Serie[9-Periodo];
			}
		}
		return null;
	}

	/// <summary>
	/// The hit area lying over the tile btn1..btn3.
	/// </summary>
	static string ZonaSobre(int boton)
	{
		Vector3 Donde=GameObject.Find("PrefabJuegoActual/btn"+boton).transform.position;
		foreach (string Zona in new string[] { "Correcto","Incorrecto0","Incorrecto1" })
		{
			if (GameObject.Find("PrefabJuegoActual/"+Zona).transform.position==Donde)
			{
				return Zona;
			}
		}
		return null;
	}

	/// <summary>
	/// Checks the round on screen (the tenth tile is blank, the three tiles differ, each has its
	/// hit area) and returns the tile that carries the series on.
	/// </summary>
	static int RespuestaSeries()
	{
		Assert.Null(Textura(GameObject.Find("PrefabJuegoActual/s10")));
		string Siguiente=SiguienteDeLaSerie();
		List<string> Fichas=new List<string>();
		HashSet<string> Zonas=new HashSet<string>();
		for (int b=1;b<=3;b++)
		{
			Fichas.Add(Textura(GameObject.Find("PrefabJuegoActual/btn"+b)));
			Zonas.Add(ZonaSobre(b));
		}
		Assert.Equal(3,new HashSet<string>(Fichas).Count);
		Assert.Equal(3,Zonas.Count);
		Assert.DoesNotContain(null,Zonas);
		Assert.Contains(Siguiente,Fichas);
		return Fichas.IndexOf(Siguiente)+1;
	}

	[Fact]
	public void EnSeriesLaFichaQueSigueLaSeriePuntuaYOtraResta()
	{
		Partida p=EmpezarEnPantalla(4,20);
		p.Pulsar("PrefabJuegoActual/"+ZonaSobre(RespuestaSeries()));
		Assert.Equal(2*7,Partida.Puntos());
		Assert.Equal("000000014",Partida.Texto("FichasJugadores/Jugador"+GameManager.Jugadores[0].Posicion+"/Animador/PuntosJuego"));
		p.Pulsar("PrefabJuegoActual/"+ZonaSobre(RespuestaSeries()%3+1));
		Assert.Equal(0,Partida.Puntos());
		p.SinErrores();
	}

	[Fact]
	public void LaFichaCorrectaEstaBajoCorrectoEnCadaRondaHastaDificil()
	{
		Partida p=EmpezarEnPantalla(4,20);
		for (int i=0;i<17;i++)
		{
			string Zona=ZonaSobre(RespuestaSeries());
			Assert.Equal("Correcto",Zona);
			int Antes=Partida.Puntos();
			p.Pulsar("PrefabJuegoActual/"+Zona);
			Assert.True(Partida.Puntos()>Antes);
		}
		Assert.Equal("Dificil",Dificultad());
		int Puntuacion=Partida.Puntos();
		p.Pulsar("PrefabJuegoActual/"+ZonaSobre(RespuestaSeries()%3+1));
		Assert.True(Partida.Puntos()<Puntuacion);
		Assert.Equal("Normal",Dificultad());
		p.SinErrores();
	}

	// FloodFill (21)

	/// <summary>
	/// The board as shown: each cell's colour as the number of the swatch of that colour.
	/// </summary>
	static int[,] Tablero()
	{
		Color[] Muestras=new Color[4];
		for (int c=0;c<4;c++)
		{
			Muestras[c]=GameObject.Find("PrefabJuegoActual/"+c+"C").renderer.material.color;
		}
		int n=FloodFillManager.Gx;
		int[,] t=new int[n,n];
		for (int y=0;y<n;y++)
		{
			for (int x=0;x<n;x++)
			{
				t[x,y]=Array.IndexOf(Muestras,FloodFillManager.Celdas[x,y].Objeto.renderer.material.color);
			}
		}
		return t;
	}

	/// <summary>
	/// Gives colour c to the cells joined to (x,y) in its colour; returns how many.
	/// </summary>
	static int Pintar(int[,] t,int x,int y,int antes,int c)
	{
		if (x<0 || y<0 || x>=t.GetLength(0) || y>=t.GetLength(1) || t[x,y]!=antes || antes==c)
		{
			return 0;
		}
		t[x,y]=c;
		return 1+Pintar(t,x+1,y,antes,c)+Pintar(t,x-1,y,antes,c)+Pintar(t,x,y+1,antes,c)+Pintar(t,x,y-1,antes,c);
	}

	/// <summary>
	/// The colour a player picks: the one that joins most cells to the corner.
	/// </summary>
	static int MejorColor(int[,] t,out int[,] despues)
	{
		int Mejor=-1,Tamano=-1;
		despues=null;
		for (int c=0;c<4;c++)
		{
			if (c==t[0,0])
			{
				continue;
			}
			int[,] u=(int[,])t.Clone();
			Pintar(u,0,0,t[0,0],c);
			int[,] v=(int[,])u.Clone();
			int Unidas=Pintar(v,0,0,c,(c+1)%4);
			if (Unidas>Tamano)
			{
				Mejor=c;
				Tamano=Unidas;
				despues=u;
			}
		}
		return Mejor;
	}

	static bool DeUnColor(int[,] t)
	{
		foreach (int c in t)
		{
			if (c!=t[0,0])
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Floods the board, checking that each click recolours just the corner's patch, until it is one
	/// colour; the clicks it took.
	/// </summary>
	static int Inundar(Partida p)
	{
		int Hechos=int.Parse(Partida.Texto("PrefabJuegoActual/NumsTxt").Split('/')[0]);
		for (int Clics=1;;Clics++)
		{
			int[,] Despues;
			int c=MejorColor(Tablero(),out Despues);
			p.Pulsar("PrefabJuegoActual/"+c+"C");
			if (DeUnColor(Despues))
			{
				return Clics;
			}
			Assert.Equal(Despues,Tablero());
			Assert.Equal((Hechos+Clics)+"/"+FloodFillManager.MaxClicks,Partida.Texto("PrefabJuegoActual/NumsTxt"));
		}
	}

	[Fact]
	public void EnFloodFillLlenarElTableroPuntuaYAgotarLosClicsResta()
	{
		Partida p=Partida.Empezar("FloodFill");
		Assert.InRange(Inundar(p),1,10);
		Assert.Equal(50*7,Partida.Puntos());
		Assert.Equal("0/10",Partida.Texto("PrefabJuegoActual/NumsTxt"));

		int Esquina=Tablero()[0,0];
		for (int i=0;i<10;i++)
		{
			p.Pulsar("PrefabJuegoActual/"+Esquina+"C");
		}
		Assert.Equal(0,Partida.Puntos());
		p.SinErrores();
	}

	[Fact]
	public void ElTableroCreceConLaRachaYElColorDeLaEsquinaSoloCuentaUnClic()
	{
		Partida p=Partida.Empezar("FloodFill");
		Assert.Equal(49,EnPantalla("Celda").Count);
		int[,] Antes=Tablero();
		p.Pulsar("PrefabJuegoActual/"+Antes[0,0]+"C");
		Assert.Equal(Antes,Tablero());
		Assert.Equal("1/10",Partida.Texto("PrefabJuegoActual/NumsTxt"));

		Inundar(p);
		Inundar(p);
		Assert.Equal("Normal",Dificultad());
		Assert.Equal(100,EnPantalla("Celda").Count);
		Assert.Equal("0/12",Partida.Texto("PrefabJuegoActual/NumsTxt"));
		Inundar(p);
		Inundar(p);
		Assert.Equal("Dificil",Dificultad());
		Assert.Equal(256,EnPantalla("Celda").Count);
		Assert.Equal("0/30",Partida.Texto("PrefabJuegoActual/NumsTxt"));
		Assert.Contains(3,Tablero().Cast<int>());
		p.SinErrores();
	}

	// Dados (25)

	/// <summary>
	/// The dice on screen (those not moved aside), so many, and the sum of the faces opposite to the shown
	/// ones.
	/// </summary>
	static int SumaOpuestas(int dados)
	{
		int Suma=0,Vistos=0;
		for (int i=1;i<=3;i++)
		{
			GameObject Dado=GameObject.Find("PrefabJuegoActual/Dado"+i);
			if (Dado.transform.position.x>GameManager.PosicionPrefabsJuegos.x-5)
			{
				Suma+=7-int.Parse(Textura(Dado));
				Vistos++;
			}
		}
		Assert.Equal(dados,Vistos);
		return Suma;
	}

	[Fact]
	public void EnDadosLaSumaDeLasCarasOpuestasPuntuaYOtraResta()
	{
		Partida p=Partida.Empezar("Dados");
		Teclear(p,SumaOpuestas(1));
		Assert.Equal(7,Partida.Puntos());
		Assert.True(GameObject.Find("PrefabJuegoActual/Dado1").animation.IsPlaying("ApareceDado"));
		Teclear(p,CifraImposible(SumaOpuestas(1)));
		Assert.Equal(0,Partida.Puntos());
		p.SinErrores();
	}

	[Fact]
	public void LosDadosAumentanConLaRachaYLaSumaSeTecleaCifraACifra()
	{
		Partida p=Partida.Empezar("Dados");
		while (Dificultad()!="Dificil" || SumaOpuestas(3)<10)
		{
			int Antes=Partida.Puntos();
			Teclear(p,SumaOpuestas(Dificultad()=="Facil" ? 1 : (Dificultad()=="Normal" ? 2 : 3)));
			Assert.True(Partida.Puntos()>Antes);
		}
		int Suma=SumaOpuestas(3);
		int Puntuacion=Partida.Puntos();
		p.Pulsar("PrefabJuegoActual/1");
		Assert.Equal(Puntuacion,Partida.Puntos());
		p.Pulsar("PrefabJuegoActual/"+(Suma%10));
		Assert.True(Partida.Puntos()>Puntuacion);

		Puntuacion=Partida.Puntos();
		Teclear(p,CifraImposible(SumaOpuestas(3)));
		Assert.True(Partida.Puntos()<Puntuacion);
		Assert.Equal("Normal",Dificultad());
		SumaOpuestas(2);
		p.SinErrores();
	}

	// All six

	/// <summary>
	/// Each game writes the time left to "Tiempo" and ends itself at 0 (a round cut to 6 s).
	/// </summary>
	[Theory]
	[InlineData("Balanza")]
	[InlineData("ContarBloques")]
	[InlineData("SumaFormas")]
	[InlineData("Series")]
	[InlineData("FloodFill")]
	[InlineData("Dados")]
	public void ElTiempoCuentaHaciaAtrasYAlLlegarACeroSeAcabaElJuego(string juego)
	{
		Partida p=new Partida();
		GameManager.TiempoTotalPredefinido=6;
		GameManager.StartJuego("Entrenamiento",juego);
		p.Esperar(4);
		Assert.Equal("5",Partida.Texto("PrefabJuegoActual/Tiempo"));
		p.Esperar(3);
		Assert.Equal("2",Partida.Texto("PrefabJuegoActual/Tiempo"));
		Assert.Equal("Jugando",GameManager.Estado);
		p.Esperar(3);
		Assert.Equal("GameOver",GameManager.Estado);
		Assert.Null(GameObject.Find("PrefabJuegoActual"));
		p.SinErrores();
	}
}
