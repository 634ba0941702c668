// Stand-in for the Game Center plugin (sign-in and leaderboards): no service. The player is not
// signed in unless the host or a test signs in; reported scores and achievements are recorded.
using System.Collections.Generic;
using UnityEngine;

public enum GameCenterLeaderboardTimeScope
{
	Today,
	Week,
	AllTime
}

public class GameCenterBinding
{
	static string Identificador="";
	public static List<string> Puntuaciones=new List<string>();
	public static List<string> Logros=new List<string>();

	/// <summary>
	/// Signs the player in with that id; an empty id signs out.
	/// </summary>
	public static void IniciarSesion(string identificador)
	{
		Identificador=identificador ?? "";
	}

	public static bool isGameCenterAvailable()
	{
		return true;
	}

	public static bool isPlayerAuthenticated()
	{
		return Identificador!="";
	}

	public static string playerIdentifier()
	{
		return Identificador;
	}

	public static void reportScore(long puntos,string tabla)
	{
		Puntuaciones.Add(tabla+"="+puntos);
		Debug.Log("GameCenter: reportScore "+tabla+" "+puntos);
	}

	public static void reportAchievement(string identificador,float porcentaje)
	{
		Logros.Add(identificador);
		Debug.Log("GameCenter: reportAchievement "+identificador+" "+porcentaje);
	}

	public static void retrieveScores(bool amigos,GameCenterLeaderboardTimeScope periodo,int desde,int hasta)
	{
		Debug.Log("GameCenter: retrieveScores "+periodo+" "+desde+"-"+hasta);
	}

	public static void showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope periodo)
	{
		Debug.Log("GameCenter: showLeaderboard "+periodo);
	}
}
