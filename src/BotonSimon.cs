/*
 * Clicking passes the seventh character of this object's name to SimonManager.
 */
using UnityEngine;

public class BotonSimon : MonoBehaviour {

	GameObject Gm;

	void Start () 
	{
		Gm = GameObject.Find ("SimonManager");
	}

	void OnMouseDown()
	{
		Gm.GetComponent<SimonManager> ().BotonClick = (transform.name)[6].ToString ();
	}
}
