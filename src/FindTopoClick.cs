/*
 * Drives one face of the mole grid. After GirarTexturas turns the face to the hidden image, it
 * accepts one tap, and taps on targets are counted across the whole grid in the static NumClicks.
 * When that count reaches NumAciertos, or on any wrong tap, it reports to BuscaToposManager and
 * asks it to reveal every face, which also sets off the next round.
 */
using UnityEngine;

public class FindTopoClick : MonoBehaviour {
	
	/// <summary>
	/// Static, so every face on the grid adds to the same count.
	/// </summary>
	static int NumClicks;
	public int NumAciertos;
	public bool Correcta;
	public int TexturaCorrecta;
	public bool CanPress;
	public int TipoTextura;
	public bool Acertados;
	
	// Each new grid counts its taps from zero, also when the last round or game was left half done.
	void Start(){
		NumClicks = 0;
	}
	
	/// <summary>
	/// Shows a random image from 1 to 10 from the folder picked by TipoTextura; values 0, 1 and 2
	/// match the folders BuscaToposManager uses.
	/// </summary>
	void CambioTextura(){
		
		int ReadTexture = Random.Range(1,11);
		
		if(TipoTextura == 0){
			
			this.gameObject.renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Percepcion/Topos/"+ReadTexture);
			
		}else if(TipoTextura == 1){
			
			this.gameObject.renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Memoria/Simon/"+ReadTexture);
			
		}else if(TipoTextura == 2){
			
			this.gameObject.renderer.material.mainTexture = (Texture2D)Resources.Load("Texturas/Percepcion/Dividir/"+ReadTexture);
			
		}
		
	}
	
	public void CorregirTextura(){
		
		
		if(TipoTextura == 0){
			
			this.gameObject.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Percepcion/Topos/"+TexturaCorrecta);
			
		}else if(TipoTextura == 1){
			
			this.gameObject.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Memoria/Simon/"+TexturaCorrecta);
			
		}else if(TipoTextura == 2){
			
			this.gameObject.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Percepcion/Dividir/"+TexturaCorrecta);
			
		}
	}
	
	/// <summary>
	/// Taps are ignored until this runs, because CanPress starts false.
	/// </summary>
	void GirarTexturas(){
		
		this.gameObject.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Percepcion/Trileros/TopoSecreto");
		CanPress = true;
		
	}
	

	void OnMouseDown(){

		if(BuscaToposManager.Estado == "Jugando" && CanPress && !Acertados){
			
			
			// Aqui puedo poner el click y ver si ha sido correcto
			
			if(Correcta){
				
				NumClicks++;
				
				// With NumAciertos 2, the first target tap leaves NumClicks at 1; the second tap
				// reaches 2, scores the round and reveals the grid.
				if(NumAciertos == NumClicks){
					BuscaToposManager.Acierto();
					BuscaToposManager.MostrarTopos();
					NumClicks = 0;
					NumAciertos = 0;
				}
				
				if(TipoTextura == 0){
					
					this.gameObject.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Percepcion/Topos/"+TexturaCorrecta);
					SoundManager.GetInstance().PlayEffect(
						"Topos/"+TexturaCorrecta,
						1.0f );
					
				}else if(TipoTextura == 1){
					
					this.gameObject.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Memoria/Simon/"+TexturaCorrecta);
					SoundManager.GetInstance().PlayEffect(
						"Animales/"+TexturaCorrecta,
						1.0f );
					
				}else if(TipoTextura == 2){
					
					this.gameObject.renderer.material.mainTexture = (Texture2D) Resources.Load("Texturas/Percepcion/Dividir/"+TexturaCorrecta);
					SoundManager.GetInstance().PlayEffect(
						"Frutas/"+TexturaCorrecta,
						1.0f );
					
				}
				
				
			}else{
				
				// A single wrong tap ends the round: the grid is revealed and the shared count
				// resets.
				BuscaToposManager.Fallo();
				
				// Volvemos a dar vuelta los topos
				BuscaToposManager.MostrarTopos();
				
				NumClicks = 0;
				NumAciertos = 0;
				
			}
			
			// Set after any accepted tap, so this face answers at most once.
			Acertados = true;
			
		}
		
	}
	
}
