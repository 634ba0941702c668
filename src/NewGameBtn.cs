/*
 * Handles taps on the new-game alert: one button opens an external page and stops future alerts,
 * while the other removes the alert object.
 */
using UnityEngine;

public class NewGameBtn : MonoBehaviour
{
	void OnMouseDown()
	{
		if(transform.name == "BtnAddGame")
		{
			Application.OpenURL("http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=APP_STORE_ID&mt=8");
			ShowNewGame.DejarPintarAlerta();
		}
		else if(transform.name == "BtnClose")
		{
			DeletePrefab();
		}
	}

	public static void DeletePrefab()
	{
		GameObject Padre = GameObject.Find("AlertNewGame");
		if(Padre != null)
			Destroy(Padre.gameObject);
	}
}
