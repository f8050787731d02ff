/*
 * Loops an Animator 500 times between hexStop for one second and hexStart for hexInt seconds,
 * drawn once per object between 1 and 5.5.
 */
using UnityEngine;
using System.Collections;

public class HexAnimator : MonoBehaviour {
	public float hexInt;

	Animator hexA;
	// Use this for initialization
	void Start () {
		hexA = GetComponent<Animator>();
		hexInt = Random.Range(1f,5.5f);
		StartCoroutine ("HexStart");
	}
	
	void Update () {
	}
	IEnumerator HexStart()
	{
		for(int i = 0; i <500; i++)
		{
			hexA.Play("hexStop");
			yield return new WaitForSeconds(1);
			hexA.Play("hexStart");
			yield return new WaitForSeconds(hexInt);
		}
	}

}
