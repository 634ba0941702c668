/*
 * Moves the fruit column down after each answer and restarts play once it lands. BajarObjetos
 * fills static fields shared by all instances, so every fruit's Update moves it down 8 units per
 * second until the watched fruit reaches PosYFrutas.
 */
using UnityEngine;

public class BajarFrutas : MonoBehaviour {
		
	public int TipoFruta;
	static float PosYFrutas = -1.349f;
	static int VelocidadBajada = -8;
	static bool PuedoBajar;
	static int UltimaPosicionFruta = 5;
	static int PrimeraFruta;
	static GameObject MyFruta;
	static GameObject MyUltimaFruta;
	float TimeVar;

	// Use this for initialization
	void Start () {

		PuedoBajar = false;
		
	}
	
	// Update is called once per frame
	void Update () {

		if(PuedoBajar){
	
			TimeVar = Time.deltaTime*VelocidadBajada;
			transform.Translate(0, TimeVar, 0); 

			if(MyFruta.transform.position.y <= PosYFrutas){
			
				PuedoBajar = false;
				
				if(MyUltimaFruta.name == (DividirManager.NumeroFrutas-2).ToString()){
					
					
					PuedoInstanciar();
					DividirManager.Estado = "Jugando";
				}
				
			}
		
		}
	}
	
	public void BajarObjetos(){
		
			
		// With NumeroFrutas 10, PrimeraFruta is 5, the watched fruit is "6" and the last fruit is
		// "9".
		PrimeraFruta = DividirManager.NumeroFrutas - UltimaPosicionFruta;
		MyFruta = GameObject.Find(PrimeraFruta+1+"");
		MyUltimaFruta = GameObject.Find(DividirManager.NumeroFrutas-1+"");
			
		DividirManager.Estado = "Pulsando";	
		PuedoBajar = true;
	}
	
	void PuedoInstanciar(){

		DividirManager.InstanciarObjetos(UltimaPosicionFruta);
	}
}
