/*
 * Handles taps on the two answer buttons. Each tap calls DividirManager.BajarFrutasActivas, scores
 * the front fruit against the button pressed and destroys that fruit; taps are ignored while
 * Estado is FinJuego or Pulsando.
 */
using UnityEngine;

public class ClicarFrutas : MonoBehaviour {

	public int PrimeraFruta;
	GameObject PrimeraFrutaObjeto;
	
	void OnMouseDown(){

		Debug.Log("MI PRIMERA FRUTA "+DividirManager.Estado);
		if(DividirManager.Estado != "FinJuego" && DividirManager.Estado != "Pulsando"){

			// The front fruit is named NumeroFrutas-5, one below the fruit BajarFrutas watches;
			// with 10 fruits it is "5", while "6" must reach the floor.
			PrimeraFruta = DividirManager.NumeroFrutas-5;
			PrimeraFrutaObjeto = GameObject.Find(string.Empty+PrimeraFruta);

			SoundManager.GetInstance().PlayEffect(
			("SonidosGenerales/Boton"),
			 1.0f );
		
			
			
			if(this.gameObject.name == "BtnDerecho"){
			
				DividirManager.BajarFrutasActivas();
				
				// BtnDerecho scores a hit only for TipoFruta 1, and BtnIzquierdo only for
				// TipoFruta 2.
				if(PrimeraFrutaObjeto.GetComponent<BajarFrutas>().TipoFruta == 1){
					
					Destroy(PrimeraFrutaObjeto);
					DividirManager.Acierto(); 
					
					
				}else{

					Destroy(PrimeraFrutaObjeto);
					DividirManager.Fallo();
				}
				
				Debug.Log("NUMERO DE LA FRUTA QUE HE DE BUSCAR"+PrimeraFruta); 
				
			}else if(this.gameObject.name == "BtnIzquierdo"){
				
				DividirManager.BajarFrutasActivas();
				
				if(PrimeraFrutaObjeto.GetComponent<BajarFrutas>().TipoFruta == 2){
					
					Destroy(PrimeraFrutaObjeto);
					DividirManager.Acierto();
					
					
				}else{
					
					
					Destroy(PrimeraFrutaObjeto);
					DividirManager.Fallo();
					
					
				}
				Debug.Log("NUMERO DE LA FRUTA QUE HE DE BUSCAR"+PrimeraFruta); 
				
			}
			
		}
	}
	
}
