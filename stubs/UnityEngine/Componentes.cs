// Stand-in for the Unity engine: the engine's own components and assets that src/ uses (Renderer
// with its Material, Texture, Collider, TextMesh, AudioSource and AudioClip, Rigidbody). No drawing
// and no sound: they keep the state the scripts read back.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D()
		{
		}

		internal Texture2D(string nombre)
		{
			name=nombre;
		}
	}

	public class Material : Object
	{
		public Color color=Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled=true;
		Material Propio;

		public Material material
		{
			get
			{
				if (Propio==null)
				{
					Propio=new Material();
				}
				return Propio;
			}
			set { Propio=value; }
		}

		internal override Component Clonar()
		{
			Renderer Copia=new Renderer();
			Copia.enabled=enabled;
			Copia.Propio=new Material { color=material.color, mainTexture=material.mainTexture, name=material.name };
			return Copia;
		}
	}

	public class Collider : Component
	{
		public bool enabled=true;
	}

	public class BoxCollider : Collider
	{
	}

	public class TextMesh : Component
	{
		public string text="";
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip()
		{
		}

		internal AudioClip(string nombre)
		{
			name=nombre;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume=1;
		public void Play()
		{
		}

		public void Stop()
		{
		}
	}

	/// <summary>
	/// Simple bodies with no collisions: gravity, forces as accelerations, drag as a slow-down per
	/// second, moved once a frame.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public bool useGravity=true;

		public void AddRelativeForce(float x,float y,float z)
		{
			velocity=velocity+transform.rotation*new Vector3(x,y,z)*Time.fixedDeltaTime;
		}

		internal void Mover(float dt)
		{
			if (useGravity)
			{
				velocity=velocity+new Vector3(0,-9.81f,0)*dt;
			}
			velocity=velocity*Math.Max(0,1-drag*dt);
			transform.position=transform.position+velocity*dt;
		}
	}
}
