/*
 * Turns screen touches into the same OnMouseDown and OnMouseUp messages that mouse clicks send, so
 * objects with mouse handlers also react on touch devices. Start records a readable name for the
 * running platform in plataforma, and Update then checks every active touch each frame and
 * raycasts from the main camera to find the object under it.
 */
using UnityEngine;


public class OnTouchDown : MonoBehaviour {

	public string plataforma;
	
	private Transform objecto;
	private Transform objectC;
	private Vector3 offSet;
	private Transform object2;
	private Vector3 offSet2;
	void Start () {

		// Each check below is independent and at most one can match, so a platform that none of
		// them lists keeps whatever value plataforma was given in the Inspector.
		if(Application.platform == RuntimePlatform.WindowsPlayer)
		{
			plataforma="Windows";
		}

		if(Application.platform == RuntimePlatform.Android)
		{
			plataforma="Android";
		}

		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			plataforma="IPhonePlayer";
		}

		if(Application.platform == RuntimePlatform.OSXPlayer)
		{
			plataforma="OSXplayer";
		}

		if(Application.platform == RuntimePlatform.OSXWebPlayer)
		{
			plataforma="OSXWeb";
		}

		if(Application.platform == RuntimePlatform.PS3)
		{
			plataforma="PS3";
		}

		if(Application.platform == RuntimePlatform.WiiPlayer)
		{
			plataforma="Wii";
		}

		if(Application.platform == RuntimePlatform.WindowsWebPlayer)
		{
			plataforma="WindowsWeb";
		}

		if(Application.platform == RuntimePlatform.XBOX360)
		{
			plataforma="XBox360";
		}

		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			plataforma="WindowsEditor";
		}

		if(Application.platform == RuntimePlatform.OSXEditor)
		{
			plataforma="OSXEditor";
		}


	}
	
	// Update is called once per frame
	void Update () {


		// One hit record is reused for every touch and both phases; each Raycast overwrites it.
		RaycastHit hit = new RaycastHit();
		for (int i = 0; i < Input.touchCount; ++i) {
			
			// Only the Began and Ended phases send anything, so a touch that moves or is cancelled
			// produces no message.
			if (Input.GetTouch(i).phase.Equals (TouchPhase.Began)) {
				// Construct a ray from the current touch coordinates
				Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch (i).position);
				if (Physics.Raycast (ray, out hit)) {
					// The message goes to the first collider the ray hits; DontRequireReceiver
					// keeps Unity from logging an error when that object has no matching handler.
					hit.transform.gameObject.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
				}
			}

			if(Input.GetTouch(i).phase.Equals (TouchPhase.Ended)){
				Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch (i).position);
				if (Physics.Raycast (ray, out hit)) {
					// The up message goes to whatever lies under the finger when it lifts, which
					// can be a different object from the one that got the down message.
					hit.transform.gameObject.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				}
			}

		}
	
	}

}
