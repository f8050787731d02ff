/*
 * Spawns objects in timed patterns. Start runs only testada3, which lays out spiral arms of
 * pointObject copies, one point per frame, and then restarts itself.
 */
using UnityEngine;
using System.Collections;

public class tesTada : MonoBehaviour {

	public GameObject pointObject;
	public Transform prefab;
	public Rigidbody projectile;

	private int spiralNumber = 10;
	private float pointDistance = 0.5f;
	private float spiralLength = 25f;


	void Start () {

		StartCoroutine("testada3");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator testada () {

		int i = 0;
		while(i < 10) {
		yield return new WaitForSeconds (0.5f);

		Instantiate (prefab, new Vector3(i * 0.01f, i * 0.01f, 0), Quaternion.identity);

		i++;
		}

	}

	IEnumerator testada2 () {

		int i = 0;
		while(i < 4) {

			int x = 0;
			while(x < 2) 
			{

				int y = i * 5;
				while(y < (i + 1) * 5) {
					yield return new WaitForSeconds (0.25f);
					
					Instantiate (prefab, new Vector3(x, i, y), Quaternion.identity);
					y++;
				}
				x++;
			}

			i++;
		}
		
	}

	IEnumerator testada3 () {


		yield return new WaitForSeconds (1.5f);

		float armAngle = 360;

		int arm = 0;
		while(arm < spiralNumber) {

			pointDistance = 0;
			int point = 0;
			while(point < spiralLength) {

				Vector2 pointPos;
				// Each point sits at radius pointDistance and angle pointDistance + armAngle in
				// radians, so the angle grows with the radius: point 2 has radius 1 and angle
				// armAngle + 1.
				pointPos.x = pointDistance * Mathf.Cos (pointDistance + armAngle);
				pointPos.y = pointDistance * Mathf.Sin (pointDistance + armAngle);
				
				Instantiate(pointObject, new Vector3(pointPos.x,pointPos.y, 0), Quaternion.identity);
			
				pointDistance = pointDistance + 0.5f;
				
				yield return null;
				
				point++;
			}
			// Each arm starts 2π/spiralNumber radians past the last, about 36 degrees with 10
			// arms.
			armAngle = armAngle + 2f / spiralNumber * Mathf.PI;
			pointDistance = 5.5f;


			arm++;
			}



		yield return new WaitForSeconds (1.5f);
		// Starting a new instance after a pause repeats the spiral, adding more objects each
		// cycle.
		StartCoroutine("testada3");
		
	}
}
