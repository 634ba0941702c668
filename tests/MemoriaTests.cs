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
	static Jugador Yo()
	{
		return GameManager.Jugadores[0];
	}

	/// <summary>
	/// A game started from training, just after its countdown.
	/// </summary>
	static Partida Empezar(string juego)
	{
		Partida p=new Partida();
		GameManager.StartJuego("Entrenamiento",juego);
		p.Esperar(3.3f);
		Assert.Equal("Jugando",GameManager.Estado);
		return p;
	}

	static void Puntos(int puntos)
	{
		Assert.Equal(puntos,Yo().PuntuacionJuegoActual);
		Assert.Equal(puntos.ToString("000000000"),Partida.Texto("FichasJugadores/Jugador"+Yo().Posicion+"/Animador/PuntosJuego"));
	}

	static string Textura(Transform t)
	{
		Texture Imagen=t.renderer.material.mainTexture;
		return Imagen==null ? "" : Imagen.name;
	}

	/// <summary>
	/// The children of the game whose name starts so, by name.
	/// </summary>
	static List<Transform> Piezas(string inicio,string ruta="PrefabJuegoActual")
	{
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

	// ---------------------------------------------------------------- Cuadricula (4)

	/// <summary>
	/// The cells that an object stands on, while the objects are shown.
	/// </summary>
	static List<string> CeldasOcupadas()
	{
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

	[Fact]
	public void CuadriculaPuntuaAlPulsarTodasLasCeldasConObjetoYRestaEnUnaVacia()
	{
		Partida p=Empezar("Cuadricula");
		List<string> Ocupadas=CeldasOcupadas();
		p.Esperar(1);
		foreach (string Celda in Ocupadas)
		{
			p.Pulsar("PrefabJuegoActual/Botones/"+Celda);
		}
		Puntos(1*7);

		p.Esperar(0.6f);
		Ocupadas=CeldasOcupadas();
		p.Esperar(1);
		string Vacia=Piezas("","PrefabJuegoActual/Botones").Find(c => !Ocupadas.Contains(c.name)).name;
		p.Pulsar("PrefabJuegoActual/Botones/"+Vacia);
		Puntos(0);
		p.SinErrores();
	}

	// ---------------------------------------------------------------- AgujeroNegro (10)

	/// <summary>
	/// The pictures of the objects still falling.
	/// </summary>
	static List<string> Cayendo()
	{
		return Piezas("OBJ").ConvertAll(t => Textura(t));
	}

	/// <summary>
	/// Waits until the one object has gone into the hole and the buttons are out; the button
	/// showing it (or, if no, one showing an object that fell past).
	/// </summary>
	static string BotonDelDesaparecido(Partida p,bool desaparecido)
	{
		p.Esperar(1);
		List<string> Quedan=Cayendo();
		p.Esperar(0.8f);
		return Piezas("").Find(b => char.IsDigit(b.name[0]) && Quedan.Contains(Textura(b))!=desaparecido).name;
	}

	[Fact]
	public void AgujeroNegroPuntuaAlElegirElObjetoQueDesaparecioYRestaConOtro()
	{
		Partida p=Empezar("AgujeroNegro");
		p.Pulsar("PrefabJuegoActual/"+BotonDelDesaparecido(p,true));
		Puntos(5*7);
		p.Pulsar("PrefabJuegoActual/"+BotonDelDesaparecido(p,false));
		Puntos(0);
		p.SinErrores();
	}

	// ---------------------------------------------------------------- PersonajeVisto (14), QuienHaPasado (27)

	/// <summary>
	/// How a face looks: the picture and the colour of each part.
	/// </summary>
	static string Aspecto(Transform cara)
	{
		string Texto="";
		foreach (Transform Parte in cara)
		{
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

	[Fact]
	public void PersonajeVistoPuntuaAlElegirLaCaraMostradaYRestaConOtra()
	{
		Partida p=Empezar("PersonajeVisto");
		List<string> Vistas=Caras("PrefabJuegoActual");
		p.Esperar(3);
		p.Pulsar(BotonConCara(Vistas,true));
		p.Esperar(1.1f);
		Puntos(5*7);

		Vistas=Caras("PrefabJuegoActual");
		p.Esperar(3);
		p.Pulsar(BotonConCara(Vistas,false));
		p.Esperar(1.1f);
		Puntos(0);
		p.SinErrores();
	}

	/// <summary>
	/// Watches the plane go by; the faces it carried.
	/// </summary>
	static List<string> VerPasar(Partida p)
	{
		List<string> Vistas=Caras("PrefabJuegoActual/Avion");
		while (GameObject.Find("0/Boton")==null)
		{
			p.Esperar(0.1f);
		}
		return Vistas;
	}

	[Fact]
	public void QuienHaPasadoPuntuaAlElegirUnaCaraDelAvionYRestaConOtra()
	{
		Partida p=Empezar("QuienHaPasado");
		p.Pulsar(BotonConCara(VerPasar(p),true));
		p.Esperar(1.1f);
		Puntos(20*7);

		p.Pulsar(BotonConCara(VerPasar(p),false));
		p.Esperar(1.1f);
		Puntos(0);
		p.SinErrores();
	}

	// ---------------------------------------------------------------- CualNoSuena (19)

	/// <summary>
	/// The picture of the face that never played TopoSuena, once all the others have.
	/// </summary>
	static string CaraCallada(Partida p)
	{
		p.Esperar(3);
		Transform Callada=Piezas("Topo").Find(t => t.Find("Cara").animation.UltimoClip==null);
		return Textura(Callada.Find("Cara"));
	}

	static string BotonConTextura(string textura,bool igual)
	{
		return Piezas("Boton").Find(b => (Textura(b.Find("Cara"))==textura)==igual).name;
	}

	[Fact]
	public void CualNoSuenaPuntuaAlElegirLaCaraCalladaYRestaConOtra()
	{
		Partida p=Empezar("CualNoSuena");
		p.Pulsar("PrefabJuegoActual/"+BotonConTextura(CaraCallada(p),true));
		Puntos(4*7);
		p.Pulsar("PrefabJuegoActual/"+BotonConTextura(CaraCallada(p),false));
		Puntos(0);
		p.SinErrores();
	}

	// ---------------------------------------------------------------- Parejas (22)

	/// <summary>
	/// The cards by picture, read while the board is shown: two names for each picture.
	/// </summary>
	static Dictionary<string,List<string>> Parejas()
	{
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

	[Fact]
	public void ParejasPuntuaAlEncontrarTodasLasParejasYRestaConDosDistintas()
	{
		Partida p=Empezar("Parejas");
		Dictionary<string,List<string>> Cartas=Parejas();
		Assert.Equal(3,Cartas.Count);
		p.Esperar(2);
		foreach (List<string> Pareja in Cartas.Values)
		{
			if (GameObject.Find("PrefabJuegoActual/"+Pareja[0]).animation.UltimoClip=="Ocultar")
			{
				p.Pulsar("PrefabJuegoActual/"+Pareja[0]);
				p.Pulsar("PrefabJuegoActual/"+Pareja[1]);
				p.Esperar(1.2f);
			}
		}
		Puntos(20*7);

		Cartas=Parejas();
		p.Esperar(2);
		List<List<string>> Grupos=new List<List<string>>(Cartas.Values);
		p.Pulsar("PrefabJuegoActual/"+Grupos[0][0]);
		p.Pulsar("PrefabJuegoActual/"+Grupos[1][0]);
		p.Esperar(0.4f);
		Puntos(0);
		p.SinErrores();
	}

	// ---------------------------------------------------------------- PantallaColor (28)

	static Dictionary<string,Color> Colores()
	{
		Dictionary<string,Color> Lista=new Dictionary<string,Color>();
		foreach (Transform Celda in Piezas(""))
		{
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
		Partida p=Empezar("PantallaColor");
		Dictionary<string,Color> Antes=Colores();
		Assert.Equal(6,Antes.Count);
		p.Esperar(3.3f);
		Devolver(p,Antes);
		Puntos(15*7);

		p.Esperar(4.4f);
		p.Pulsar("PrefabJuegoActual/Reset");
		Puntos(0);
		p.SinErrores();
	}

	// ---------------------------------------------------------------- Simon (29)

	static List<GameObject> Brillos()
	{
		return Motor.Objetos().FindAll(o => o.name=="Brillo(Clone)");
	}

	/// <summary>
	/// Watches the new glows for the given time; the buttons they show, in order.
	/// </summary>
	static List<string> VerSecuencia(Partida p,float segundos)
	{
		List<string> Secuencia=new List<string>();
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

	[Fact]
	public void SimonPuntuaAlRepetirLaSecuenciaYRestaAlFallar()
	{
		Partida p=Empezar("Simon");
		List<string> Secuencia=VerSecuencia(p,4.2f);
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
}
