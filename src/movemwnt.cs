/*
 * Moves this object toward Target at 5 units per second and turns it to face Target every frame.
 */
using UnityEngine;

public class movemwnt : MonoBehaviour {
	public  Transform Target;
	void Start () {

	}
	
	void Update () {
		transform.position=Vector3.MoveTowards(transform.position, Target.position, 5*Time.deltaTime);  
		transform.LookAt(Target);
	}
}
