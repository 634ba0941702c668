/*
 * Handles taps on social buttons by the tapped object's name: opening one of two stored web pages,
 * showing the all-time Game Center leaderboard, or destroying the parent panel.
 */
using UnityEngine;

public class BotonSocial : MonoBehaviour {
	private string Link1 ="http://www.facebook.com/pages/Example-Studio/100000000000000";
	
	private string Link2 = "https://twitter.com/examplestudio";

	void OnMouseDown() 
	{
		// Taps are ignored while an object named AlertaCompra exists in the scene.
		if(GameObject.Find("AlertaCompra") == null)
		{
		
			if(transform.name=="SocialFace")
			{
				Application.OpenURL(Link1);
			}
			else if (transform.name=="SocialTwit")
			{
				Application.OpenURL(Link2);
			}
		    else if (transform.name=="SocialGameCenter")
			{
				// The leaderboard opens only if Game Center is available and the player is signed
				// in.
				if(GameCenterBinding.isGameCenterAvailable() && GameCenterBinding.isPlayerAuthenticated())
				GameCenterBinding.showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope.AllTime);
			}
			else if(transform.name == "CerrarLoad")
			{
				Destroy(transform.parent.gameObject);
			}
	  
		}
	}

}
