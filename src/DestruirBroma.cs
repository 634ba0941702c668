/*
 * Destruir removes the whole hierarchy from its root, not only this object.
 */
using UnityEngine;

public class DestruirBroma : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void Destruir () {
		Destroy(transform.root.gameObject);
	}
}
