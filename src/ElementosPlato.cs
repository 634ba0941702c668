/*
 * Drives the stage props of the game show: player spotlights lit one at a time, the winner's
 * spotlight with particles, hostess and presenter blinks, and the contest character. The static
 * NumFoco is the shared state: EncenderFocos lights FocoPJ_NumFoco and advances it, and UltimoFoco
 * resets it once it reaches 5.
 */
using UnityEngine;

public class ElementosPlato : MonoBehaviour {
	
	private GameObject AzafataNormal;
	private GameObject AzafataPulsando;
	
	private Vector3 posBuena = new Vector3(-12.5F,10.5F,9F);
	private float posFuera = -20F;
	
	/// <summary>
	/// Number of the next spotlight to light, 1 to 4; 5 means all four are lit.
	/// </summary>
	public static int NumFoco = 1;
	
	void Start () {
		AzafataNormal = GameObject.Find("AzafataNormal");
		AzafataPulsando = GameObject.Find("AzafataPulsador");
	}
	
	private void ActivarPrimerFoco(){
		EncenderFocos();
	}
	
	private void ParpadeoPresentadorCuenta(){

		GameObject Presentador = this.gameObject;		
		Presentador.GetComponent<AnimacionAzafata>().ParpadeoOjo();
		
	}
	
	private void ParpadeoPresentador(){

		GameObject Presentador = GameObject.Find("Presentador/OjosPresentador");		
		Presentador.GetComponent<AnimacionAzafata>().ParpadeoOjo();
		
	}
	
	private void IniciarSeleccionAleatoria(){
		MovimientoJuegos.IniciarSeleccionJuego();
	}
	
	private void PulsandoBotonAzafata(){
		MovimientoJuegos.IniciarSeleccionJuego();
	}
	
	private void CambiarAzafataPulsador(){
		
		// Acts only on menu screen 4: the normal hostess drops to y = -20, keeping x and z, and
		// the pressing hostess takes posBuena.
		if(BotonesMenu.PantallaMenu == 4){
			AzafataNormal.transform.position = new Vector3(AzafataNormal.transform.position.x,posFuera,AzafataNormal.transform.position.z);
			AzafataPulsando.transform.position = posBuena;
		}
		
	}
	
	private void AnimarOjoAzafata(){
		
		if(BotonesMenu.PantallaMenu == 4){
			GameObject OjoPulsador = GameObject.Find("AzafataPulsador/AnimacionOjo");
			OjoPulsador.GetComponent<AnimacionAzafata>().ParpadeoOjo();
		}
		
	}
	
	private void AnimarPulsadorAzafata(){
		
		if(BotonesMenu.PantallaMenu == 4){
			GameObject PulsandoBoton = GameObject.Find("AzafataPulsador/AnimacionBrazo");
			PulsandoBoton.animation.Play("AzafataPulsando");
		}
	}
	
	private void UltimoFoco(){
		
		// After the fourth spotlight NumFoco is 5, so the camera travel plays, the contest
		// character is drawn and the counter restarts for the next round.
		if(NumFoco == 5){
			            
            GameObject CamaraPrin = GameObject.Find("Main Camera");
            CamaraPrin.animation.Play("TravelingZone2");
			
			PintarPersonajeConcurso();

            NumFoco = 1;
        }else{
			EncenderFocos();	
		}

	}
	
	public static void EncenderFocoGanador(int Ganador){
		
		// All spotlights, normal and FocoPJG_, for slots 1 to 4 are made fully transparent first,
		// so only the winner's animations show light.
		for(int i = 1; i <= 4; i++){
			GameObject.Find("FocoPJ_" + i).renderer.material.color = new Color(1, 1, 1, 0F);	
		}
		
		for(int i = 1; i <= 4; i++){
			GameObject.Find("FocoPJG_" + i).renderer.material.color = new Color(1, 1, 1, 0F);	
		}
				
		// Ganador is zero-based while object names are one-based: Ganador 2 selects FocoPJ_3,
		// FocoPJG_3 and PulsadorColor3.
		GameObject Foco = GameObject.Find("FocoPJ_" + (Ganador + 1));
		GameObject FocoGanador = GameObject.Find("FocoPJG_" + (Ganador + 1));
		GameObject NumPulsador = GameObject.Find("PulsadorColor" + (Ganador + 1));
		
		NumPulsador.animation.Play("Marcadores");
		Foco.animation.Play("EncenderFocosGanador");
		FocoGanador.animation.Play("EncenderFocosGanador");
		
		// X of the winner's particles per slot; a Ganador outside 0 to 3 leaves it at 0.
		float PosX = 0;
		
		if(Ganador == 0){
			PosX = 9;
		}else if(Ganador == 1){
			PosX = 11.6F;
		}else if(Ganador == 2){
			PosX = 14.23F;
		}else if(Ganador == 3){
			PosX = 16.77F;
		}
		
		if(GameObject.Find("ParticulasGanador") != null){
			Destroy(GameObject.Find("ParticulasGanador").gameObject);
		}
		
		GameObject ParticulasGanador = (GameObject)Instantiate(Resources.Load("Prefabs/PrefabsComunes/ParticulasGanador"),new Vector3(PosX,-1.5F,8.765F), Quaternion.Euler(0,0,0));
		ParticulasGanador.name = "ParticulasGanador";			
	}
	
	public static void PintarPersonajeConcurso(){
		
		if(GameManager.TipoJuego != "Entrenamiento"){
			CrearPersonaje.CrearPersonajeConcurso();
		}
		
	}
	
	public static void EliminarPersonajeConcurso(){
		
		if(GameObject.Find("PersonajeConcurso") != null){
			Destroy(GameObject.Find("PersonajeConcurso"));
		}
		
	}

	public static void EncenderFocos(){

		// Guard keeps NumFoco at 5 at most, so calls after the fourth spotlight do nothing until
		// UltimoFoco resets it; the opening sound plays only with spotlight 1.
		if(NumFoco < 5){
			
			if(NumFoco == 1){
				SoundManager.GetInstance().PlayEffect("SonidosGenerales/App1",0.6F);
			}

			GameObject Foco = GameObject.Find("FocoPJ_" + NumFoco);
			Foco.animation.Play("EncenderFocos");

			SoundManager.GetInstance().PlayEffect("SonidosGenerales/FocosBum",1F);

	        GameManager.IluminarPersonajes(NumFoco);
	
	        NumFoco++;
		}
	
    }
	
}
