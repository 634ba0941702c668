using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's table: what the real scenes and prefabs hold that the code looks up. Each part of the
/// game declares its scene objects and prefab paths in its own file (TablaMenu, TablaComunes,
/// TablaCalculo...), with the objects' names, the project scripts they carry, Rigidbodies and the
/// animation clips the code plays, with their length and the events they fire.
/// </summary>
public static partial class Tabla
{
	static Dictionary<string,Action> Escenas=new Dictionary<string,Action>();

	/// <summary>
	/// Registers every scene and prefab; called once for each run.
	/// </summary>
	public static void Registrar()
	{
		Escenas.Clear();
		RegistrarMenu();
		RegistrarComunes();
		RegistrarCalculo();
		RegistrarMemoria();
		RegistrarLogica();
		RegistrarPercepcion();
		RegistrarTienda();
		RegistrarPersonaje();
		RegistrarMultijugador();
		Motor.ConstructorEscenas=ConstruirEscena;
	}

	static bool ConstruirEscena(string nombre)
	{
		Action Constructor;
		if (!Escenas.TryGetValue(nombre,out Constructor))
		{
			return false;
		}
		Constructor();
		return true;
	}

	static void Escena(string nombre,Action constructor)
	{
		Escenas[nombre]=constructor;
	}

	static void Prefab(string ruta,Func<GameObject> constructor)
	{
		Motor.RegistrarRecurso(ruta,constructor);
	}

	/// <summary>
	/// A part of an object that is not a child, a script or a clip.
	/// </summary>
	class Marca
	{
		public Action<GameObject> Aplicar;
	}

	/// <summary>
	/// An object with its parts: child objects (or lists of them), project scripts (their Type),
	/// clips, and marks (Auto, Cuerpo, Textura, Escala, Posicion, Ajustar).
	/// </summary>
	static GameObject Objeto(string nombre,params object[] partes)
	{
		GameObject o=new GameObject(nombre);
		foreach (object Parte in partes)
		{
			Anadir(o,Parte);
		}
		return o;
	}

	static void Anadir(GameObject o,object Parte)
	{
		if (Parte is GameObject)
		{
			((GameObject)Parte).transform.parent=o.transform;
		}
		else if (Parte is Type)
		{
			o.AddComponent((Type)Parte);
		}
		else if (Parte is AnimationClip)
		{
			o.animation.AddClip((AnimationClip)Parte,((AnimationClip)Parte).name);
		}
		else if (Parte is Marca)
		{
			((Marca)Parte).Aplicar(o);
		}
		else if (Parte is System.Collections.IEnumerable)
		{
			foreach (object Elemento in (System.Collections.IEnumerable)Parte)
			{
				Anadir(o,Elemento);
			}
		}
		else if (Parte!=null)
		{
			throw new ArgumentException("Unknown part of "+o.name+": "+Parte);
		}
	}

	/// <summary>
	/// N objects built from their number, from desde to hasta.
	/// </summary>
	static List<GameObject> Varios(int desde,int hasta,Func<int,GameObject> constructor)
	{
		List<GameObject> Lista=new List<GameObject>();
		for (int i=desde;i<=hasta;i++)
		{
			Lista.Add(constructor(i));
		}
		return Lista;
	}

	/// <summary>
	/// A clip of that length whose events call the named functions at their times: ("Funcion",
	/// segundos) pairs, or Evento(...) for one that passes a text.
	/// </summary>
	static AnimationClip Clip(string nombre,float duracion,params object[] eventos)
	{
		AnimationClip c=new AnimationClip(nombre,duracion);
		for (int i=0;i<eventos.Length;i++)
		{
			if (eventos[i] is AnimationEvent)
			{
				c.AddEvent((AnimationEvent)eventos[i]);
				continue;
			}
			c.AddEvent(Evento((string)eventos[i],Convert.ToSingle(eventos[i+1]),null));
			i++;
		}
		return c;
	}

	static AnimationEvent Evento(string funcion,float segundos,string texto)
	{
		return new AnimationEvent { functionName=funcion, time=segundos, stringParameter=texto };
	}

	/// <summary>
	/// The clip plays by itself when the object appears.
	/// </summary>
	static Marca Auto(AnimationClip c)
	{
		return new Marca { Aplicar=o => { o.animation.AddClip(c,c.name); o.animation.clip=c; } };
	}

	/// <summary>
	/// A Rigidbody, for an object that falls or is pushed.
	/// </summary>
	static Marca Cuerpo(float resistencia=0,bool gravedad=true)
	{
		return new Marca { Aplicar=o => { Rigidbody r=o.AddComponent<Rigidbody>(); r.drag=resistencia; r.useGravity=gravedad; } };
	}

	static Marca Textura(string nombre)
	{
		return new Marca { Aplicar=o => o.renderer.material.mainTexture=(Texture2D)Resources.Load("Texturas/"+nombre) };
	}

	/// <summary>
	/// Size of the object's box, for clicks and rays that look at positions.
	/// </summary>
	static Marca Escala(float x,float y,float z=1)
	{
		return new Marca { Aplicar=o => o.transform.localScale=new Vector3(x,y,z) };
	}

	static Marca Posicion(float x,float y,float z)
	{
		return new Marca { Aplicar=o => o.transform.localPosition=new Vector3(x,y,z) };
	}

	/// <summary>
	/// Sets up a script's fields as the prefab would, once the whole object is built.
	/// </summary>
	static Marca Ajustar(Action<GameObject> ajuste)
	{
		return new Marca { Aplicar=ajuste };
	}
}
