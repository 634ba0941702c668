/*
 * Decides when to show a new-game alert, keeping a play counter and a stop flag in PlayerPrefs.
 */
using UnityEngine;

public class ShowNewGame : MonoBehaviour
{
	public static int CanPrint = 0; 
	public static int VecesPintada = 0;
	public static int MaxVecesPintada = 3;
	public static int NumbersGames = 9;
	public static int MaxNumbersGames = 10;

	public static string PlayerPrefsGames = "NewGameIQShowGames";
	public static string PlayerPrefsName = "NewGameIQShow";
	public static Vector3 PositionAlert = new Vector3(0,0,2);
	public static string DireccionTexturaJuego = "NewGame/IqShowNewGame";
	public static string DireccionPrefab = "NewGame";

	public static void LoadShowNewGame()
	{
		if(PlayerPrefs.HasKey(PlayerPrefsName))
		{
			CanPrint = PlayerPrefs.GetInt(PlayerPrefsName);
			NumbersGames = PlayerPrefs.GetInt(PlayerPrefsGames);
		}
		else
		{
			// On first launch, the flag starts at 0, which allows alerts, and the counter starts
			// at 9.
			CanPrint = 0;
			NumbersGames = 9;
			PlayerPrefs.SetInt(PlayerPrefsName, CanPrint);
			PlayerPrefs.SetInt(PlayerPrefsGames, NumbersGames);
		}
	}

	public static void AddJugada()
	{
		// With the counter at 9, the second call reaches 11, exceeds MaxNumbersGames and shows the
		// alert. The counter then restarts at 0, so the next alert needs eleven more calls.
		NumbersGames = NumbersGames+1;
		if(NumbersGames > MaxNumbersGames)
		{
			GoToPrint();
			NumbersGames = 0;
		}
		PlayerPrefs.SetInt(PlayerPrefsGames, NumbersGames);
	}

	public static void DrawAlertNewGame()
	{
		GameObject NewGameInternal = (GameObject)Instantiate(Resources.Load(DireccionPrefab), PositionAlert, Quaternion.Euler(90,180,0));
		NewGameInternal.name = "AlertNewGame";
		NewGameInternal.transform.Find("Animator/InfoGame").renderer.material.mainTexture = (Texture2D)Resources.Load(DireccionTexturaJuego);
	}

	public static void GoToPrint()
	{
		// Reads the saved flag rather than CanPrint. VecesPintada is not saved, so it counts
		// alerts within this session only, and the fourth alert sets the flag that stops later
		// ones.
		if(PlayerPrefs.GetInt(PlayerPrefsName) == 0)
		{
			VecesPintada++;
			DrawAlertNewGame();
			if(VecesPintada > MaxVecesPintada)
			{
				DejarPintarAlerta();
			}
		}
	}
	
	public static void DejarPintarAlerta()
	{
		PlayerPrefs.SetInt(PlayerPrefsName, 1);
	}
}
