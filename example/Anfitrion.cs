using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The host: plays the engine's part for the game's scripts. It builds the "Menu" scene from the
/// table, steps frames, and carries out one command a line: click, wait, drag, show, where, match,
/// peer, quit.
/// </summary>
public static class Anfitrion
{
	/// <summary>
	/// Frames stepped after a click, so that what the click started is seen.
	/// </summary>
	public static int FramesTrasClic=1;

	public static void Iniciar()
	{
		Motor.Reiniciar();
		Tabla.Registrar();
		Motor.CargarEscena("Menu");
		Motor.Esperar(1);
	}

	/// <summary>
	/// Carries out one command; false when it is "quit".
	/// </summary>
	public static bool Ejecutar(string linea)
	{
		string[] Partes=linea.Trim().Split(new char[] { ' ' },2);
		string Orden=Partes[0].ToLowerInvariant();
		string Resto=Partes.Length>1 ? Partes[1].Trim() : "";
		switch (Orden)
		{
			case "":
				break;
			case "click":
				Pulsar(Resto);
				break;
			case "wait":
				Motor.Esperar(Numero(Resto));
				break;
			case "drag":
				string[] Arrastre=Resto.Split(' ');
				Arrastrar(Arrastre[0],Numero(Arrastre[1]),Numero(Arrastre[2]));
				break;
			case "show":
				Motor.Escribir(Mostrar(Resto));
				break;
			case "where":
				Motor.Escribir(Mostrar(Resto,true));
				break;
			case "match":
				Partida((int)Numero(Resto));
				break;
			case "peer":
				Motor.Proteger(() => GameCenterMultiplayerBinding.RecibirMensaje(Resto),"the peer's message");
				Motor.Paso();
				break;
			case "quit":
				return false;
			default:
				Motor.Escribir("Unknown command: "+linea);
				break;
		}
		return true;
	}

	static float Numero(string texto)
	{
		return float.Parse(texto,CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A click on an object by name or path; true when the object took it.
	/// </summary>
	public static bool Pulsar(string nombre)
	{
		GameObject o=GameObject.Find(nombre);
		if (o==null)
		{
			Motor.Escribir("No object "+nombre+" on screen");
			return false;
		}
		if (!Motor.Pulsar(o))
		{
			Motor.Escribir(nombre+" takes no click");
			return false;
		}
		for (int i=0;i<FramesTrasClic;i++)
		{
			Motor.Paso();
		}
		return true;
	}

	/// <summary>
	/// Holds the mouse on the object, moves it by dx, dy pixels over ten frames, and lets go.
	/// </summary>
	public static void Arrastrar(string nombre,float dx,float dy)
	{
		GameObject o=GameObject.Find(nombre);
		if (o==null || Camera.main==null)
		{
			Motor.Escribir("No object "+nombre+" on screen");
			return;
		}
		Vector3 Inicio=Camera.main.WorldToScreenPoint(o.transform.position);
		Input.PosicionRaton=Inicio;
		Input.BotonPulsado=true;
		Motor.Paso();
		for (int i=1;i<=10;i++)
		{
			Input.PosicionRaton=new Vector3(Inicio.x+dx*i/10,Inicio.y+dy*i/10,0);
			Motor.Paso();
		}
		Input.BotonPulsado=false;
		Motor.Paso();
	}

	/// <summary>
	/// The texts of the TextMeshes, the names of the textures, the buttons and the colours other
	/// than white under an object, or in the whole scene, one active object a line; or, with donde,
	/// the places of those objects.
	/// </summary>
	public static string Mostrar(string nombre,bool donde=false)
	{
		StringBuilder Texto=new StringBuilder();
		if (nombre!="")
		{
			GameObject o=GameObject.Find(nombre);
			if (o==null)
			{
				return "No object "+nombre+" on screen";
			}
			Describir(o.transform,Ruta(o.transform),Texto,donde);
		}
		else
		{
			foreach (GameObject o in Motor.Objetos())
			{
				if (o.transform.parent==null)
				{
					Describir(o.transform,o.name,Texto,donde);
				}
			}
		}
		return Texto.ToString().TrimEnd('\n');
	}

	/// <summary>
	/// An object that a click does something to: one of its scripts has OnMouseDown.
	/// </summary>
	static bool EsBoton(GameObject o)
	{
		foreach (MonoBehaviour m in o.GetComponents<MonoBehaviour>())
		{
			if (m.GetType().GetMethod("OnMouseDown",System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.NonPublic)!=null)
			{
				return true;
			}
		}
		return false;
	}

	static string Ruta(Transform t)
	{
		return t.parent==null ? t.name : Ruta(t.parent)+"/"+t.name;
	}

	static void Describir(Transform t,string ruta,StringBuilder Texto,bool donde)
	{
		if (!t.gameObject.active)
		{
			return;
		}
		int Inicio=Texto.Length;
		TextMesh Malla=Motor.ComponenteSiHay<TextMesh>(t.gameObject);
		Renderer Dibujo=Motor.ComponenteSiHay<Renderer>(t.gameObject);
		if (Malla!=null && Malla.text!="")
		{
			Texto.Append(ruta+": \""+Malla.text+"\"\n");
		}
		if (Dibujo!=null && Dibujo.material.mainTexture!=null)
		{
			Texto.Append(ruta+" ["+Dibujo.material.mainTexture.name+"]\n");
		}
		if (EsBoton(t.gameObject))
		{
			Animation Clips=Motor.ComponenteSiHay<Animation>(t.gameObject);
			Texto.Append(ruta+" (button"+(t.gameObject.collider.enabled ? "" : ", takes no click")
				+(Clips!=null && Clips.UltimoClip!=null ? ", clip "+Clips.UltimoClip : "")+")\n");
		}
		if (Dibujo!=null && Dibujo.material.color!=Color.white)
		{
			Color c=Dibujo.material.color;
			Texto.Append(ruta+" {"+Numeros(c.r,c.g,c.b)+"}\n");
		}
		if (donde && Texto.Length>Inicio)
		{
			Texto.Length=Inicio;
			Lugar(t,ruta,Texto);
		}
		foreach (Transform Hijo in t)
		{
			Describir(Hijo,ruta+"/"+Hijo.name,Texto,donde);
		}
	}

	/// <summary>
	/// The object's place: its world position, its turn about z when turned, and its scale when
	/// not 1 (negative x when mirrored).
	/// </summary>
	static void Lugar(Transform t,string ruta,StringBuilder Texto)
	{
		Vector3 p=t.position;
		Vector3 e=t.localScale;
		float Giro=t.rotation.eulerAngles.z;
		Texto.Append(ruta+" at ("+Numeros(p.x,p.y,p.z)+")"+(Giro!=0 ? " turned "+Numeros(Giro) : "")
			+(e.x!=1 || e.y!=1 || e.z!=1 ? " scale ("+Numeros(e.x,e.y,e.z)+")" : "")+"\n");
	}

	/// <summary>
	/// Numbers to two decimals, with commas between.
	/// </summary>
	static string Numeros(params float[] valores)
	{
		return string.Join(",",Array.ConvertAll(valores,v => (Math.Round(v,2)+0).ToString(CultureInfo.InvariantCulture)));
	}

	/// <summary>
	/// Game Center finds a match of n other players: this player signs in if it has not, the
	/// others are connected, and the matchmaker's and the connection events are raised.
	/// </summary>
	public static void Partida(int n)
	{
		if (!GameCenterBinding.isPlayerAuthenticated())
		{
			GameCenterBinding.IniciarSesion("G:100");
		}
		GameCenterMultiplayerBinding.Conectados.Clear();
		for (int i=1;i<=n;i++)
		{
			GameCenterMultiplayerBinding.Conectados.Add("G:"+(100+i));
		}
		if (GameCenterMultiplayerManager.matchmakerFoundMatch!=null)
		{
			Motor.Proteger(() => GameCenterMultiplayerManager.matchmakerFoundMatch(n),"matchmakerFoundMatch");
		}
		foreach (string Id in GameCenterMultiplayerBinding.Conectados)
		{
			if (GameCenterMultiplayerManager.playerConnected!=null)
			{
				Motor.Proteger(() => GameCenterMultiplayerManager.playerConnected(Id),"playerConnected");
			}
		}
		Motor.Paso();
	}
}
