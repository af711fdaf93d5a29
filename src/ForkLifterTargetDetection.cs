/*
 * Runs a forklift carry loop between two trigger zones. Entering parking1 snaps the lift into
 * place and starts LiftBoxes, which after a delay hides the next stack box and opens parking2.
 * Entering parking2 starts PutBoxes, which shows the next truck box and reopens parking1. Each
 * zone is switched off on entry and switched back on only by the other zone's coroutine, so the
 * two zones alternate.
 */
using UnityEngine;
using System.Collections;

public class ForkLifterTargetDetection : MonoBehaviour {
	
	public GameObject box1;
	public GameObject box2;
	public GameObject box3;
	public GameObject box4;
	public GameObject box5;
	public GameObject parking1;
	public GameObject parkingRef1;
	public GameObject prakingRef2;
	public GameObject parking2;
	public GameObject childBox;
	public GameObject truckBox1;
	public GameObject truckBox2;
	public GameObject truckBox3;
	public GameObject truckBox4;
	public GameObject truckBox5;
	public GameObject arrow;
	public GameObject btn1;
	public GameObject btn2;
	/// <summary>
	/// These are static, so they keep their values across scene loads; Start zeroes both so that a
	/// restarted scene counts from 1 again.
	/// </summary>
	public static int count1;
	public static int count2;
	public GameObject dummy;
	public GameObject tractor;
	public GameObject parking3;
	public GameObject forklifter;
	public GameObject lives;
	// Use this for initialization
	void Start () {
		count1 = 0;
		count2 = 0;
	}
	// Update is called once per frame
	void Update () {
	}
	//____________________what will happen after collision

	void OnTriggerEnter(Collider col){
		if(col.collider.gameObject == parking1){
			// Takes x and z from the reference marker but keeps the lift's own height, so the snap
			// moves the lift only across the ground plane.
			transform.position = new Vector3(parkingRef1.transform.position.x,transform.position.y,parkingRef1.transform.position.z);
			transform.rotation = parking1.transform.rotation;
			// Kinematic keeps physics from moving the lift during the 1.5 second pause; LiftBoxes
			// clears it when that pause ends.
			GetComponent<Rigidbody>().isKinematic = true;
			StartCoroutine ("LiftBoxes");
			arrow.GetComponent<TargetPod>().enabled = false;
			arrow.SetActive(false);
			parking1.SetActive(false);
			parkingRef1.SetActive(false);
		}

		if(col.collider.gameObject == parking2){
			transform.position = new Vector3(prakingRef2.transform.position.x,transform.position.y,prakingRef2.transform.position.z);
			transform.rotation = parking2.transform.rotation;
			GetComponent<Rigidbody>().isKinematic = true;
			StartCoroutine ("PutBoxes");
			arrow.GetComponent<TargetPod1>().enabled = false;
			arrow.SetActive(false);
			parking2.SetActive(false);
			prakingRef2.SetActive(false);
		}
	}
	
	IEnumerator LiftBoxes(){
		yield return new WaitForSeconds(1.5f);
		childBox.SetActive(true);
		// The first pickup makes count1 1 and hides box1, and the second hides box2; past 5 no
		// stack box is hidden, but the zones still swap.
		count1++;
		if(count1 == 1){
			box1.SetActive(false);
		}
		else if(count1 == 2){
			box2.SetActive(false);
		}
		else if(count1 == 3){
			box3.SetActive(false);
		}
		else if(count1 == 4){
			box4.SetActive(false);
		}
		else if(count1 == 5){
			box5.SetActive(false);
		}
		parking2.SetActive(true);
		prakingRef2.SetActive(true);
		GetComponent<Rigidbody>().isKinematic = false;
		arrow.SetActive(true);
		arrow.GetComponent<TargetPod1>().enabled = true;
	}

	IEnumerator PutBoxes(){
		yield return new WaitForSeconds(1.5f);
		childBox.SetActive(false);
		count2++;
		if(count2 == 1){
			truckBox1.SetActive(true);
		}
		else if(count2 == 2){
			truckBox2.SetActive(true);
		}
		else if(count2 == 3){
			truckBox3.SetActive(true);
		}
		else if(count2 == 4){
			truckBox4.SetActive(true);
		}
		else if(count2 == 5){
			// On the fifth drop (count2 == 5) the forklift stage ends: the tractor gets its
			// physics, the camera receives SetTar1, and the forklift object is deactivated.
			truckBox5.SetActive(true);
			dummy.SetActive(false);
			tractor.SetActive(true);
			tractor.GetComponent<Rigidbody>().isKinematic = false;
			GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar1");
			parking3.SetActive(true);
			btn1.SetActive(true);
			btn2.SetActive(true);
			lives.SetActive(true);
			forklifter.SetActive(false);
		}
		parking1.SetActive(true);
		parkingRef1.SetActive(true);
		GetComponent<Rigidbody>().isKinematic = false;
		arrow.SetActive(true);
		arrow.GetComponent<TargetPod>().enabled = true;
	}


}
