/*
 * Spins about Z at speed degrees per second, even in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class rotate : MonoBehaviour {

	public float speed;

	void Update () {
		transform.Rotate(Vector3.forward, speed * Time.deltaTime);
	}
}
