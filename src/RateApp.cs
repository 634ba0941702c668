/*
 * Decides when to show a rating prompt, keeping a play counter in PlayerPrefs that is shared by
 * the free and paid builds. LoadRateApp reads the shown flag and the counter, or seeds them on
 * first run, and AddJugada counts one play. RateAppIQ shows the prompt once ten plays are reached,
 * as long as the flag for the current build is still 0, and then restarts the count from zero.
 */
using UnityEngine;

public class RateApp : MonoBehaviour {

	public static int Jugadas,PintarRate,PintarRateFree;
	static int YearDay=System.DateTime.Now.DayOfYear;
	/// <summary>
	/// Plays needed before the prompt is considered. Because first runs start at 8, the prompt
	/// comes after two more plays.
	/// </summary>
	static int JugadasMinimas=10;



	public static void LoadRateApp()
	{
		if(!GameManager.FreeGame){
			if(PlayerPrefs.HasKey("IQShowRatedApp")){
				// The paid and free builds read separate flag keys but the same JugadasIQShow
				// counter.
				PintarRate=PlayerPrefs.GetInt("IQShowRatedApp");
				Jugadas=PlayerPrefs.GetInt("JugadasIQShow");
			}else{
				PintarRate=0;
				Jugadas=8;
				PlayerPrefs.SetInt("JugadasIQShow",Jugadas);
				PlayerPrefs.SetInt("IQShowRatedApp",PintarRate);
			}
		}else{
			if(PlayerPrefs.HasKey("IQShowRatedAppFree")){
				PintarRateFree=PlayerPrefs.GetInt("IQShowRatedAppFree");
				Jugadas=PlayerPrefs.GetInt("JugadasIQShow");
			}else{
				PintarRateFree=0;
				Jugadas=8;
				PlayerPrefs.SetInt("JugadasIQShow",Jugadas);
				PlayerPrefs.SetInt("IQShowRatedAppFree",PintarRate);
			}
		}
	}

   /// <summary>
   /// Reloads the counter from PlayerPrefs before incrementing, so a value saved elsewhere wins
   /// over the static field; the result is saved straight away.
   /// </summary>
   public static void AddJugada(){
	
		if(PlayerPrefs.HasKey("JugadasIQShow"))
		{
			Jugadas=PlayerPrefs.GetInt("JugadasIQShow");
		}
		Jugadas++;
		
		PlayerPrefs.SetInt("JugadasIQShow",Jugadas);
		Debug.Log("JUGADAS"+Jugadas);
	 


	
	}
	
		
	
	public static void RateAppIQ(bool isTraining){
		// PintarRateApp sets Jugadas to 0, so the save below stores 0 and the next prompt needs
		// another ten plays, whether or not the prompt was actually shown.
		if(Jugadas>=JugadasMinimas){
			PintarRateApp (isTraining);
			PlayerPrefs.SetInt("JugadasIQShow",Jugadas);
		}
		
	}

	public static void PintarRateApp(bool isTraining){
		// Training screens move the prompt 15 units left on X.
		float x;
		if (isTraining) {
			x=-15;
		}else{
			x=0;
		}

		if(!GameManager.FreeGame){	
			// GetInt returns 0 for a missing key, so the prompt also appears when no flag was ever
			// stored. Nothing in this class sets the flag to a non-zero value.
			if(PlayerPrefs.GetInt("IQShowRatedApp")==0){
				GameObject Pf_RateApp=(GameObject) Instantiate (Resources.Load("Prefabs/PrefabsComunes/PfRateApp"), new Vector3(x, 0,3), Quaternion.Euler(90, 180, 0));

			}
		}else{
			if(PlayerPrefs.GetInt("IQShowRatedAppFree")==0){
				GameObject Pf_RateApp=(GameObject) Instantiate (Resources.Load("Prefabs/PrefabsComunes/PfRateApp"), new Vector3(x, 0,3), Quaternion.Euler(90, 180, 0));
			}
		
		}
		Jugadas=0;
	
	}


}
