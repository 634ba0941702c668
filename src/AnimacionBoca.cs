using UnityEngine;

/// <summary>
/// Animates the host's mouth: on menu screens 1 and 3 it alternates every 5 seconds between
/// talking, with a voice clip, and idle, and it can show one mouth frame on request.
/// </summary>
public class AnimacionBoca : MonoBehaviour {

	private float ContadorGeneral=0;
	private float FinTiempoGeneral=5.0f;
	private float Contador=0;
	private float FinTiempo=0.08f;
	private bool CanAnimate=false;
	/// <summary>
	/// These two fields are static, so every instance shares the requested mouth frame.
	/// </summary>
	private static bool SayNumber=false;
	private static int NumTextura=1;//NO TOCAR
	private float ContadorInverso=30;

	//Posicion del presentador, estado de idle
	public Texture2D[] Boca = new Texture2D[4];
	private int TipoVoz=1;

	// Use this for initialization
	void Start () {

		gameObject.renderer.material.mainTexture=Boca[0];

	}
	
	// Update is called once per frame
	void Update () {

		if (BotonesMenu.PantallaMenu==1 || BotonesMenu.PantallaMenu==3)
		{

			ContadorGeneral+=1.0f*Time.deltaTime;
			if (ContadorGeneral>=FinTiempoGeneral)
			{
				CanAnimate=!CanAnimate;
				if (CanAnimate)
				{
					// Voice clips alternate between Frase1 and Frase2.
					if (TipoVoz>2)
						TipoVoz=1;
					SoundManager.GetInstance().PlayEffect("SonidosGenerales/Frase"+TipoVoz,1.0f);
					TipoVoz++;
				}
				gameObject.renderer.material.mainTexture=Boca[0];
				ContadorGeneral=0;
			}
		}
		else{
			CanAnimate=false;
		}

		//ANIMACION COMIENDO
		// A requested mouth frame takes the counter until it ends.
		if (CanAnimate && !SayNumber)
		{
			Contador+=1.0f*Time.deltaTime;
			if (Contador>FinTiempo)
			{
				// An int Random.Range excludes the upper end, so any index in Boca can be picked,
				// 0 included.
				NumTextura=Random.Range(0,Boca.Length);
				
				//PINTAR TEXTURA
				gameObject.renderer.material.mainTexture=Boca[NumTextura];
				
				Contador=0;
			}
		}

		//VISEMAS
		if (SayNumber)
		{
			gameObject.renderer.material.mainTexture=Boca[NumTextura];
			Contador+=1.0f*Time.deltaTime;
			// The requested frame stays up for half a second, timed with the same counter as the
			// talking animation.
			if (Contador>0.5f)
			{
				gameObject.renderer.material.mainTexture=Boca[0];
				Contador=0;
				SayNumber=false;
			}
		}
	}

	/// <summary>
	/// Numero indexes Boca directly, so it must be below the array's length.
	/// </summary>
	public static void SayNumberPresentador(int Numero)
	{
		NumTextura=Numero;
		SayNumber=true;
	}

}
