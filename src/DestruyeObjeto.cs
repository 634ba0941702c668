/*
 * During MoviendoEliminado, reports once to ContarObjetosDestruidos and destroys itself after
 * falling to y -6.
 */
using UnityEngine;

public class DestruyeObjeto : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {

		if (AgujeroNegroManager.EstadoJuego == "MoviendoEliminado") {
		
			if(transform.position.y <= -6){
				AgujeroNegroManager.ContarObjetosDestruidos();
				Destroy(this.gameObject);
			}
		}


	}
}
