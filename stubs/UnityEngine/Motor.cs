// Stand-in for the Unity engine: the player loop that the host drives. It keeps the scene's objects,
// the assets the host registered, and steps frames of a fixed length: Start of new scripts, then
// FixedUpdate, Update, animations and their events, bodies, pending destroys and a pending level load.
// A script on an inactive object starts once its object is active, as in Unity.
// An exception in a script is printed and the frame goes on, as in Unity.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Motor
	{
		public static float PasoTiempo=0.02f;
		public static float TiempoTotal;
		public static string NivelPendiente;
		/// <summary>
		/// Builds a scene by name; false when the host has no such scene.
		/// </summary>
		public static Func<string,bool> ConstructorEscenas;
		public static TextWriter Salida=Console.Out;
		public static List<string> Errores=new List<string>();
		public static List<string> Direcciones=new List<string>();
		public static Dictionary<string,AnimationClip> Clips=new Dictionary<string,AnimationClip>();

		static List<GameObject> Escena=new List<GameObject>();
		static List<MonoBehaviour> PorIniciar=new List<MonoBehaviour>();
		static List<Animation> Animaciones=new List<Animation>();
		static List<KeyValuePair<Object,float>> Destrucciones=new List<KeyValuePair<Object,float>>();
		static Dictionary<string,Func<Object>> Constructores=new Dictionary<string,Func<Object>>();
		static Dictionary<string,Object> Recursos=new Dictionary<string,Object>();
		static bool CreandoRecurso;

		/// <summary>
		/// Empties the scene, the assets and the clips, for a new run.
		/// </summary>
		public static void Reiniciar()
		{
			Escena.Clear();
			PorIniciar.Clear();
			Animaciones.Clear();
			Destrucciones.Clear();
			Constructores.Clear();
			Recursos.Clear();
			Clips.Clear();
			Errores.Clear();
			Direcciones.Clear();
			NivelPendiente=null;
			TiempoTotal=0;
		}

		public static void Escribir(string linea)
		{
			if (Salida!=null)
			{
				Salida.WriteLine(linea);
			}
		}

		internal static void Error(string linea)
		{
			Errores.Add(linea);
			Escribir("ERROR: "+linea);
		}

		/// <summary>
		/// Registers an asset at a Resources path; it is built the first time it is loaded, outside the
		/// scene.
		/// </summary>
		public static void RegistrarRecurso(string ruta,Func<Object> constructor)
		{
			Constructores[ruta]=constructor;
			Recursos.Remove(ruta);
		}

		internal static Object Recurso(string ruta)
		{
			Object r;
			if (Recursos.TryGetValue(ruta,out r))
			{
				return r;
			}
			Func<Object> Constructor;
			if (!Constructores.TryGetValue(ruta,out Constructor))
			{
				return null;
			}
			bool Antes=CreandoRecurso;
			CreandoRecurso=true;
			try
			{
				r=Constructor();
			}
			finally
			{
				CreandoRecurso=Antes;
			}
			Recursos[ruta]=r;
			return r;
		}

		internal static void Registrar(GameObject o)
		{
			if (!CreandoRecurso)
			{
				Escena.Add(o);
			}
		}

		internal static void ComponenteNuevo(Component c)
		{
			if (c is MonoBehaviour && !CreandoRecurso && Escena.Contains(c.gameObject))
			{
				PorIniciar.Add((MonoBehaviour)c);
			}
		}

		internal static void Quitar(GameObject o)
		{
			Escena.Remove(o);
		}

		internal static void Animando(Animation a)
		{
			if (!Animaciones.Contains(a))
			{
				Animaciones.Add(a);
			}
		}

		internal static void ProgramarDestruccion(Object o,float retardo)
		{
			foreach (KeyValuePair<Object,float> Par in Destrucciones)
			{
				if (ReferenceEquals(Par.Key,o))
				{
					return;
				}
			}
			Destrucciones.Add(new KeyValuePair<Object,float>(o,TiempoTotal+retardo));
		}

		/// <summary>
		/// The objects now in the scene, active or not.
		/// </summary>
		public static List<GameObject> Objetos()
		{
			return new List<GameObject>(Escena);
		}

		/// <summary>
		/// GameObject.Find: an active object by name, or by a path "A/B" whose A may be any active
		/// object.
		/// </summary>
		internal static GameObject Buscar(string nombre)
		{
			if (nombre.StartsWith("/"))
			{
				nombre=nombre.Substring(1);
			}
			return Buscar(Escena.ConvertAll(o => o.transform),nombre);
		}

		/// <summary>
		/// The first step of the path among those objects, then the rest under it: each step looks
		/// through every object of that name and takes an active one where the rest is found.
		/// </summary>
		static GameObject Buscar(IEnumerable<Transform> objetos,string ruta)
		{
			int Barra=ruta.IndexOf('/');
			string Primero=Barra<0 ? ruta : ruta.Substring(0,Barra);
			foreach (Transform t in objetos)
			{
				if (t.name!=Primero || !t.gameObject.active || t.gameObject.Destruido)
				{
					continue;
				}
				GameObject o=Barra<0 ? t.gameObject : Buscar(t.Hijos,ruta.Substring(Barra+1));
				if (o!=null)
				{
					return o;
				}
			}
			return null;
		}

		/// <summary>
		/// Loads a scene now: the old one is cleared and the host builds the new one.
		/// </summary>
		public static void CargarEscena(string nombre)
		{
			foreach (GameObject o in new List<GameObject>(Escena))
			{
				if (o.transform.parent==null)
				{
					Object.DestruirYa(o);
				}
			}
			Escena.Clear();
			PorIniciar.Clear();
			Animaciones.Clear();
			Destrucciones.Clear();
			if (ConstructorEscenas==null || !ConstructorEscenas(nombre))
			{
				Error("Level '"+nombre+"' couldn't be loaded because it is not in the host's table");
			}
		}

		/// <summary>
		/// Runs a script's code: an exception is printed and the run goes on, as in Unity.
		/// </summary>
		public static void Proteger(Action accion,string donde)
		{
			try
			{
				accion();
			}
			catch (Exception e)
			{
				Error(e.GetType().Name+": "+e.Message+" (in "+donde+")\n"+e.StackTrace);
			}
		}

		static bool Vivo(MonoBehaviour m)
		{
			return !m.Destruido && m.gameObject!=null && !m.gameObject.Destruido && m.gameObject.active && m.enabled;
		}

		/// <summary>
		/// Start of the new scripts whose objects are active: first thing in a frame, and before a
		/// click.
		/// </summary>
		static void Iniciar()
		{
			List<MonoBehaviour> Inactivos=new List<MonoBehaviour>();
			while (PorIniciar.Count>0)
			{
				List<MonoBehaviour> Nuevos=new List<MonoBehaviour>(PorIniciar);
				PorIniciar.Clear();
				foreach (MonoBehaviour m in Nuevos)
				{
					if (m.Iniciado || m.Destruido || m.gameObject==null || m.gameObject.Destruido)
					{
						continue;
					}
					if (!m.gameObject.active)
					{
						Inactivos.Add(m);
						continue;
					}
					m.Iniciado=true;
					Proteger(() => m.Llamar("Start",null),m.GetType().Name+".Start");
				}
			}
			PorIniciar.AddRange(Inactivos);
		}

		/// <summary>
		/// One frame of PasoTiempo seconds.
		/// </summary>
		public static void Paso()
		{
			TiempoTotal+=PasoTiempo;
			Iniciar();
			List<GameObject> Objetos=new List<GameObject>(Escena);
			foreach (GameObject o in Objetos)
			{
				foreach (Component c in o.Componentes)
				{
					if (c is Animation && o.active)
					{
						((Animation)c).IniciarSiAutomatica();
					}
				}
			}
			Llamar(Objetos,"FixedUpdate");
			Llamar(Objetos,"Update");
			foreach (Animation a in new List<Animation>(Animaciones))
			{
				if (a.Destruido || a.gameObject==null || a.gameObject.Destruido || !a.isPlaying)
				{
					Animaciones.Remove(a);
					continue;
				}
				Proteger(() => a.Avanzar(PasoTiempo),"animation of "+a.gameObject.name);
			}
			foreach (GameObject o in new List<GameObject>(Escena))
			{
				Rigidbody r=null;
				foreach (Component c in o.Componentes)
				{
					if (c is Rigidbody)
					{
						r=(Rigidbody)c;
					}
				}
				if (r!=null && o.active)
				{
					r.Mover(PasoTiempo);
				}
			}
			foreach (KeyValuePair<Object,float> Par in new List<KeyValuePair<Object,float>>(Destrucciones))
			{
				if (Par.Value<=TiempoTotal+1e-4f)
				{
					Destrucciones.Remove(Par);
					Object.DestruirYa(Par.Key);
				}
			}
			if (NivelPendiente!=null)
			{
				string Nivel=NivelPendiente;
				NivelPendiente=null;
				CargarEscena(Nivel);
			}
		}

		static void Llamar(List<GameObject> Objetos,string metodo)
		{
			foreach (GameObject o in Objetos)
			{
				foreach (Component c in new List<Component>(o.Componentes))
				{
					MonoBehaviour m=c as MonoBehaviour;
					if (m!=null && m.Iniciado && Vivo(m) && MonoBehaviour.BuscarMetodo(m.GetType(),metodo)!=null)
					{
						Proteger(() => m.Llamar(metodo,null),m.GetType().Name+"."+metodo);
					}
				}
			}
		}

		public static void Esperar(float segundos)
		{
			int Pasos=(int)Math.Round(segundos/PasoTiempo);
			for (int i=0;i<Pasos;i++)
			{
				Paso();
			}
		}

		/// <summary>
		/// The component of that type if the object has one, without adding it as GetComponent does.
		/// </summary>
		public static T ComponenteSiHay<T>(GameObject o) where T : Component
		{
			foreach (Component c in o.Componentes)
			{
				if (c is T && !c.Destruido)
				{
					return (T)c;
				}
			}
			return null;
		}

		/// <summary>
		/// A click: OnMouseDown to an active object whose collider is enabled, once the new scripts
		/// have started, as in Unity. False when the object takes no click.
		/// </summary>
		public static bool Pulsar(GameObject o)
		{
			Iniciar();
			if (o==null || !o.active || !o.collider.enabled)
			{
				return false;
			}
			Proteger(() => o.SendMessage("OnMouseDown",SendMessageOptions.DontRequireReceiver),"OnMouseDown of "+o.name);
			return true;
		}
	}
}
