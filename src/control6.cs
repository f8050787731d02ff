/*
 * Turns mouse clicks on repetir, okidac and metak into firing and reloading over ten metak images,
 * with brojMetaka as a static count shared by every instance. Update copies the count to
 * _toyInst.BrMetaka, or 0 in auto mode. Pucaj hides the image matching the count, lowers it and
 * runs shootwait. Puni restarts Moon, which shows the images one by one and sets 10 only at the
 * end. Vibrate, Flash and reklama_Home_NoAdmob are called on the current Android activity outside
 * the editor.
 */
using UnityEngine;
using System.Collections;

public class control6 : MonoBehaviour {
	/// <summary>
	/// Static, so all control6 objects share one count and every Start resets it.
	/// </summary>
	public static int brojMetaka;
	bool repetirBool;
	public GameObject okidac, metak, shoot,shootSprite, Gun, repetir, metak1, metak2, metak3, metak4, metak5, metak6, metak7, metak8, metak9, metak10;
	Animator okidacA, metakA, gunA, shootA, repetirA;
	
	// Use this for initialization
	
	
	void Start () {
		shootSprite.GetComponent<SpriteRenderer>().enabled = false;
		metak1.GetComponent<Renderer>().enabled = false;
		metak2.GetComponent<Renderer>().enabled = false;
		metak3.GetComponent<Renderer>().enabled = false;
		metak4.GetComponent<Renderer>().enabled = false;
		metak5.GetComponent<Renderer>().enabled = false;
		metak6.GetComponent<Renderer>().enabled = false;
		metak7.GetComponent<Renderer>().enabled = false;
		metak8.GetComponent<Renderer>().enabled = false;
		metak9.GetComponent<Renderer>().enabled = false;
		metak10.GetComponent<Renderer>().enabled = false;

		StartCoroutine ("Moon"); //rest on start
		// Moon runs to its first wait inside StartCoroutine before this line, so the count reads 0
		// until Moon finishes about 0.97 seconds later and sets it to 10.
		brojMetaka = 0;
		okidacA = okidac.GetComponent<Animator>();
		metakA = metak.GetComponent<Animator>();
		shootA = shoot.GetComponent<Animator>();
		gunA = Gun.GetComponent<Animator>();
		repetirA = repetir.GetComponent<Animator>();
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!_TheGame.autoB) {
			_toyInst.BrMetaka = brojMetaka;
		}else {
			_toyInst.BrMetaka = 0;
		}
		if (Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) {
				if (hit.collider.gameObject.name == repetir.name) {
					repetirBool = true;
					StartCoroutine("repetirwait");
				}
				if (hit.collider.gameObject.name == okidac.name) {
					okidacA.Play("trigStopanim");
					okidacA.Play("trigStart");
					StartCoroutine ("Pucaj");
					okidac.GetComponent<AudioSource>().Play();
				}
				if (hit.collider.gameObject.name == metak.name) {
					Puni ();
				}
			}
		}

	}
	IEnumerator teset()
	{
		yield break;
	}
	
	
	/// <summary>
	/// Below 10, stopping Moon before starting it keeps one reload at a time and restarts the
	/// reveal at metak1. Images already shown stay shown, as Moon never hides any.
	/// </summary>
	public void Puni()
	{
		if (brojMetaka < 10) {
			StopCoroutine ("Moon");
			StartCoroutine ("Moon");
		}
	}
	IEnumerator metakwait()
	{
		metakA.Play("Load"); 
		metak.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.8F);
		if(_TheGame.vibrateB)
		{
			Debug.Log("vib");
			if (!Application.isEditor)
			{
				using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						obj_Activity.Call("Vibrate",string.Empty);
					}
				}
			}
		}
		metakA.Play("loadiddle"); 
		if (brojMetaka == 1) { metak1.GetComponent<Renderer>().enabled = true; };
		if (brojMetaka == 2) { metak2.GetComponent<Renderer>().enabled = true; };
		if (brojMetaka == 3) { metak3.GetComponent<Renderer>().enabled = true; };
		if (brojMetaka == 4) { metak4.GetComponent<Renderer>().enabled = true; };
		if (brojMetaka == 5) { metak5.GetComponent<Renderer>().enabled = true; };
		if (brojMetaka == 6) { metak6.GetComponent<Renderer>().enabled = true; };
		if (brojMetaka == 7) { metak7.GetComponent<Renderer>().enabled = true; };
		if (brojMetaka == 8) { metak8.GetComponent<Renderer>().enabled = true; };
		if (brojMetaka == 9) { metak9.GetComponent<Renderer>().enabled = true; };
		if (brojMetaka == 10) { metak10.GetComponent<Renderer>().enabled = true; };
	}
	/// <summary>
	/// Auto mode calls options before any check, so vibration and flash happen even at 0. Each
	/// press there lowers the count further, 0 to -1 to -2, without a shot, until Puni runs Moon.
	/// Manual mode needs a count above 0 and repetirBool; at 0 or below, it only clears
	/// repetirBool.
	/// </summary>
	IEnumerator Pucaj()
	{
		if (_TheGame.autoB) {
			options();
			// A count of N hides metakN before lowering, so from 10 the first shot hides metak10.
			if (brojMetaka == 1) { metak1.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 2) { metak2.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 3) { metak3.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 4) { metak4.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 5) { metak5.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 6) { metak6.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 7) { metak7.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 8) { metak8.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 9) { metak9.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 10) { metak10.GetComponent<Renderer> ().enabled = false; };
			brojMetaka--;
			if (brojMetaka < 0) {
			} else {
				StartCoroutine ("shootwait");
				// repetir cycles 0.3 seconds after the shot. The auto branch never reads
				// repetirBool, so no repetir click is needed.
				yield return new WaitForSeconds (0.3F); 
				StartCoroutine ("repetirwait");
			}
		} 
		else if (brojMetaka > 0) {
			if(repetirBool){
				options ();
					if (brojMetaka == 1) { metak1.GetComponent<Renderer> ().enabled = false; };
					if (brojMetaka == 2) { metak2.GetComponent<Renderer> ().enabled = false; };
					if (brojMetaka == 3) { metak3.GetComponent<Renderer> ().enabled = false; };
					if (brojMetaka == 4) { metak4.GetComponent<Renderer> ().enabled = false; };
					if (brojMetaka == 5) { metak5.GetComponent<Renderer> ().enabled = false; };
					if (brojMetaka == 6) { metak6.GetComponent<Renderer> ().enabled = false; };
					if (brojMetaka == 7) { metak7.GetComponent<Renderer> ().enabled = false; };
					if (brojMetaka == 8) { metak8.GetComponent<Renderer> ().enabled = false; };
					if (brojMetaka == 9) { metak9.GetComponent<Renderer> ().enabled = false; };
					if (brojMetaka == 10) { metak10.GetComponent<Renderer> ().enabled = false; };

				brojMetaka--;
				StartCoroutine ("shootwait");
			}
		} 
		else {
			repetirBool = false;
		}
	}
	/// <summary>
	/// Plays the blowPart particle system if found, along with the shoot sound and animations.
	/// After 0.4 seconds, it hides shootSprite, stops the particles and returns Gun and shoot to
	/// idle. Clearing repetirBool means a manual shot needs a new repetir click.
	/// </summary>
	IEnumerator shootwait()
	{
		GameObject blow = GameObject.Find("blowPart");
		if(blow != null )
		{
			blow.GetComponent<ParticleSystem>().Play();
		}
		Debug.Log("minus");
		gunA.Play("shake");
		repetirBool = false;
		shootSprite.GetComponent<Renderer>().enabled = enabled;
		shootA.Play("shoot");
		shoot.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.4F);
		shootSprite.GetComponent<Renderer>().enabled = false;
		shootA.Play("shootiddle");
		gunA.Play("shakeiddle");
		if(blow != null )
		{
			blow.GetComponent<ParticleSystem>().Stop();
		}

	}
	IEnumerator repetirwait() //repetir 
	{
		repetirA.Play("left"); 
		yield return new WaitForSeconds(0.2F);
		repetir.GetComponent<AudioSource>().Play();
		repetirA.Play("right"); 
	}
	
	/// <summary>
	/// The waits between images add up to 0.97 seconds, and the count becomes 10 only after the
	/// last one, so a shot during a reload uses the old count and is then overwritten. Only a run
	/// that finishes reaches reklamaStart.
	/// </summary>
	IEnumerator Moon() //rest
	{
		metak.GetComponent<AudioSource> ().Play();
		metak1.GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(0.05F);
		metak2.GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(0.08F);
		metak3.GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(0.15F);
		metak4.GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(0.08F);
		metak5.GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(0.15F);
		metak6.GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(0.08F);
		metak7.GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(0.15F);
		metak8.GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(0.08F);
		metak9.GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(0.15F);
		metak10.GetComponent<Renderer>().enabled = true;
		brojMetaka = 10;
		if(_TheGame.vibrateB)
		{
			Debug.Log("vib");
			if (!Application.isEditor)
			{
				using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						obj_Activity.Call("Vibrate",string.Empty);
					}
				}
			}
		}
		reklamaStart();
	}
	/// <summary>
	/// Side effects only: Pucaj lowers the count itself, and Vibrate and Flash each follow their
	/// own _TheGame flag.
	/// </summary>
	void options()
	{
		if(_TheGame.vibrateB)
		{
			Debug.Log("vib");
			if (!Application.isEditor)
			{
				using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
							{
									obj_Activity.Call("Vibrate",string.Empty);
							}
					}
			}
		}
		if (_TheGame.flashB) {
			Debug.Log("flash");
			if (!Application.isEditor)
			{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					obj_Activity.Call("Flash",string.Empty);
				}
			}
			}
		}
	}
	//Reklama funkcija
	int count = 2;
	int countreklama;
	
	/// <summary>
	/// Counts finished Moon runs, including the one from Start, and calls reklama_Home_NoAdmob once
	/// countreklama passes count. Start gives 1, the next two finished reloads give 2 and 3, and
	/// reaching 3 triggers the call and resets to 0.
	/// </summary>
	void reklamaStart () {
		countreklama++;
		if (countreklama > count) {
			Debug.Log("REKLAMA");
			countreklama = 0;
			if (!Application.isEditor)
			{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity"))
				{
					obj_Activity.Call ("reklama_Home_NoAdmob",string.Empty);
				}
			}
			}
		}
	}

}
