// Stand-in for the Unity engine: GameObject, Component, Behaviour and MonoBehaviour. The engine's
// own components are there on every object when asked for; project scripts and Rigidbody only where
// attached. Messages call a method of that name, public or not, on every script of the object.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public class GameObject : Object
	{
		internal List<Component> Componentes=new List<Component>();
		bool Activo=true;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string nombre)
		{
			name=nombre;
			Anadir(new Transform());
			Motor.Registrar(this);
		}

		internal void Anadir(Component c)
		{
			c.Objeto=this;
			Componentes.Add(c);
			Motor.ComponenteNuevo(c);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)Componentes[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>
		/// The object's own flag, as in Unity 3: a child keeps its own value when its parent changes.
		/// </summary>
		public bool active
		{
			get { return Activo; }
			set { Activo=value; }
		}

		public void SetActiveRecursively(bool estado)
		{
			Activo=estado;
			foreach (Transform Hijo in transform.Hijos)
			{
				Hijo.gameObject.SetActiveRecursively(estado);
			}
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type tipo)
		{
			foreach (Component c in Componentes)
			{
				if (tipo.IsInstanceOfType(c) && !c.Destruido)
				{
					return c;
				}
			}
			// Scripts and Rigidbody give null when they are not attached, as in Unity.
			if (typeof(MonoBehaviour).IsAssignableFrom(tipo) || typeof(Rigidbody).IsAssignableFrom(tipo) || Destruido)
			{
				return null;
			}
			if (tipo==typeof(Collider))
			{
				tipo=typeof(BoxCollider);
			}
			if (tipo==typeof(Component) || tipo==typeof(Behaviour))
			{
				return transform;
			}
			// In this stub, an engine component the object lacks is created and returned, and
			// asking for Collider adds a BoxCollider. In Unity, GetComponent gives null for a
			// missing component and never adds one.
			return AddComponent(tipo);
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> Lista=new List<T>();
			foreach (Component c in Componentes)
			{
				if (c is T && !c.Destruido)
				{
					Lista.Add((T)c);
				}
			}
			return Lista.ToArray();
		}

		public Component AddComponent(Type tipo)
		{
			Component c=(Component)Activator.CreateInstance(tipo);
			Anadir(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public static GameObject Find(string nombre)
		{
			return Motor.Buscar(nombre);
		}

		public void SendMessage(string metodo)
		{
			SendMessage(metodo,null,SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string metodo,SendMessageOptions opciones)
		{
			SendMessage(metodo,null,opciones);
		}

		public void SendMessage(string metodo,object valor)
		{
			SendMessage(metodo,valor,SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string metodo,object valor,SendMessageOptions opciones)
		{
			bool Recibido=false;
			foreach (Component c in new List<Component>(Componentes))
			{
				if (c is MonoBehaviour && !c.Destruido)
				{
					Recibido|=((MonoBehaviour)c).Llamar(metodo,valor);
				}
			}
			if (!Recibido && opciones==SendMessageOptions.RequireReceiver)
			{
				// In this stub, a missing receiver is only written to the log as a plain line.
				// Unity reports it as an error.
				Debug.Log("SendMessage "+metodo+" has no receiver on "+name);
			}
		}
	}

	public class Component : Object
	{
		internal GameObject Objeto;

		public GameObject gameObject { get { return Objeto; } }
		public Transform transform { get { return Objeto==null ? null : Objeto.transform; } }
		public Renderer renderer { get { return Objeto.renderer; } }
		public Animation animation { get { return Objeto.animation; } }
		public Collider collider { get { return Objeto.collider; } }
		public Rigidbody rigidbody { get { return Objeto.rigidbody; } }
		public AudioSource audio { get { return Objeto.audio; } }
		public Camera camera { get { return Objeto.camera; } }

		public override string name
		{
			get { return Objeto==null ? base.name : Objeto.name; }
			set
			{
				if (Objeto==null)
				{
					base.name=value;
				}
				else
				{
					Objeto.name=value;
				}
			}
		}

		public T GetComponent<T>() where T : Component
		{
			return Objeto.GetComponent<T>();
		}

		/// <summary>
		/// A copy of an engine component's state for Instantiate; scripts are copied by their fields.
		/// </summary>
		internal virtual Component Clonar()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled=true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool Iniciado;

		static Dictionary<string,MethodInfo> Metodos=new Dictionary<string,MethodInfo>();

		internal static MethodInfo BuscarMetodo(Type tipo,string metodo)
		{
			string Clave=tipo.FullName+"."+metodo;
			MethodInfo m;
			if (!Metodos.TryGetValue(Clave,out m))
			{
				for (Type t=tipo;t!=null && m==null;t=t.BaseType)
				{
					foreach (MethodInfo Candidato in t.GetMethods(BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance|BindingFlags.Static|BindingFlags.DeclaredOnly))
					{
						if (Candidato.Name==metodo && Candidato.GetParameters().Length<=1)
						{
							m=Candidato;
							break;
						}
					}
				}
				Metodos[Clave]=m;
			}
			return m;
		}

		/// <summary>
		/// Calls the named method of this script with the value when it takes one; false when the
		/// script has no such method.
		/// </summary>
		internal bool Llamar(string metodo,object valor)
		{
			MethodInfo m=BuscarMetodo(GetType(),metodo);
			if (m==null)
			{
				return false;
			}
			object[] Argumentos=new object[0];
			ParameterInfo[] Parametros=m.GetParameters();
			if (Parametros.Length==1)
			{
				object Valor=valor;
				if (Valor!=null && !Parametros[0].ParameterType.IsInstanceOfType(Valor))
				{
					Valor=Convert.ChangeType(Valor,Parametros[0].ParameterType);
				}
				else if (Valor==null && Parametros[0].ParameterType.IsValueType)
				{
					Valor=Activator.CreateInstance(Parametros[0].ParameterType);
				}
				Argumentos=new object[] { Valor };
			}
			try
			{
				m.Invoke(m.IsStatic ? null : this,Argumentos);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}
	}
}
