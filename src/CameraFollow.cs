using UnityEngine;

/// <summary>
/// Puts the camera at the mount chosen by the last SetTar message: tar1 to tar5 are the old
/// truck's views, tar6 and tar8 to tar11 the new truck's.
/// </summary>
public class CameraFollow : MonoBehaviour {
	public Transform tar1,tar2,tar3,tar4,tar5,tar6,tar8,tar9,tar10,tar11;
	Transform target;

	void SetTar1 () { target = tar1; }
	void SetTar2 () { target = tar2; }
	void SetTar3 () { target = tar3; }
	void SetTar4 () { target = tar4; }
	void SetTar5 () { target = tar5; }
	void SetTar6 () { target = tar6; }
	void SetTar8 () { target = tar8; }
	void SetTar9 () { target = tar9; }
	void SetTar10 () { target = tar10; }
	void SetTar11 () { target = tar11; }

	void LateUpdate () {
		if(target != null){
			transform.position = target.position;
			transform.rotation = target.rotation;
		}
	}
}
