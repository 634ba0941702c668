// Stand-in for the Unity engine: Time, Input, Application, Debug, PlayerPrefs, Resources, Camera and
// Physics. The host steps the frames, moves the mouse and registers the assets; a ray hits the
// nearest enabled collider whose object lies under the screen point (a plain projection).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return Motor.PasoTiempo; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		/// <summary>
		/// Set by the host: where the mouse is, in pixels, and whether its button is held.
		/// </summary>
		public static Vector3 PosicionRaton;
		public static bool BotonPulsado;

		public static Vector3 mousePosition { get { return PosicionRaton; } }

		public static bool GetMouseButton(int boton)
		{
			return boton==0 && BotonPulsado;
		}

		public static int touchCount { get { return 0; } }

		public static Touch GetTouch(int indice)
		{
			throw new ArgumentOutOfRangeException("indice","There are no touches on this device");
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor,
		OSXPlayer,
		WindowsPlayer,
		OSXWebPlayer,
		OSXDashboardPlayer,
		WindowsWebPlayer,
		WiiPlayer,
		WindowsEditor,
		IPhonePlayer,
		PS3,
		XBOX360,
		Android
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void LoadLevel(string nombre)
		{
			Motor.NivelPendiente=nombre;
		}

		public static void OpenURL(string direccion)
		{
			Motor.Escribir("OpenURL: "+direccion);
			Motor.Direcciones.Add(direccion);
		}
	}

	public static class Debug
	{
		public static void Log(object mensaje)
		{
			Motor.Escribir(mensaje==null ? "Null" : mensaje.ToString());
		}
	}

	/// <summary>
	/// Keys kept for the run; the host loads and saves them in a file between runs.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string,string> Valores=new Dictionary<string,string>();

		public static bool HasKey(string clave) { return Valores.ContainsKey(clave); }

		public static int GetInt(string clave)
		{
			string v;
			int n;
			return Valores.TryGetValue(clave,out v) && int.TryParse(v,NumberStyles.Integer,CultureInfo.InvariantCulture,out n) ? n : 0;
		}

		public static string GetString(string clave)
		{
			string v;
			return Valores.TryGetValue(clave,out v) ? v : "";
		}

		public static void SetInt(string clave,int valor) { Valores[clave]=valor.ToString(CultureInfo.InvariantCulture); }
		public static void SetString(string clave,string valor) { Valores[clave]=valor ?? ""; }
		public static void DeleteKey(string clave) { Valores.Remove(clave); }
		public static void DeleteAll() { Valores.Clear(); }

		/// <summary>
		/// Reads keys saved by Guardar: one "key=value" a line.
		/// </summary>
		public static void Cargar(string archivo)
		{
			Valores.Clear();
			if (!File.Exists(archivo))
			{
				return;
			}
			foreach (string Linea in File.ReadAllLines(archivo))
			{
				int i=Linea.IndexOf('=');
				if (i>0)
				{
					Valores[Linea.Substring(0,i)]=Linea.Substring(i+1);
				}
			}
		}

		public static void Guardar(string archivo)
		{
			List<string> Lineas=new List<string>();
			foreach (KeyValuePair<string,string> Par in Valores)
			{
				Lineas.Add(Par.Key+"="+Par.Value);
			}
			File.WriteAllLines(archivo,Lineas);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// The asset the host registered at that path; else a blank texture or sound named after the
		/// file for art, and null for a prefab the host never registered.
		/// </summary>
		public static Object Load(string ruta)
		{
			Object Recurso=Motor.Recurso(ruta);
			if (Recurso!=null)
			{
				return Recurso;
			}
			string Archivo=ruta.Substring(ruta.LastIndexOf('/')+1);
			if (ruta.StartsWith("Texturas/"))
			{
				return new Texture2D(Archivo);
			}
			if (ruta.StartsWith("Sonidos/"))
			{
				return new AudioClip(Archivo);
			}
			return null;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origen,Vector3 direccion)
		{
			origin=origen;
			direction=direccion;
		}
	}

	public struct RaycastHit
	{
		internal Collider Golpeado;
		public Vector3 point;

		public Collider collider { get { return Golpeado; } }
		public Transform transform { get { return Golpeado==null ? null : Golpeado.transform; } }
	}

	/// <summary>
	/// A plain front projection: one world unit is Escala pixels, the camera's x and y sit at the
	/// screen's centre, and the view looks along +z.
	/// </summary>
	public class Camera : Behaviour
	{
		public const float Escala=100;
		public const float Ancho=1024;
		public const float Alto=768;

		public static Camera main
		{
			get
			{
				GameObject Objeto=GameObject.Find("Main Camera");
				return Objeto==null ? null : Objeto.camera;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 punto)
		{
			Vector3 Camara=transform.position;
			return new Vector3((punto.x-Camara.x)*Escala+Ancho/2,(punto.y-Camara.y)*Escala+Alto/2,punto.z-Camara.z);
		}

		public Ray ScreenPointToRay(Vector3 pantalla)
		{
			Vector3 Camara=transform.position;
			return new Ray(new Vector3(Camara.x+(pantalla.x-Ancho/2)/Escala,Camara.y+(pantalla.y-Alto/2)/Escala,Camara.z),Vector3.forward);
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray rayo,out RaycastHit golpe)
		{
			return Raycast(rayo,out golpe,float.PositiveInfinity);
		}

		/// <summary>
		/// Hits the nearest active object with an enabled collider whose box (its scale around its
		/// position) contains the ray's x and y, within the distance.
		/// </summary>
		public static bool Raycast(Ray rayo,out RaycastHit golpe,float distancia)
		{
			golpe=new RaycastHit();
			float Mejor=float.PositiveInfinity;
			foreach (GameObject Objeto in Motor.Objetos())
			{
				Collider c=null;
				foreach (Component Componente in Objeto.Componentes)
				{
					if (Componente is Collider)
					{
						c=(Collider)Componente;
					}
				}
				if (c==null || !c.enabled || !Objeto.active)
				{
					continue;
				}
				Vector3 p=Objeto.transform.position;
				Vector3 s=Objeto.transform.localScale;
				float Profundidad=p.z-rayo.origin.z;
				if (Math.Abs(p.x-rayo.origin.x)<=Math.Abs(s.x)/2 && Math.Abs(p.y-rayo.origin.y)<=Math.Abs(s.y)/2
					&& Profundidad>=0 && Profundidad<=distancia && Profundidad<Mejor)
				{
					Mejor=Profundidad;
					golpe.Golpeado=c;
					golpe.point=new Vector3(rayo.origin.x,rayo.origin.y,p.z);
				}
			}
			return golpe.Golpeado!=null;
		}
	}
}
