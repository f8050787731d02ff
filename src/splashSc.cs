/*
 * Runs a splash screen. Start turns off HexParticle emission and starts the hex particles at
 * normal speed. While the splash is up, a click whose ray hits the Share, Rate or More object
 * plays this object's sound and, outside the editor, calls the same-named method on the Android
 * activity. Releasing the mouse on the splash speeds up hex and stops its emission, then plays the
 * exit animation. After one second it sets _TheGame to switch to menu 1 and destroys the splash.
 */
using UnityEngine;
using System.Collections;

public class splashSc : MonoBehaviour {

	public GameObject ShareObj;
	public GameObject MoreObj;
	public GameObject RateObj;

	Animator thisAnim;

	// Use this for initialization
	void Start () {

		thisAnim = GetComponent<Animator>();

		GameObject HexParticle = GameObject.Find ("HexParticle");
		HexParticle.GetComponent<ParticleSystem>().enableEmission = false;

		GameObject hex = GameObject.Find ("hex");
		hex.GetComponent<ParticleSystem>().playbackSpeed = 1f;
		hex.GetComponent<ParticleSystem>().enableEmission = true;
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0)) {

			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			if(Physics.Raycast (ray, out hit)) {

				if(hit.collider.gameObject.name == ShareObj.name) {

					GetComponent<AudioSource>().Play (); 

					if(!Application.isEditor)
					{
						using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
						{
							using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
							
							{jo.Call ("Share", string.Empty); }
						}
					}
					
				}
				if(hit.collider.gameObject.name == RateObj.name) {

					GetComponent<AudioSource>().Play (); 
					
					if(!Application.isEditor)
					{
						using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
						{
							using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
							
							{jo.Call ("Rate", string.Empty); }
						}
					}
					
				}
				if(hit.collider.gameObject.name == MoreObj.name) {

					GetComponent<AudioSource>().Play (); 
					
					if(!Application.isEditor)
					{
						using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
						{
							using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
							
							{jo.Call ("More", string.Empty); }
						}
					}
					
				}

			}
		
		}

	}

	/// <summary>
	/// Unity calls this when a mouse press that began on this object's collider is released.
	/// </summary>
	void OnMouseUp () {
		GameObject hex = GameObject.Find ("hex");
		hex.GetComponent<ParticleSystem>().playbackSpeed = 8f;
		hex.GetComponent<ParticleSystem>().enableEmission = false;

		StartCoroutine ("wait");
		GetComponent<AudioSource>().Play (); 
	}

	IEnumerator wait () {

		thisAnim.Play ("splashExit");

		// The one-second wait gives splashExit time to play before the menu change and the
		// destroy.
		yield return new WaitForSeconds (1f);
		_TheGame.MenuInt = 1;
		_TheGame.changeMenu = true;

		Destroy (gameObject);
	}
}
