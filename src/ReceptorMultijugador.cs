using UnityEngine;

/// <summary>
/// Sits on "GCTestObject", the object that GameManager.SendMessageMultiplayer names for the peers'
/// messages, and hands each received text on to GameManager.LoadDataNormal.
/// </summary>
public class ReceptorMultijugador : MonoBehaviour {

	public void receivedRawBytes ( string text )
	{
		Debug.Log ( "receivedRawBytes : " + text );
		GameManager.LoadDataNormal(text);
	}
}
