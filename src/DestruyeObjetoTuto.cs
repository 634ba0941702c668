/*
 * Destroys its object once it falls to height 0, without counting.
 */
using UnityEngine;

public class DestruyeObjetoTuto : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
		if(transform.position.y <= 0){
			Destroy(this.gameObject);
		}
	}
}
