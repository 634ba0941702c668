/*
 * Moves the object backwards along its local forward axis, switches its texture every 0.1 seconds
 * and destroys the object once about 7 seconds have passed.
 */
using System;
using UnityEngine;

public class AnimarBichos : MonoBehaviour
{
	public Texture2D[] PosicionBicho = new Texture2D[19];
	private float FinTiempo = 0.1f;
	private float Contador = 0;
	private int NumTextura;
	private int Multiplicador = 5;

	private float FinTiempoGeneral = 7f;
	private float ContadorGeneral = 0;

	void Start () 
	{
		// Integer Range excludes its upper bound, so the first frame shown is an index from 1 to
		// Length-1.
		NumTextura = UnityEngine.Random.Range(1, PosicionBicho.Length);
		gameObject.renderer.material.mainTexture = PosicionBicho[NumTextura];
	}

	void Update () 
	{
		this.transform.Translate(Vector3.forward * (-1) * (Time.deltaTime * Multiplicador));

		ContadorGeneral = ContadorGeneral+(1*Time.deltaTime);
		if(ContadorGeneral > FinTiempoGeneral)
		{
			Destroy(gameObject);
		}
		Contador = Contador+(1*Time.deltaTime);
		if(Contador > FinTiempo)
		{
			NumTextura = NumTextura+1;
			if(NumTextura > PosicionBicho.Length-1)
			{
				NumTextura = 0;
				// Each time the frames wrap back to index 0, a new speed from 2 to 6 units per
				// second is drawn.
				Multiplicador = UnityEngine.Random.Range(2, 7);
			}
			gameObject.renderer.material.mainTexture = PosicionBicho[NumTextura];
			Contador = 0;
		}

	}
}
