// Stand-in for the Unity engine: Transform, the place of an object in the scene graph. A child's
// world position is its parent's plus the parent's rotation applied to its local position (scale is
// kept but not composed); setting a parent keeps the world position, as in Unity.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal List<Transform> Hijos=new List<Transform>();
		Transform Padre;
		Vector3 PosicionLocal;
		Quaternion RotacionLocal=Quaternion.identity;
		public Vector3 localScale=Vector3.one;

		public Transform parent
		{
			get { return Padre; }
			set
			{
				Vector3 Posicion=position;
				Quaternion Rotacion=rotation;
				DesengancharDelPadre();
				if (value!=null)
				{
					Enganchar(value);
				}
				position=Posicion;
				rotation=Rotacion;
			}
		}

		internal void Enganchar(Transform NuevoPadre)
		{
			Padre=NuevoPadre;
			NuevoPadre.Hijos.Add(this);
		}

		internal void DesengancharDelPadre()
		{
			if (Padre!=null)
			{
				Padre.Hijos.Remove(this);
				Padre=null;
			}
		}

		public Transform root
		{
			get { return Padre==null ? this : Padre.root; }
		}

		public Vector3 localPosition
		{
			get { return PosicionLocal; }
			set { PosicionLocal=value; }
		}

		public Quaternion localRotation
		{
			get { return RotacionLocal; }
			set { RotacionLocal=value; }
		}

		public Vector3 position
		{
			get { return Padre==null ? PosicionLocal : Padre.position+Padre.rotation*PosicionLocal; }
			set { PosicionLocal=Padre==null ? value : Quaternion.Inversa(Padre.rotation)*(value-Padre.position); }
		}

		public Quaternion rotation
		{
			get { return Padre==null ? RotacionLocal : Padre.rotation*RotacionLocal; }
			set { RotacionLocal=Padre==null ? value : Quaternion.Inversa(Padre.rotation)*value; }
		}

		/// <summary>
		/// Finds a child by a relative path "A/B"; inactive children are found too.
		/// </summary>
		public Transform Find(string ruta)
		{
			Transform Actual=this;
			foreach (string Parte in ruta.Split('/'))
			{
				Transform Encontrado=null;
				foreach (Transform Hijo in Actual.Hijos)
				{
					if (Hijo.name==Parte && !Hijo.Destruido)
					{
						Encontrado=Hijo;
						break;
					}
				}
				if (Encontrado==null)
				{
					return null;
				}
				Actual=Encontrado;
			}
			return Actual;
		}

		public Transform FindChild(string ruta)
		{
			return Find(ruta);
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(Hijos).GetEnumerator();
		}

		public void Translate(Vector3 desplazamiento)
		{
			position=position+rotation*desplazamiento;
		}

		public void Translate(float x,float y,float z)
		{
			Translate(new Vector3(x,y,z));
		}

		public void Rotate(float x,float y,float z)
		{
			RotacionLocal=RotacionLocal*Quaternion.Euler(x,y,z);
		}

		public void LookAt(Transform objetivo)
		{
			Vector3 Direccion=objetivo.position-position;
			if (Direccion.magnitude>1e-6f)
			{
				rotation=Quaternion.LookRotation(Direccion);
			}
		}

		internal override Component Clonar()
		{
			return new Transform();
		}
	}
}
