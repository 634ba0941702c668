/*
 * Handles taps on a rating prompt: the "Si" button opens the store page for the paid or free
 * edition and stores a rated flag under that edition's key, and both buttons destroy the prompt.
 */
using UnityEngine;

public class RateBotones : MonoBehaviour {

    void OnMouseDown()
    {
        if (transform.name == "Si")
        {
            Debug.Log("DIRECCION DEL RATE: "+GameManager.appItunesIQShowAPP);
            if (!GameManager.FreeGame)
            {
                Application.OpenURL("market://details?id=valmetra.com.BrainBattleShowDeLuxe");
            }
            else
            {
                Application.OpenURL("market://details?id=valmetra.com.BrainBattleShow");
            }
            if (!GameManager.FreeGame)
            {
                PlayerPrefs.SetInt("IQShowRatedApp", 1);
            }
            else
            {
                PlayerPrefs.SetInt("IQShowRatedAppFree", 1);
            }
            Destroy(transform.parent.gameObject);
        }
        else if (transform.name == "No")
        {
            Destroy(transform.parent.gameObject);
        }
    }
}
