using UnityEngine;
using System.Collections;

/// <summary>
/// Shows "Quad" for 3 seconds, hides it for 3, then shows it again, once.
/// </summary>
public class spriteRenderer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine("sprite_display");
		print ("In the start function");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator sprite_display()
	{
		print ("In coroutine");
		// Find only returns active objects, so Quad must be active when this runs or it will be
		// null.
		GameObject quad = GameObject.Find ("Quad");
		quad.SetActive (true);
		yield return new WaitForSeconds(3);
		quad.SetActive (false);
		yield return new WaitForSeconds(3);
		quad.SetActive (true);
	}
}
