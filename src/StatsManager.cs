/*
 * Animates a stats screen: on start it plays looping music, reads player 0's best scores per
 * category and overall as targets, spawns that player's character and sets Empieza. Each frame
 * while Empieza holds, every unfinished displayed value eases toward its target, is written as
 * five digits to its TextMesh, and snaps and plays a chime when close. A beep repeats while
 * counting, and counting stops once all five flags are set.
 */
using UnityEngine;

public class StatsManager : MonoBehaviour {
	
	//Creamos todas las labels
	public GameObject CatCalculo;
	public GameObject CatLogica;
	public GameObject CatMemoria;
	public GameObject CatPercepcion;
	public GameObject Global;
	
	
	/// <summary>
	/// Target values taken from the saved best scores.
	/// </summary>
	public float Percepcion, Logica, Memoria, Calculo,GGlobal;
	
	/// <summary>
	/// Displayed values that ease toward the targets; they start from whatever the Inspector holds,
	/// 0 by default.
	/// </summary>
	public float MPercepcion, MLogica, MMemoria, MCalculo, MGlobal;
	
	/// <summary>
	/// Lerp rate per second; at 2 and 60 fps each frame closes about 3.3% of the remaining gap.
	/// </summary>
	public float Velocidad = 2f;
	
	/// <summary>
	/// Set once a value has reached its target, so it is no longer updated or chimed.
	/// </summary>
	public bool APercepcion, ALogica, AMemoria, ACalculo, AGlobal;
	
	public bool Empieza = false;
	
	/// <summary>
	/// Seconds since the last beep.
	/// </summary>
	float ContadorBeep;

	// Use this for initialization
	
	#region ------------------------------------ Star Method

	void Start () {
		
		SoundManager.GetInstance().PlaySound("SonidosGenerales/Musica/IQLoop",true,0.3f);
		IniciaDatos();
	}
	
	#endregion
	
	#region ------------------------------------ Update Method
	
	// Update is called once per frame
	void Update () 
	{
		#region -------------------------------------------------------------------------- Cambio de Valores en stats
		
		if(Empieza)
		{
			if(!APercepcion)
			{
				// The easing is exponential and would never land exactly, so within 8 the value
				// snaps; for a target of 1000, a display of 993 exceeds 992 and snaps. A display
				// already above the target snaps on the first frame.
				if(MPercepcion > Percepcion - 8)
				{
					MPercepcion = Percepcion;
					APercepcion = true;
					
					SoundManager.GetInstance().PlayEffect("SonidosGenerales/Pos1",0.6f);
				}
				
				
				MPercepcion = Mathf.Lerp(MPercepcion, Percepcion, Velocidad * Time.deltaTime);
				
				// The cast truncates and the format pads, so 345.7 shows as "00345".
				CatPercepcion.GetComponent<TextMesh>().text = ""+((int)MPercepcion).ToString("00000");
				
				
			}
			
			if(!ALogica)
			{
				
				if(MLogica > Logica - 8)
				{
					MLogica = Logica;
					ALogica = true;
					
					SoundManager.GetInstance().PlayEffect("SonidosGenerales/Pos1",0.6f);
				}
				
				
				MLogica = Mathf.Lerp(MLogica, Logica, Velocidad * Time.deltaTime);
				
				CatLogica.GetComponent<TextMesh>().text = ""+((int)MLogica).ToString("00000");
			}
			
			
			if(!AMemoria)
			{
				
				if(MMemoria > Memoria - 8)
				{
					MMemoria = Memoria;
					AMemoria = true;
					
					SoundManager.GetInstance().PlayEffect("SonidosGenerales/Pos1",0.6f);
				}
				
				
				MMemoria = Mathf.Lerp(MMemoria, Memoria, Velocidad * Time.deltaTime);
				
				CatMemoria.GetComponent<TextMesh>().text = ""+((int)MMemoria).ToString("00000");
				
			}
			
			
			if(!ACalculo)
			{
				
				if(MCalculo > Calculo - 8)
				{
					MCalculo = Calculo;
					ACalculo = true;
					
					SoundManager.GetInstance().PlayEffect("SonidosGenerales/Pos1",0.6f);
				}
				
				
				MCalculo = Mathf.Lerp(MCalculo, Calculo, Velocidad * Time.deltaTime);
				
				CatCalculo.GetComponent<TextMesh>().text = ""+((int)MCalculo).ToString("00000");
			}
			
			
			if(!AGlobal)
			{
				
				if(MGlobal > GGlobal - 8)
				{
					MGlobal = GGlobal;
					AGlobal = true;
					
					SoundManager.GetInstance().PlayEffect("SonidosGenerales/Pos1",0.6f);
				}
				
				
				MGlobal = Mathf.Lerp(MGlobal, GGlobal, Velocidad * Time.deltaTime);
				
				Global.GetComponent<TextMesh>().text = ""+((int)MGlobal).ToString("00000");
			}
			
			// Clearing Empieza stops the whole block, beeps included.
			if(APercepcion && ALogica && AMemoria && ACalculo && AGlobal)
			{
				Empieza = false;
				
			}
			
			// Roughly ten beeps per second; resetting to 0 drops any overshoot, so the rate
			// depends slightly on frame time.
			ContadorBeep+= 1 * Time.deltaTime;
			
			if(ContadorBeep > 0.1f)
			{
				SoundManager.GetInstance().PlayEffect("SonidosGenerales/BeepLed",0.6f);
				ContadorBeep = 0;
			}
			
 		}
		
		#endregion
		
	}
	
	#endregion
	
	#region --- Iniciar datos del jugador
	
	void IniciaDatos ()
	{
		
		// Category indices 0 to 3 map to perception, logic, memory and calculation for player 0.
		Percepcion = GameManager.Jugadores[0].MejoresPuntuacionesCategorias[0];
		Logica = GameManager.Jugadores[0].MejoresPuntuacionesCategorias[1];
		Memoria = GameManager.Jugadores[0].MejoresPuntuacionesCategorias[2];
		Calculo = GameManager.Jugadores[0].MejoresPuntuacionesCategorias[3];
		GGlobal = GameManager.Jugadores[0].MejoresPuntuacionesGlobal;
		
		Debug.Log("---------------------- = "+Percepcion);

		// The character is placed relative to GameManager.PosicionPrefabsStats.
		GameManager.Jugadores[0].Person.InstanciarPersonaje(new Vector3(GameManager.PosicionPrefabsStats.x - 4.210628f, 0f, 7f));
		
		// Update does nothing until this is set, after the targets are loaded.
		Empieza = true;
	}
	
	#endregion
}
