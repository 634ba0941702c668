/*
 * Removes any PrefabStats object, then calls GameManager.Limpiar and returns to the menu camera.
 */
using UnityEngine;

public class BotonStats : MonoBehaviour {

	void OnMouseDown() 
	{
		if(GameObject.Find("PrefabStats") != null)
		{
			Destroy(GameObject.Find("PrefabStats").gameObject);
		}
		GameManager.Limpiar();
		GameManager.VolverCamaraMenu();
	}
}
