/*
 * Turns this object's z rotation toward the pointer while the left button is held over
 * ManillaMinutos, and snaps it to a multiple of 30 degrees on release. Passing through zero during
 * the drag turns ManillaHora by 30 degrees one way or the other. The pulsado flag links the drag
 * frames to the single snap done on the first frame without the button.
 */
using UnityEngine;

public class MoverMinutos : MonoBehaviour {
	private Vector3 mouse_pos;
	private Vector3 object_pos;
	private float angle;
	private float angulo;
	private float anguloAnterior;
	private int RestaHora;
	public static bool CamaraReves;
	/// <summary>
	/// Width in degrees of the band on each side of zero used to detect a wrap between frames.
	/// </summary>
	private int Margen = 40;
	
	private GameObject ManillaHora;
	
	bool pulsado;
	
	// Use this for initialization
	void Start () {
		ManillaHora = GameObject.Find ("ManillaHora");
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButton(0)) {
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if (Physics.Raycast(ray, out hit, 100)) {
					string go;
					go = hit.collider.gameObject.name;
					if(go == "ManillaMinutos"){	
						pulsado = true;
					  mouse_pos = Input.mousePosition;
		
					  mouse_pos.z = 5.23f;
		
					  object_pos = GameObject.Find ("Main Camera").camera.WorldToScreenPoint(transform.position);
					  mouse_pos.x = mouse_pos.x - object_pos.x;
					  mouse_pos.y = mouse_pos.y - object_pos.y;
		
					  angle = Mathf.Atan2(mouse_pos.y, mouse_pos.x) * 180 / Mathf.PI;
					  
					  anguloAnterior = angulo;
					  // Clockwise angle from the rotation set last frame, in the range 0 to 360
					  // exclusive of 0; for example, z 350 gives 10.
					  angulo = Mathf.Abs(transform.rotation.eulerAngles.z - 360);
					  // With a previous angle of 10 and a current one of 350, the drag crossed
					  // zero backward, so ManillaHora's z grows by 30. The next test handles the
					  // opposite crossing.
					  if(angulo > 360-Margen && anguloAnterior >= 0 && anguloAnterior < Margen){
						  	RestaHora = 1;
							ManillaHora.transform.rotation = Quaternion.Euler(0, 0,  ManillaHora.transform.rotation.eulerAngles.z + RestaHora*30);
						}
						if(anguloAnterior > 360-Margen && angulo >= 0 && angulo < Margen){
							RestaHora = 1;
							ManillaHora.transform.rotation = Quaternion.Euler(0, 0,  ManillaHora.transform.rotation.eulerAngles.z - RestaHora*30);
						}
					  
					  Quaternion rotacion = GameObject.Find("Main Camera").transform.rotation;
					  // A camera rotated 180 degrees about z (quaternion z near +1 or -1) flips the
					  // hand offset from +90 to -90.
					  if(Mathf.Abs(rotacion.z) > 0.99f){
							// Subtracting 90 makes the object's up axis point at the pointer: a
							// pointer straight above gives angle 90 and z 0.
							transform.rotation = Quaternion.Euler(0, 0, angle+90);
						}else{
							transform.rotation = Quaternion.Euler(0, 0, angle-90);
						}
					}
				}
				
			  }else{
				  if(pulsado){
					  Quaternion rotacion;
					  rotacion = transform.rotation;
					  Vector3 euler = rotacion.eulerAngles;
					  int angulo;
					  angulo = (int)euler.z;
					  int min = angulo;
					  // Rounds to the nearest multiple of 30. For example, z 47 becomes 77 and
					  // then 60, z 44 becomes 30, and z 350 becomes 360.
					  if(angulo % 30 >= 15){
						angulo += 30;
					  }
					  angulo /= 30;
					  angulo *= 30;
						// Only a z below 15 rounds to 0, and that steps ManillaHora back 30
						// degrees.
						if(angulo == 0){
							RestaHora = 1;
							ManillaHora.transform.rotation = Quaternion.Euler(0, 0,  ManillaHora.transform.rotation.eulerAngles.z - RestaHora*30);
						}					
					transform.rotation = Quaternion.Euler(0f, 0f, angulo);
					pulsado = false;
				  }
			  }
	}
}
