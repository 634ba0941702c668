using UnityEngine;

/// <summary>
/// Plays the BrazoAzafata frames once through at 0.05 s each after ParpadeoOjo is called, then
/// stops.
/// </summary>
public class AnimacionAzafata : MonoBehaviour {

	private float Contador=0;//NO TOCAR
	private float FinTiempo=0.05f;//ANIMACION1
	private int NumTextura=1;//NO TOCAR
	private bool CanAnimate=false;//NO TOCAR

	//Texturas arma azafata
	public Texture2D[] BrazoAzafata = new Texture2D[19];

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (CanAnimate)
		{
			Contador+=1.0f*Time.deltaTime;
			if (Contador>FinTiempo)
			{
				//PINTAR TEXTURA
				gameObject.renderer.material.mainTexture=BrazoAzafata[NumTextura];

				//SIGUIENTE ANIMACION
				NumTextura++;
				// Frame 0 is skipped when wrapping back to 1.
				if (NumTextura>BrazoAzafata.Length-1)
				{
					NumTextura=1;
					// Only the object named "AnimacionBrazo" starts game selection when its run
					// ends.
					if (gameObject.name=="AnimacionBrazo")
					{
						MovimientoJuegos.IniciarSeleccionJuego();
					}

					CanAnimate=false;

				}

				Contador=0;
			}
		}
	}

	//Este metodo se utiliza para llamar a la animacion del parpadeo
	public void ParpadeoOjo()
	{
		CanAnimate=true;
	}

}
