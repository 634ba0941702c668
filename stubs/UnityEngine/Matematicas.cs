// Stand-in for the Unity engine: the value types (Vector3, Vector2, Quaternion, Color), Mathf and
// Random, with only the members that src/ calls, in degrees and with Unity's rules.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x,float y,float z)
		{
			this.x=x;
			this.y=y;
			this.z=z;
		}

		public static Vector3 zero { get { return new Vector3(0,0,0); } }
		public static Vector3 one { get { return new Vector3(1,1,1); } }
		public static Vector3 forward { get { return new Vector3(0,0,1); } }
		public static Vector3 up { get { return new Vector3(0,1,0); } }
		public static Vector3 left { get { return new Vector3(-1,0,0); } }
		public static Vector3 right { get { return new Vector3(1,0,0); } }

		public float magnitude { get { return (float)Math.Sqrt(x*x+y*y+z*z); } }

		public static Vector3 operator +(Vector3 a,Vector3 b) { return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z); }
		public static Vector3 operator -(Vector3 a,Vector3 b) { return new Vector3(a.x-b.x,a.y-b.y,a.z-b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x,-a.y,-a.z); }
		public static Vector3 operator *(Vector3 a,float d) { return new Vector3(a.x*d,a.y*d,a.z*d); }
		public static Vector3 operator *(float d,Vector3 a) { return new Vector3(a.x*d,a.y*d,a.z*d); }
		public static Vector3 operator /(Vector3 a,float d) { return new Vector3(a.x/d,a.y/d,a.z/d); }
		public static bool operator ==(Vector3 a,Vector3 b) { return (a-b).magnitude<1e-5f; }
		public static bool operator !=(Vector3 a,Vector3 b) { return !(a==b); }
		public override bool Equals(object o) { return o is Vector3 && this==(Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode()^y.GetHashCode()^z.GetHashCode(); }

		public static float Distance(Vector3 a,Vector3 b) { return (a-b).magnitude; }

		public static Vector3 Lerp(Vector3 a,Vector3 b,float t)
		{
			t=Mathf.Clamp01(t);
			return new Vector3(a.x+(b.x-a.x)*t,a.y+(b.y-a.y)*t,a.z+(b.z-a.z)*t);
		}

		public override string ToString() { return "("+x.ToString("0.0")+", "+y.ToString("0.0")+", "+z.ToString("0.0")+")"; }
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x,float y)
		{
			this.x=x;
			this.y=y;
		}

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x,v.y,0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x,v.y); }
	}

	/// <summary>
	/// A unit quaternion. Euler angles follow Unity: degrees, applied z, then x, then y, and read back
	/// in the range 0..360.
	/// </summary>
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x,float y,float z,float w)
		{
			this.x=x;
			this.y=y;
			this.z=z;
			this.w=w;
		}

		public static Quaternion identity { get { return new Quaternion(0,0,0,1); } }

		public static Quaternion operator *(Quaternion a,Quaternion b)
		{
			return new Quaternion(
				a.w*b.x+a.x*b.w+a.y*b.z-a.z*b.y,
				a.w*b.y+a.y*b.w+a.z*b.x-a.x*b.z,
				a.w*b.z+a.z*b.w+a.x*b.y-a.y*b.x,
				a.w*b.w-a.x*b.x-a.y*b.y-a.z*b.z);
		}

		public static Vector3 operator *(Quaternion q,Vector3 v)
		{
			Quaternion p=q*new Quaternion(v.x,v.y,v.z,0)*Inversa(q);
			return new Vector3(p.x,p.y,p.z);
		}

		public static Quaternion Inversa(Quaternion q)
		{
			return new Quaternion(-q.x,-q.y,-q.z,q.w);
		}

		static Quaternion Eje(Vector3 eje,float grados)
		{
			double m=grados*Math.PI/360.0;
			float s=(float)Math.Sin(m);
			return new Quaternion(eje.x*s,eje.y*s,eje.z*s,(float)Math.Cos(m));
		}

		public static Quaternion Euler(float x,float y,float z)
		{
			return Eje(Vector3.up,y)*Eje(Vector3.right,x)*Eje(Vector3.forward,z);
		}

		public static Quaternion Euler(Vector3 angulos)
		{
			return Euler(angulos.x,angulos.y,angulos.z);
		}

		public static Quaternion LookRotation(Vector3 direccion)
		{
			Vector3 d=direccion/Math.Max(direccion.magnitude,1e-6f);
			float yaw=(float)(Math.Atan2(d.x,d.z)*180/Math.PI);
			float pitch=(float)(-Math.Asin(Mathf.Clamp(d.y,-1,1))*180/Math.PI);
			return Euler(pitch,yaw,0);
		}

		public Vector3 eulerAngles
		{
			get
			{
				// Inverse of Euler(x,y,z) = Ry*Rx*Rz.
				double sx=2*(w*x-y*z);
				double ax=Math.Abs(sx)>=1 ? Math.Sign(sx)*Math.PI/2 : Math.Asin(sx);
				double ay=Math.Atan2(2*(w*y+x*z),1-2*(x*x+y*y));
				double az=Math.Atan2(2*(w*z+x*y),1-2*(x*x+z*z));
				return new Vector3(Grados(ax),Grados(ay),Grados(az));
			}
			set { this=Euler(value); }
		}

		static float Grados(double radianes)
		{
			double g=radianes*180/Math.PI;
			// Rounds to four decimals before wrapping into 0..360, which Unity does not do: an
			// angle of -0.00001 degrees rounds to zero and reads back as 0 here rather than just
			// under 360.
			g=Math.Round(g,4)%360;
			if (g<0)
			{
				g+=360;
			}
			return (float)g;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r,float g,float b,float a)
		{
			this.r=r;
			this.g=g;
			this.b=b;
			this.a=a;
		}

		public Color(float r,float g,float b) : this(r,g,b,1)
		{
		}

		public static Color white { get { return new Color(1,1,1,1); } }
		public static Color red { get { return new Color(1,0,0,1); } }
		public static Color green { get { return new Color(0,1,0,1); } }
		public static Color blue { get { return new Color(0,0,1,1); } }
		public static Color yellow { get { return new Color(1,0.92f,0.016f,1); } }
		public static Color cyan { get { return new Color(0,1,1,1); } }
		public static Color magenta { get { return new Color(1,0,1,1); } }

		/// <summary>
		/// Compares each channel exactly, while Unity's Color == allows a tiny difference, so two
		/// colours that differ only by float rounding are unequal here.
		/// </summary>
		public static bool operator ==(Color a,Color b) { return a.r==b.r && a.g==b.g && a.b==b.b && a.a==b.a; }
		public static bool operator !=(Color a,Color b) { return !(a==b); }
		public override bool Equals(object o) { return o is Color && this==(Color)o; }
		public override int GetHashCode() { return r.GetHashCode()^g.GetHashCode()^b.GetHashCode()^a.GetHashCode(); }
		public override string ToString() { return "RGBA("+r.ToString("0.00")+", "+g.ToString("0.00")+", "+b.ToString("0.00")+", "+a.ToString("0.00")+")"; }
	}

	public static class Mathf
	{
		public const float PI=(float)Math.PI;

		public static int Abs(int v) { return Math.Abs(v); }
		public static float Abs(float v) { return Math.Abs(v); }
		public static int FloorToInt(float v) { return (int)Math.Floor(v); }
		public static float Atan2(float y,float x) { return (float)Math.Atan2(y,x); }
		public static float Clamp(float v,float min,float max) { return v<min ? min : (v>max ? max : v); }
		public static float Clamp01(float v) { return Clamp(v,0,1); }
		public static float Lerp(float a,float b,float t) { return a+(b-a)*Clamp01(t); }
	}

	/// <summary>
	/// Unity's Random: the int Range excludes max, the float Range includes it, and min &gt; max
	/// draws from the range between them instead of throwing.
	/// </summary>
	public static class Random
	{
		static System.Random Generador=new System.Random();

		public static int seed
		{
			set { Generador=new System.Random(value); }
		}

		public static int Range(int min,int max)
		{
			if (min==max)
			{
				return min;
			}
			if (min<max)
			{
				return Generador.Next(min,max);
			}
			return max+1+Generador.Next(0,min-max);
		}

		public static float Range(float min,float max)
		{
			// NextDouble never returns 1, so this gives values from min up to but never exactly
			// max, while Unity's float Range can also return max.
			return min+(float)Generador.NextDouble()*(max-min);
		}
	}
}
