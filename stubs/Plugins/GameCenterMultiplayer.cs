// Stand-in for the Game Center and GameKit multiplayer plugins: no network. What the game sends to
// its peers is recorded and printed; the host or a test raises the events and hands a peer's
// message to the object and method that the sender named.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class GameCenterMultiplayerManager
{
	public static Action<string> playerConnected;
	public static Action<string> playerDisconnected;
	public static Action<string> playerConnectionFailed;
	public static Action<string> findMatchFailed;
	public static Action<int> findMatchFinished;
	public static Action friendRequestControllerFinished;
	public static Action<int> matchmakerFoundMatch;
	public static Action matchmakerCancelled;
	public static Action<string> inviteRequestWasReceived;
}

public class GameKitManager
{
	public static Action<string> peerConnected;
	public static Action<string> peerDisconnected;
	public static Action peerPickerCancelled;
	public static Action<string> peerBecameAvailable;
	public static Action<string> peerBecameUnavailable;
	public static Action<string> receivedConnectionRequestFromPeer;
}

public class GameCenterMultiplayerBinding
{
	public static List<string> Conectados=new List<string>();
	public static List<string> Enviados=new List<string>();
	static string ObjetoReceptor="GCTestObject";
	static string MetodoReceptor="receivedRawBytes";

	public static string[] getAllConnectedPlayerIds()
	{
		return Conectados.ToArray();
	}

	public static void sendRawMessageToAllPeers(string objeto,string metodo,byte[] datos,bool fiable)
	{
		ObjetoReceptor=objeto;
		MetodoReceptor=metodo;
		string Texto=Encoding.UTF8.GetString(datos);
		Enviados.Add(Texto);
		Debug.Log("GameCenter: sent to peers "+Texto);
	}

	/// <summary>
	/// A peer's message: handed as text to the object and method that the game names in its sends.
	/// </summary>
	public static void RecibirMensaje(string texto)
	{
		GameObject Receptor=GameObject.Find(ObjetoReceptor);
		if (Receptor==null)
		{
			Debug.Log("GameCenter: no object "+ObjetoReceptor+" to receive "+texto);
			return;
		}
		Receptor.SendMessage(MetodoReceptor,texto);
	}
}
