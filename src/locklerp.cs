/*
 * Each frame slerps the rotation a fraction rotateFloat toward rotateBure degrees around the X
 * axis.
 */
using UnityEngine;

public class locklerp : MonoBehaviour {

	public float rotateFloat;
	public float rotateBure;

	// Use this for initialization
	void Start () {
	}

	void Update() {

		Quaternion target = Quaternion.AngleAxis(rotateBure,Vector3.right);
		transform.rotation = Quaternion.Slerp(transform.rotation, target, rotateFloat);

	}
}
