/*
 * On a mouse click, casts a ray from hdCamera. If the ray hits the collider named play, it hides
 * the mission statement and shows the timer, the five life icons, pause, brake, gear and race. It
 * then starts play by enabling the van's Rotation and the main camera's TimeController, and by
 * making the van's Rigidbody non-kinematic so physics can move it.
 */
using UnityEngine;

public class skip : MonoBehaviour {

	public GameObject mission_statement;
	public GameObject time;
	public GameObject pause;
	public GameObject life1,life2,life3,life4,life5;
	public GameObject brake,gear,race;
	Ray ray;
	RaycastHit hit;
	public Camera hdCamera;


	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	
		if ((Input.GetMouseButtonDown (0))) {
			print("Mouse button down");
						
						ray = hdCamera.ScreenPointToRay(Input.mousePosition);

						if (Physics.Raycast (ray, out hit)) {
								if (hit.collider.name == "play") {
										print("SKIP");
										mission_statement.SetActive(false);
										time.SetActive(true);
											life1.SetActive(true);
											life2.SetActive(true);
											life3.SetActive(true);
											life4.SetActive(true);
											life5.SetActive(true);
										pause.SetActive(true);
										brake.SetActive(true);
										gear.SetActive(true);
										race.SetActive(true);

										GameObject.Find("van").GetComponent<Rotation>().enabled=true;										
										GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled=true;
										GameObject.Find("van").GetComponent<Rigidbody>().isKinematic=false;
								}
								
						}
						
			}

		
	
	}
}
