/*
 * Start launches a coroutine that waits 8.5 seconds and then destroys person. It sends SetTar1 to
 * this object and its ancestors, disables the main camera's TimeController and the Player's
 * Rotation, and swaps the controls panel for the missions panel.
 */
using UnityEngine;
using System.Collections;

public class spritRender : MonoBehaviour {
	public GameObject missions;
	public GameObject controls;
	public GameObject person;
void Start () {
		StartCoroutine("sprite_display");
	
	}
	
	void Update () {
	
	}
	IEnumerator sprite_display()
	{
				yield return new WaitForSeconds(8.5f);
				Destroy(person);
				SendMessageUpwards("SetTar1");
				GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled=false;
				GameObject.FindWithTag("Player").GetComponent<Rotation>().enabled=false;
				controls.SetActive(false);
				missions.SetActive(true);
		}
}
