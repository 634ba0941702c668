using UnityEngine;

/// <summary>
/// Class encargada de crear todos los logros habilitados para el juego y actualizarlos para informar a gameCenter de los logros que ha completado un usuario.
/// </summary>
public class DesafioManager : MonoBehaviour
{
	//Array de logros
	public static Desafio[] Desafios = new Desafio[25];

	/// <summary>
	/// Crear los logros que posteriormente usaremos en la aplicación.
	/// </summary>
	public static void CrearDesafios(){
		// Both branches fill the same 25 slots in the same order; only the identifiers differ, so
		// the free and full versions report to separate achievement sets.
		if(GameManager.FreeGame){	
			//Logros en el juego de memoria
			Desafios[0] = new Desafio("BBShowMemoria100","Graduate in memory",450,20,"Memoria");
			Desafios[1] = new Desafio("BBShowMemoria210","Diploma in memory",900,30,"Memoria");
			Desafios[2] = new Desafio("BBShowMemoria330","Degree in memory",1350,40,"Memoria");
			Desafios[3] = new Desafio("BBShowMemoria460","Master in memory",1900,50,"Memoria");
			Desafios[4] = new Desafio("BBShowMemoria600","Expert in memory",2500,60,"Memoria");
			//Logros en el juego de calculo
			Desafios[5] = new Desafio("BBShowCalculo100","Graduate in maths",450,20,"Calculo");
			Desafios[6] = new Desafio("BBShowCalculo210","Diploma in maths",900,30,"Calculo");
			Desafios[7] = new Desafio("BBShowCalculo330","Degree in maths",1350,40,"Calculo");
			Desafios[8] = new Desafio("BBShowCalculo460","Master in maths",1900,50,"Calculo");
			Desafios[9] = new Desafio("BBShowCalculo600","Expert in maths",2500,60,"Calculo");
			//Logros en el juego de logica
			Desafios[10] = new Desafio("BBShowLogica100","Graduate in logic",450,20,"Logica");
			Desafios[11] = new Desafio("BBShowLogica210","Diploma in logic",900,30,"Logica");
			Desafios[12] = new Desafio("BBShowLogica330","Degree in logic",1350,40,"Logica");
			Desafios[13] = new Desafio("BBShowLogica460","Master in logic",1900,50,"Logica");
			Desafios[14] = new Desafio("BBShowLogica600","Expert in logic",2500,60,"Logica");
			//Logros en el juego de percepción
			Desafios[15] = new Desafio("BBShowPercepcion100","Graduate in visual",450,20,"Percepcion");
			Desafios[16] = new Desafio("BBShowPercepcion210","Diploma in visual",900,30,"Percepcion");
			Desafios[17] = new Desafio("BBShowPercepcion330","Degree in visual",1350,40,"Percepcion");
			Desafios[18] = new Desafio("BBShowPercepcion460","Master in visual",1900,50,"Percepcion");
			Desafios[19] = new Desafio("BBShowPercepcion600","Expert in visual",2500,60,"Percepcion");
			//Logros en el juego total
			Desafios[20] = new Desafio("BBShowTotal400","Intelligent",2500,20,"Total");
			Desafios[21] = new Desafio("BBShowTotal840","Intellectual",4000,30,"Total");
			Desafios[22] = new Desafio("BBShowTotal1320","Genius",6500,40,"Total");
			Desafios[23] = new Desafio("BBShowTotal1840","Gifted",8000,50,"Total");
			Desafios[24] = new Desafio("BBShowTotal2400","Prodigy",10000,60,"Total");
		}else{
			//Logros en el juego de memoria
			Desafios[0] = new Desafio("BBShowDeluxeMemoria100","Graduate in memory",450,20,"Memoria");
			Desafios[1] = new Desafio("BBShowDeluxeMemoria210","Diploma in memory",900,30,"Memoria");
			Desafios[2] = new Desafio("BBShowDeluxeMemoria330","Degree in memory",1350,40,"Memoria");
			Desafios[3] = new Desafio("BBShowDeluxeMemoria460","Master in memory",1900,50,"Memoria");
			Desafios[4] = new Desafio("BBShowDeluxeMemoria600","Expert in memory",2500,60,"Memoria");
			//Logros en el juego de calculo
			Desafios[5] = new Desafio("BBShowDeluxeCalculo100","Graduate in maths",450,20,"Calculo");
			Desafios[6] = new Desafio("BBShowDeluxeCalculo210","Diploma in maths",900,30,"Calculo");
			Desafios[7] = new Desafio("BBShowDeluxeCalculo330","Degree in maths",1350,40,"Calculo");
			Desafios[8] = new Desafio("BBShowDeluxeCalculo460","Master in maths",1900,50,"Calculo");
			Desafios[9] = new Desafio("BBShowDeluxeCalculo600","Expert in maths",2500,60,"Calculo");
			//Logros en el juego de logica
			Desafios[10] = new Desafio("BBShowDeluxeLogica100","Graduate in logic",450,20,"Logica");
			Desafios[11] = new Desafio("BBShowDeluxeLogica210","Diploma in logic",900,30,"Logica");
			Desafios[12] = new Desafio("BBShowDeluxeLogica330","Degree in logic",1350,40,"Logica");
			Desafios[13] = new Desafio("BBShowDeluxeLogica460","Master in logic",1900,50,"Logica");
			Desafios[14] = new Desafio("BBShowDeluxeLogica600","Expert in logic",2500,60,"Logica");
			//Logros en el juego de percepción
			Desafios[15] = new Desafio("BBShowDeluxePercepcion100","Graduate in visual",450,20,"Percepcion");
			Desafios[16] = new Desafio("BBShowDeluxePercepcion210","Diploma in visual",900,30,"Percepcion");
			Desafios[17] = new Desafio("BBShowDeluxePercepcion330","Degree in visual",1350,40,"Percepcion");
			Desafios[18] = new Desafio("BBShowDeluxePercepcion460","Master in visual",1900,50,"Percepcion");
			Desafios[19] = new Desafio("BBShowDeluxePercepcion600","Expert in visual",2500,60,"Percepcion");
			//Logros en el juego total
			Desafios[20] = new Desafio("BBShowDeluxeTotal400","Intelligent",2500,20,"Total");
			Desafios[21] = new Desafio("BBShowDeluxeTotal840","Intellectual",4000,30,"Total");
			Desafios[22] = new Desafio("BBShowDeluxeTotal1320","Genius",6500,40,"Total");
			Desafios[23] = new Desafio("BBShowDeluxeTotal1840","Gifted",8000,50,"Total");
			Desafios[24] = new Desafio("BBShowDeluxeTotal2400","Prodigy",10000,60,"Total");
		}
	}


	/// <summary>
	/// Actualiza los logros para informar a gameCenter de que un usuario a completado un logro.
	/// </summary>
	/// <param name="Score2">puntuación conseguida por el usuario para comprobar si ha superado la puntuación minima de un logro.</param>
	/// <param name="Tipo">Tipo del juego en el que juegas para saber el array del cual coger los logros desbloqueados.</param>
	public static void UpdateScore(int Score2,string Tipo){

		//La var PosZ sirve para cambiar la posición del mensaje en el eje Z, para que vayan aparecieno y desapareciendo pero no se solapen.
		float PosZ = 0;
		// Assumes CrearDesafios has run; otherwise every slot is null and reading puntos throws.
		for(int i = 0;i<Desafios.Length;i++){
			// Each type's thresholds are judged on that type's score alone, and strictly: with
			// threshold 450, a Memoria score of 451 unlocks it and one of 450 does not.
			if(Score2>Desafios[i].puntos && Tipo==Desafios[i].tipo){
				Debug.Log(""+Score2+">"+Desafios[i].puntos);
				// A key that is already stored means the achievement was unlocked before, so it is
				// neither reported nor shown again.
				if(!PlayerPrefs.HasKey(Desafios[i].identificador)){
				// Only unlocked alerts get a new offset, so several alerts from one update stack
				// as 1, 2, 3 rather than skipping slots.
				PosZ++;
				Debug.Log(""+Score2+">"+Desafios[i].puntos);
				//Publicamos el logro que aún no estaba desbloqueado.
				PublicarDesafio(Desafios[i],PosZ);
				}
			}
		}
	}

	/// <summary>
	/// Publica el desafio superado en gamecenter
	/// </summary>
	/// <param name="desafio">Información del desafio</param>
	/// <param name="PosZ">Variable que se le esumrá a la posición del eje Z para sacar los mensajes en distintas posiciones.</param>
	public static void PublicarDesafio(Desafio desafio,float PosZ){
		//Actualizamos en la sesión del dispositivo los logros completados
		PlayerPrefs.SetInt(desafio.identificador, 1);
		//Publicamos el logro completado.
		GameCenterBinding.reportAchievement(desafio.identificador, 100);
		Debug.Log("ACHIEVEMENT DESBLOQUEADO"+desafio.identificador);
		//Mostramos un mensaje por el logro superado en el juego.
		Debug.Log("PosZ "+PosZ);
		Debug.Log("PosZ///////////////////// "+PosZ/10.0f);
		// Each extra alert sits 0.1 further toward the camera: the first is at z -3.1, the second
		// at -3.2, so simultaneous alerts don't overlap.
		float posZneg = 3.0f + (PosZ/10.0f);
		Debug.Log("NOMBREEE:    "+desafio.titulo+"    MI POSICION Z:      "+posZneg+"     NEGATIVA:  "+(-posZneg));
		GameObject alert = Instantiate(Resources.Load("Prefabs/PrefabsComunes/AlertDesafio"),new Vector3(0,0,-posZneg),Quaternion.Euler(0.0f, 0.0f, 0.0f)) as GameObject;
	alert.transform.Find("Alert/Titulo").GetComponent<TextMesh>().text=desafio.titulo;
		alert.transform.Find("Alert/Puntos").GetComponent<TextMesh>().text="+"+desafio.puntos_gamecenter+"p";
	alert.transform.Find("Alert/Icono").renderer.material.mainTexture=(Texture2D)Resources.Load("Texturas/Desafio/"+desafio.tipo);
	}
	
}
