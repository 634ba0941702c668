using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

/// <summary>
/// A fresh start of the game for each test, as a new run of the host would be: the static state of
/// the game and the stand-ins back to their first values, no saved preferences, a fixed random
/// seed, and the "Menu" scene built from the host's table. The game's lines go to Salida.
/// </summary>
public class Partida
{
	public StringWriter Salida=new StringWriter();

	public Partida(int semilla=1)
	{
		ReiniciarEstaticos();
		Input.BotonPulsado=false;
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.seed=semilla;
		Motor.Salida=Salida;
		Anfitrion.Iniciar();
	}

	static Dictionary<FieldInfo,object> Iniciales;

	/// <summary>
	/// Puts every static field of the game and the stand-ins back to the value it had when the
	/// process started (taken the first time); arrays and lists are copied, so a run never changes
	/// the kept values.
	/// </summary>
	static void ReiniciarEstaticos()
	{
		if (Iniciales==null)
		{
			Iniciales=new Dictionary<FieldInfo,object>();
			foreach (Assembly Ensamblado in new Assembly[] { typeof(GameManager).Assembly,typeof(GameCenterBinding).Assembly })
			{
				foreach (Type Tipo in Ensamblado.GetTypes())
				{
					if (Tipo.IsGenericTypeDefinition)
					{
						continue;
					}
					foreach (FieldInfo Campo in Tipo.GetFields(BindingFlags.Static|BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.DeclaredOnly))
					{
						if (!Campo.IsLiteral && !Campo.IsInitOnly)
						{
							Iniciales[Campo]=Copia(Campo.GetValue(null));
						}
					}
				}
			}
		}
		foreach (KeyValuePair<FieldInfo,object> Par in Iniciales)
		{
			Par.Key.SetValue(null,Copia(Par.Value));
		}
	}

	static object Copia(object valor)
	{
		if (valor is Array)
		{
			return ((Array)valor).Clone();
		}
		if (valor is ICollection && valor.GetType().IsGenericType)
		{
			return Activator.CreateInstance(valor.GetType(),valor);
		}
		return valor;
	}

	/// <summary>
	/// A training game started as its screen starts it (GameManager.StartJuego), through the
	/// countdown.
	/// </summary>
	public static Partida Empezar(string juego,float cuentaAtras=4)
	{
		Partida p=new Partida();
		GameManager.StartJuego("Entrenamiento",juego);
		p.Esperar(cuentaAtras);
		Assert.Equal("Jugando",GameManager.Estado);
		return p;
	}

	/// <summary>
	/// Training, the category, and its screens painted: the screen shows that game.
	/// </summary>
	public static Partida EnPantalla(string categoria,int pantalla,int id,int semilla=1)
	{
		Partida p=new Partida(semilla);
		p.Pulsar("Trainer");
		p.Pulsar(categoria);
		p.Esperar(1);
		Assert.Contains("Pantalla"+pantalla+" ["+id+"]",p.Mostrar("Pantalla"+pantalla));
		return p;
	}

	/// <summary>
	/// The player's points in the round.
	/// </summary>
	public static int Puntos()
	{
		return GameManager.Jugadores[0].PuntuacionJuegoActual;
	}

	/// <summary>
	/// The texture names of the sixteen screens, as they show now.
	/// </summary>
	public static List<string> Pantallas()
	{
		List<string> Lista=new List<string>();
		for (int i=1;i<=16;i++)
		{
			Lista.Add(GameObject.Find("Pantalla"+i).renderer.material.mainTexture.name);
		}
		return Lista;
	}

	public void Pulsar(string nombre)
	{
		Assert.True(Anfitrion.Pulsar(nombre),nombre+" took no click");
	}

	public void Esperar(float segundos)
	{
		Motor.Esperar(segundos);
	}

	public string Mostrar(string nombre="")
	{
		return Anfitrion.Mostrar(nombre);
	}

	public static string Texto(string ruta)
	{
		return GameObject.Find(ruta).GetComponent<TextMesh>().text;
	}

	/// <summary>
	/// No script threw since the start.
	/// </summary>
	public void SinErrores()
	{
		Assert.True(Motor.Errores.Count==0,string.Join("\n",Motor.Errores));
	}
}
