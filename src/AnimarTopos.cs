/*
 * Plays TopoSuena with a sound once Contador, set from outside, counts down at two units per
 * second while ActiveAnimation is on, and may repeat it once.
 */
using UnityEngine;

public class AnimarTopos : MonoBehaviour {

	public float Contador = 0;
	
	public bool ActiveAnimation;
	
	private int MinimoTiempoSegundaAnimacion = -5;
	private int MultiplicadorPrimerContador = 2;
	private int MultiplicadorSegundoContador = 3;

	public bool RepitenAnimacion;
	public bool AnimationAgain;
	private bool TieneQueRepetir;
	private float SegundaCuenta;
	private int FinCuenta;

	void Start () {
		
		if(RepitenAnimacion){
			Debug.Log("OBJETO QUE ENTRAAAA: " + gameObject.transform.parent.name);
			int RndRepet = Random.Range(0,2);
			
			SegundaCuenta = RndRepet;
			// A repeat is chosen only when RndRepet is 0, so the second count starts at 0 and
			// falls at three units per second to FinCuenta (-5 to -1). With FinCuenta -3, the
			// repeat comes at least one second after the first play, and never while that play is
			// still running.
			FinCuenta = Random.Range(MinimoTiempoSegundaAnimacion, 0);

			if(RndRepet == 0)
				AnimationAgain = true;
			else if(RndRepet == 1)
				AnimationAgain = false;
		}
		
	}

	void Update () {

		
		if(ActiveAnimation){
			
			Contador -= MultiplicadorPrimerContador * Time.deltaTime;
			
			if(Contador <= 0){
				gameObject.animation.Play("TopoSuena");
				SoundManager.GetInstance().PlayEffect("SonidosGenerales/Boton",1);
				
				if(AnimationAgain){
					TieneQueRepetir = true;
				}
				
				ActiveAnimation = false;	
			}
		}
		
		
		if(TieneQueRepetir){
			SegundaCuenta -= MultiplicadorSegundoContador * Time.deltaTime;
			
			if(SegundaCuenta <= FinCuenta && !gameObject.animation.IsPlaying("TopoSuena")){
				
				AnimateAgain();

				TieneQueRepetir = false;	
			}
		}
		
	}

	void AnimateAgain(){
		gameObject.animation.Play("TopoSuena");
			SoundManager.GetInstance().PlayEffect("SonidosGenerales/Boton",1);
	}
}
