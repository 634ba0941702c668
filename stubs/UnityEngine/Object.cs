// Stand-in for the Unity engine: Object, the base of every asset, object and component. A destroyed
// Object equals null and is false as bool; Destroy takes effect at the end of the frame;
// Instantiate copies an object with its children and components.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string Nombre="";
		internal bool Destruido;

		public virtual string name
		{
			get { return Nombre; }
			set { Nombre=value; }
		}

		static bool EsNulo(Object o)
		{
			return (object)o==null || o.Destruido;
		}

		public static bool operator ==(Object a,Object b)
		{
			bool AEsNulo=EsNulo(a);
			bool BEsNulo=EsNulo(b);
			if (AEsNulo || BEsNulo)
			{
				return AEsNulo && BEsNulo;
			}
			return ReferenceEquals(a,b);
		}

		public static bool operator !=(Object a,Object b)
		{
			return !(a==b);
		}

		public static implicit operator bool(Object o)
		{
			return !EsNulo(o);
		}

		public override bool Equals(object o)
		{
			return o is Object && this==(Object)o;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// Uses the short type name, as in "Box (GameObject)", where Unity gives the full one,
			// as in "Box (UnityEngine.GameObject)".
			return Nombre+" ("+GetType().Name+")";
		}

		public static void Destroy(Object o)
		{
			Destroy(o,0);
		}

		public static void Destroy(Object o,float retardo)
		{
			if (EsNulo(o))
			{
				return;
			}
			Motor.ProgramarDestruccion(o,retardo);
		}

		/// <summary>
		/// Destroys at once: a GameObject with its children and components, or one component.
		/// </summary>
		internal static void DestruirYa(Object o)
		{
			if (EsNulo(o))
			{
				return;
			}
			GameObject Objeto=o as GameObject;
			if (Objeto!=null)
			{
				foreach (Transform Hijo in new List<Transform>(Objeto.transform.Hijos))
				{
					DestruirYa(Hijo.gameObject);
				}
				foreach (Component c in Objeto.Componentes)
				{
					// Components are only marked destroyed; no OnDisable or OnDestroy is sent,
					// unlike Unity.
					c.Destruido=true;
				}
				Objeto.transform.DesengancharDelPadre();
				Motor.Quitar(Objeto);
				Objeto.Destruido=true;
				return;
			}
			Component Componente=o as Component;
			if (Componente!=null)
			{
				// Destroying a Transform here destroys its whole object, while Unity refuses to
				// destroy a Transform and logs an error instead.
				if (Componente is Transform)
				{
					DestruirYa(Componente.gameObject);
					return;
				}
				Componente.gameObject.Componentes.Remove(Componente);
			}
			o.Destruido=true;
		}

		public static Object Instantiate(Object original)
		{
			return Copiar(original,null);
		}

		public static Object Instantiate(Object original,Vector3 posicion,Quaternion rotacion)
		{
			return Copiar(original,new Tuple<Vector3,Quaternion>(posicion,rotacion));
		}

		static Object Copiar(Object original,Tuple<Vector3,Quaternion> Lugar)
		{
			if (EsNulo(original))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject Fuente=original as GameObject;
			if (Fuente==null && original is Component)
			{
				Fuente=((Component)original).gameObject;
			}
			if (Fuente==null)
			{
				throw new ArgumentException("Instantiate: "+original.name+" is not a GameObject or a component");
			}
			Dictionary<Object,Object> Copias=new Dictionary<Object,Object>();
			GameObject Copia=CopiarObjeto(Fuente,null,Copias);
			foreach (KeyValuePair<Object,Object> Par in new List<KeyValuePair<Object,Object>>(Copias))
			{
				if (Par.Key is MonoBehaviour)
				{
					CopiarCampos((MonoBehaviour)Par.Key,(MonoBehaviour)Par.Value,Copias);
				}
			}
			Copia.name=Fuente.name+"(Clone)";
			if (Lugar!=null)
			{
				Copia.transform.position=Lugar.Item1;
				Copia.transform.rotation=Lugar.Item2;
			}
			else
			{
				Copia.transform.position=Fuente.transform.position;
				Copia.transform.rotation=Fuente.transform.rotation;
			}
			if (original is Component)
			{
				return Copias[original];
			}
			return Copia;
		}

		static GameObject CopiarObjeto(GameObject Fuente,Transform Padre,Dictionary<Object,Object> Copias)
		{
			GameObject Copia=new GameObject(Fuente.name);
			Copias[Fuente]=Copia;
			Copia.active=Fuente.active;
			Copias[Fuente.transform]=Copia.transform;
			if (Padre!=null)
			{
				Copia.transform.Enganchar(Padre);
			}
			Copia.transform.localPosition=Fuente.transform.localPosition;
			Copia.transform.localRotation=Fuente.transform.localRotation;
			Copia.transform.localScale=Fuente.transform.localScale;
			foreach (Component c in Fuente.Componentes)
			{
				if (c is Transform)
				{
					continue;
				}
				Component Nuevo;
				if (c is MonoBehaviour)
				{
					Nuevo=(Component)Activator.CreateInstance(c.GetType());
				}
				else
				{
					Nuevo=c.Clonar();
				}
				Copia.Anadir(Nuevo);
				Copias[c]=Nuevo;
			}
			foreach (Transform Hijo in Fuente.transform.Hijos)
			{
				CopiarObjeto(Hijo.gameObject,Copia.transform,Copias);
			}
			return Copia;
		}

		/// <summary>
		/// Copies the public fields, as Unity serializes them; references to objects inside the copied
		/// hierarchy point to their copies.
		/// </summary>
		static void CopiarCampos(MonoBehaviour Fuente,MonoBehaviour Destino,Dictionary<Object,Object> Copias)
		{
			// Copies every public writable field, even of types Unity does not serialize, and
			// skips private serialized fields, which Unity copies; a List field keeps pointing at
			// the original's list, since only arrays are remapped below.
			foreach (FieldInfo Campo in Fuente.GetType().GetFields(BindingFlags.Public|BindingFlags.Instance))
			{
				if (Campo.DeclaringType==typeof(MonoBehaviour) || Campo.IsInitOnly)
				{
					continue;
				}
				object Valor=Campo.GetValue(Fuente);
				Object Referencia=Valor as Object;
				if (Referencia!=null && Copias.ContainsKey(Referencia))
				{
					Valor=Copias[Referencia];
				}
				else if (Valor is Array && typeof(Object).IsAssignableFrom(Valor.GetType().GetElementType()))
				{
					Array Lista=(Array)((Array)Valor).Clone();
					for (int i=0;i<Lista.Length;i++)
					{
						Object Elemento=Lista.GetValue(i) as Object;
						if (Elemento!=null && Copias.ContainsKey(Elemento))
						{
							Lista.SetValue(Copias[Elemento],i);
						}
					}
					Valor=Lista;
				}
				Campo.SetValue(Destino,Valor);
			}
		}
	}
}
