/*
 * Turns taps on the prank menu buttons into a prank type sent to MenuBroma, chosen by the object's
 * name. It then plays the QuitarBroma animation on BromasMenu/BromaPref and a card sound. Cerrar
 * only animates and plays the sound.
 */
using UnityEngine;

public class BotoneBroma : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// A name that matches none of the branches makes the tap do nothing.
	/// </summary>
	void OnMouseDown(){
	
		// Button numbers differ from the type codes sent: Broma1 sends 4, Broma2 1, Broma3 5,
		// Broma4 2, Broma5 3.
		if(transform.name=="Broma1")
		{
			MenuBroma.EnviarTipoBroma(4);
			GameObject.Find("BromasMenu/BromaPref").animation.Play("QuitarBroma");
			SoundManager.GetInstance().PlayEffect("SonidosGenerales/Cartas",1.0f);
		}
		else if(transform.name=="Broma2")
		{
			MenuBroma.EnviarTipoBroma(1);
			GameObject.Find("BromasMenu/BromaPref").animation.Play("QuitarBroma");
			SoundManager.GetInstance().PlayEffect("SonidosGenerales/Cartas",1.0f);
		}
		else if(transform.name=="Broma3")
		{
			MenuBroma.EnviarTipoBroma(5);
			GameObject.Find("BromasMenu/BromaPref").animation.Play("QuitarBroma");
			SoundManager.GetInstance().PlayEffect("SonidosGenerales/Cartas",1.0f);
		}
		else if(transform.name=="Broma4")
		{
			MenuBroma.EnviarTipoBroma(2);
			GameObject.Find("BromasMenu/BromaPref").animation.Play("QuitarBroma");
			SoundManager.GetInstance().PlayEffect("SonidosGenerales/Cartas",1.0f);
		}
		else if(transform.name=="Broma5")
		{
			MenuBroma.EnviarTipoBroma(3);
			GameObject.Find("BromasMenu/BromaPref").animation.Play("QuitarBroma");
			SoundManager.GetInstance().PlayEffect("SonidosGenerales/Cartas",1.0f);
		}
		else if(transform.name=="Cerrar")
		{
			GameObject.Find("BromasMenu/BromaPref").animation.Play("QuitarBroma");
			SoundManager.GetInstance().PlayEffect("SonidosGenerales/Cartas",1.0f);
		}
	
	
	}

}
