/*
 * Spins this object about its Y axis at 18 degrees per second.
 */
using UnityEngine;

public class rotationexcavator : MonoBehaviour {

	void Start () {
	
	}
		public Texture trexdifuse1;
		public Texture t2;

		void Changemat()
		{
			
		}
	

	void Update () {

		transform.Rotate(0f, 18f*Time.deltaTime, 0f);
	
	}
}
