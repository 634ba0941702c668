/*
 * Stops a ranking slide animation and bakes its result into the parent: the parent moves 2.4 units
 * up (SubirRanking) or down (BajarRanking) in local y with z reset to 0, and this object returns
 * to its parent's origin.
 */
using UnityEngine;

public class CorreccionAnimacion : MonoBehaviour {
		
	void CogerInfoSuma () {
		gameObject.animation.Stop("SubirRanking");
		transform.parent.localPosition = new Vector3(transform.parent.localPosition.x, transform.parent.localPosition.y + 2.4f, 0);
		gameObject.transform.localPosition = new Vector3(0,0,0);
	}
	
	void CogerInfoResta () {
		gameObject.animation.Stop("BajarRanking");
		transform.parent.localPosition = new Vector3(transform.parent.localPosition.x, transform.parent.localPosition.y - 2.4f, 0);
		gameObject.transform.localPosition = new Vector3(0,0,0);
	}
}
