// Stand-in for the Unity engine: Animation and AnimationClip. No curves are played: a clip that the
// host gave the object (or registered by name) plays for its length, and its events call the named
// functions on the object's scripts at their times. A clip the host never gave does not play.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationEvent
	{
		public float time;
		public string functionName;
		public string stringParameter;
		public float floatParameter;
		public int intParameter;
	}

	public class AnimationClip : Object
	{
		internal List<AnimationEvent> Eventos=new List<AnimationEvent>();
		float Duracion;

		public AnimationClip()
		{
		}

		public AnimationClip(string nombre,float duracion)
		{
			name=nombre;
			Duracion=duracion;
		}

		public float length { get { return Duracion; } }

		public void AddEvent(AnimationEvent evento)
		{
			Eventos.Add(evento);
		}
	}

	public class Animation : Behaviour
	{
		internal Dictionary<string,AnimationClip> Clips=new Dictionary<string,AnimationClip>();
		public AnimationClip clip;
		public bool playAutomatically=true;
		AnimationClip Actual;
		float Tiempo;
		/// <summary>
		/// The last clip played, for the host to show.
		/// </summary>
		public string UltimoClip;
		bool AutoIniciada;

		public void AddClip(AnimationClip nuevo,string nombre)
		{
			if (nuevo==null)
			{
				Debug.Log("Animation.AddClip: no clip for "+nombre);
				return;
			}
			Clips[nombre]=nuevo;
		}

		AnimationClip BuscarClip(string nombre)
		{
			AnimationClip c;
			if (Clips.TryGetValue(nombre,out c))
			{
				return c;
			}
			if (Motor.Clips.TryGetValue(nombre,out c))
			{
				return c;
			}
			return null;
		}

		public bool Play(string nombre)
		{
			AnimationClip c=BuscarClip(nombre);
			if (c==null)
			{
				return false;
			}
			Actual=c;
			UltimoClip=nombre;
			Tiempo=-1e-4f;
			Motor.Animando(this);
			return true;
		}

		public bool IsPlaying(string nombre)
		{
			return Actual!=null && Actual.name==nombre;
		}

		public bool isPlaying { get { return Actual!=null; } }

		public void Stop()
		{
			Actual=null;
		}

		public void Stop(string nombre)
		{
			if (IsPlaying(nombre))
			{
				Actual=null;
			}
		}

		/// <summary>
		/// The clip set to play automatically starts on the object's first frame.
		/// </summary>
		internal void IniciarSiAutomatica()
		{
			if (!AutoIniciada)
			{
				AutoIniciada=true;
				if (clip!=null && playAutomatically)
				{
					Clips[clip.name]=clip;
					Play(clip.name);
				}
			}
		}

		/// <summary>
		/// Moves the clip on by dt and fires the events it passes; at its end the clip stops.
		/// </summary>
		internal void Avanzar(float dt)
		{
			if (Actual==null || gameObject==null || Destruido)
			{
				return;
			}
			AnimationClip Clip=Actual;
			float Antes=Tiempo;
			Tiempo+=dt;
			float Hasta=Tiempo>=Clip.length ? Clip.length : Tiempo;
			foreach (AnimationEvent e in Clip.Eventos)
			{
				if (e.time>Antes && e.time<=Hasta)
				{
					Disparar(e);
					if (Actual!=Clip || Destruido || gameObject.Destruido)
					{
						return;
					}
				}
			}
			if (Tiempo>=Clip.length)
			{
				Actual=null;
			}
		}

		void Disparar(AnimationEvent e)
		{
			object Valor=e.stringParameter;
			if (Valor==null && e.floatParameter!=0)
			{
				Valor=e.floatParameter;
			}
			if (Valor==null && e.intParameter!=0)
			{
				Valor=e.intParameter;
			}
			gameObject.SendMessage(e.functionName,Valor,SendMessageOptions.DontRequireReceiver);
		}

		internal override Component Clonar()
		{
			Animation Copia=new Animation();
			Copia.Clips=new Dictionary<string,AnimationClip>(Clips);
			Copia.clip=clip;
			Copia.playAutomatically=playAutomatically;
			Copia.enabled=enabled;
			return Copia;
		}
	}
}
