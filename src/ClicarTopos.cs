using UnityEngine;

/// <summary>
/// One instance per clickable mole face; the click counter and the Desactivados list are static, so
/// they are shared by all faces on screen.
/// </summary>
public class ClicarTopos : MonoBehaviour {

    public int IdTopo;
    public bool Activo;
    private static int NumeroClics = 0;
    /// <summary>
    /// A round is won after three correct hits, one for each target face shown above.
    /// </summary>
    private static int NumeroAciertos = 3;

    // Array de topos acertados
    public static int[] Desactivados = new int[25];


    // Reinicio del array Desactivados
    public static void ReinicarDesactivados()
    {
        for (int i = 0; i < Desactivados.Length; i++)
        {
            Desactivados[i] = Utiles.ValorInitArray;
        }
    }

    void Update()
    {
        // Destruimos el topo si se acaba el tiempo
        if (ToposManager.Estado == "FinJuego")
        {
            // Destroys the whole mole (the parent), not just the clicked face, when the time runs
            // out; the next game counts its hits from zero.
            NumeroClics = 0;
            Destroy(this.transform.parent.gameObject);
        }
    }

			
	// OnMouseDown
	void OnMouseDown () {
        if (ToposManager.Estado == "Jugando")
        {
            GolpearTopo();
            // Sonido golpear topo
            SoundManager.GetInstance().PlayEffect("SonidosGenerales/Golpe", 1f);
            int Acierto = 0;
            for (int i = 0; i < ToposManager.ArrayTopos.Length; i++ )
            {
                // A face already hit is ignored, so hitting the same target twice neither scores
                // nor counts as a miss.
                if (!Utiles.inarray(IdTopo, Desactivados, false))
                {
                    Debug.Log("MI TEXTURA " + IdTopo + "       ARRAY DE ACIERTOS " + ToposManager.ArrayTopos[i]);
                    if (IdTopo == ToposManager.ArrayTopos[i])
                    {
                        Debug.Log(" OBJETO DE ESTA TEXTURA    " + GameObject.Find("Topo" + (i + 1)).renderer.material.mainTexture.name);
                        // Darkens the matching target picture at the top ("Topo1".."Topo3", index
                        // plus one) to show it has been found.
                        GameObject.Find("Topo" + (i + 1)).renderer.material.color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
                        Debug.Log(" OBJETO    " + GameObject.Find("Topo" + (i + 1)));
                        SoundManager.GetInstance().PlayEffect("Topos/" + IdTopo, 1f);

                        Desactivados[Utiles.UltimoArray(Desactivados)] = IdTopo;
                        Debug.Log("===========================>DESACTIVAMOS " + IdTopo);
                        NumeroClics++;
                        EliminarTopo();
                        // After the third correct hit new targets are chosen before scoring, the
                        // counter resets for the next round and the loop is left.
                        if (NumeroClics >= NumeroAciertos)
                        {
                            ToposManager.ToposSeleccion();
                            ToposManager.Acierto();
                            NumeroClics = 0;
                        }
                        Acierto++;
                        if (NumeroClics == 0)
                        {
                            break;
                        }
                    }
                }
            }
            // Any face that matches none of the targets counts as a miss; one already hit does not.
            if (Acierto == 0 && !Utiles.inarray(IdTopo, Desactivados, false))
            {
                NumeroClics = 0;
                ToposManager.Fallo();
                EliminarTopo();
            }
        }
	}

    void GolpearTopo()
    {

        var Martillo =  (GameObject)Instantiate(Resources.Load("Prefabs/Percepcion/Topos/Martillo"), new Vector3(gameObject.transform.position.x, gameObject.transform.position.y -1 , 7), Quaternion.Euler(90, 180, 0));
    }

	// EliminarTopo
	private void EliminarTopo(){
        // Setting the spawn timer to its end value makes the next Update clear the moles and spawn
        // a new set at once.
        ToposManager.PuedoCrear = ToposManager.FinPuedoCrear;
	}
	
}
