using UnityEngine;

/// <summary>
/// Keeps a map marker over the target in x and z while holding its own height, and copies the
/// target's rotation.
/// </summary>
public class mapDotFollow : MonoBehaviour {
	
	public Transform target;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.position=new Vector3(target.transform.position.x,transform.position.y,target.transform.position.z);
		transform.rotation=target.transform.rotation;
	}
}
