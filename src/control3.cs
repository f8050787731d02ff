/*
 * Turns mouse clicks into animation, sound and state changes: each click is raycast, and the hit
 * object is matched by name against magacin, repetir, okidac, Hammer, metak and rucka. The shared
 * state is brojMetaka, which is copied to _toyInst.BrMetaka every frame, plus magacinBool and
 * repetirBool, which gate firing. Pucaj hides one of metak1 to metak14, lowers the count through
 * options and plays the shot in shootwait. Magacin with magacinBool true restores all 14 through
 * Moon. Vibrate, Flash and reklama_Home_NoAdmob are called on the current Android activity, never
 * in the editor.
 */
using UnityEngine;
using System.Collections;

public class control3 : MonoBehaviour {
	public int brojMetaka;
	/// <summary>
	/// magacinBool true goes with the "down" animation of magacin, allows Puni and blocks manual
	/// firing. repetirBool must be true for a manual shot, and shootwait clears it, so repetir is
	/// clicked between shots. ruckaBool picks the next rucka animation.
	/// </summary>
	bool magacinBool, repetirBool, ruckaBool;
	/// <summary>
	/// Start dereferences every one of these, so all must be assigned. Clicks compare names, so any
	/// object that shares a name with one of them triggers the same branch.
	/// </summary>
	public GameObject magacin, okidac, Hammer, metak, shoot, Gun, repetir, rucka, metak1, metak2, metak3, metak4, metak5, metak6, metak7, metak8, metak9, metak10, metak11, metak12, metak13, metak14;
	Animator magacinA, okidacA, kocnicaA, metakA, gunA, shootA, repetirA, ruckaA;
	int shootbroj, countreklama;
	
	// Use this for initialization
	void Start () {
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
		metak11.GetComponent<Renderer>().enabled = false;
		metak12.GetComponent<Renderer>().enabled = false;
		metak13.GetComponent<Renderer>().enabled = false;
		metak14.GetComponent<Renderer>().enabled = false;
		brojMetaka = 14;
		magacinA = magacin.GetComponent<Animator>();
		okidacA = okidac.GetComponent<Animator>();
		kocnicaA = Hammer.GetComponent<Animator>();
		metakA = metak.GetComponent<Animator>();
		shootA = shoot.GetComponent<Animator>();
		gunA = Gun.GetComponent<Animator>();
		repetirA = repetir.GetComponent<Animator>();
		ruckaA = rucka.GetComponent<Animator>();
		repetirBool = false;
		magacinA.Play("down");
		magacinBool = true;
		// Setting magacinBool and playing "down" here bypasses Magacin, so the first refill
		// through Moon does not pass through reklamaSarzer.
		StartCoroutine("Moon"); //rest on start

	}
	
	// Update is called once per frame
	void Update () {
		// Both branches copy the same value, so _toyInst.BrMetaka follows the count in either
		// mode, including the -1 that auto mode reaches when firing at 0.
		if (!_TheGame.autoB) {
			_toyInst.BrMetaka = brojMetaka;
		}else {
			_toyInst.BrMetaka = brojMetaka;
		}
		if (Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) {
				if (hit.collider.gameObject.name == magacin.name) {
					Hammer.GetComponent<AudioSource>().Play();
					magacinBool = !magacinBool;
					Magacin ();
				}
				if (hit.collider.gameObject.name == repetir.name) {
					repetirBool = true;
					StartCoroutine("repetirwait");
				}
				if (hit.collider.gameObject.name == okidac.name) {
					okidacA.Play("trigStart");
					StartCoroutine ("Pucaj");
					okidac.GetComponent<AudioSource>().Play();
				}
				if (hit.collider.gameObject.name == Hammer.name) {
					magacinBool = !magacinBool;
					Magacin ();
					kocnicaA.Play("rotateStart");
					Hammer.GetComponent<AudioSource>().Play();
				}
				if (hit.collider.gameObject.name == metak.name) {
					Puni ();
				}
				if (hit.collider.gameObject.name == rucka.name) {
					ruckaBool = !ruckaBool;
					if (ruckaBool) {
						ruckaA.Play ("ruckalevo");
						Hammer.GetComponent<AudioSource>().Play();
					} else {
						ruckaA.Play ("rucka"); 
						Hammer.GetComponent<AudioSource>().Play();
					}
				}
			}
		}


	}
	/// <summary>
	/// With magacinBool true, it runs reklamaSarzer on the count left, clears repetirBool so
	/// repetir must be clicked before a manual shot, plays "down" and lets Moon restore 14 after
	/// 0.5 seconds. Otherwise it only plays "up".
	/// </summary>
	public void Magacin()
	{
		if (magacinBool) {
			reklamaSarzer();
			repetirBool = false;
			magacinA.Play ("down");
			StartCoroutine("Moon");
		} else {
			magacinA.Play("up");
		}
	}
	/// <summary>
	/// Allowed only with magacinBool true and a count under 4, as metakwait can show only metak1 to
	/// metak4. At 3, a click raises the count to 4 and shows metak4, and later clicks do nothing.
	/// </summary>
	public void Puni()
	{
		if (brojMetaka < 4 && magacinBool)
		StartCoroutine ("metakwait");
	}
	IEnumerator metakwait()
	{
		metakA.Play("metakStart"); 
		// The count goes up at once, but the round it brought appears only after the 1.3 second
		// animation.
		brojMetaka ++;
		// The captured copy lets each click show its own image if another click raises brojMetaka
		// during the wait: two quick clicks from 0 capture 1 and 2 and show metak1 and metak2.
		int metakBroj = brojMetaka;
		yield return new WaitForSeconds(1.3F);
		if (metakBroj == 1) { metak1.GetComponent<Renderer>().enabled = true; };
		if (metakBroj == 2) { metak2.GetComponent<Renderer>().enabled = true; };
		if (metakBroj == 3) { metak3.GetComponent<Renderer>().enabled = true; };
		if (metakBroj == 4) { metak4.GetComponent<Renderer>().enabled = true; };
		yield return new WaitForSeconds(0.2F);
		metakA.Play("metakiddle"); 
		
	}
	/// <summary>
	/// Auto mode checks nothing, so at 0 nothing is hidden, options takes the count to -1 and
	/// shootwait reloads through Magacin. Manual mode needs a count above 0, magacinBool false and
	/// repetirBool true. okidac returns to trigStopanim 0.1 seconds later, or 0.4 in auto mode.
	/// </summary>
	IEnumerator Pucaj()
	{
		if (_TheGame.autoB) {
			shootbroj++;
			// Hides the image for the count held before the shot, then options lowers the count:
			// from 14, metak1 hides first.
			if (brojMetaka == 14) { metak1.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 13) { metak2.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 12) { metak3.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 11) { metak4.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 10) { metak5.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 9) { metak6.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 8) { metak7.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 7) { metak8.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 6) { metak9.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 5) { metak10.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 4) { metak11.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 3) { metak12.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 2) { metak13.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 1) { metak14.GetComponent<Renderer> ().enabled = false; };
			options ();
			StartCoroutine ("shootwait");
			// shootwait runs to its first wait inside StartCoroutine and clears repetirBool before
			// this line sets it again, so it stays true after an auto shot. repetir cycles 0.3
			// seconds later.
			repetirBool = true;
			yield return new WaitForSeconds(0.3F);
			StartCoroutine ("repetirwait");
		}
		else if (brojMetaka > 0 && !magacinBool && repetirBool) {
			shootbroj++;
			if (brojMetaka == 14) { metak1.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 13) { metak2.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 12) { metak3.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 11) { metak4.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 10) { metak5.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 9) { metak6.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 8) { metak7.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 7) { metak8.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 6) { metak9.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 5) { metak10.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 4) { metak11.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 3) { metak12.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 2) { metak13.GetComponent<Renderer> ().enabled = false; };
			if (brojMetaka == 1) { metak14.GetComponent<Renderer> ().enabled = false; };
			options ();
			StartCoroutine ("shootwait");
		}
		yield return new WaitForSeconds(0.1F);
		okidacA.Play("trigStopanim");
	}
	/// <summary>
	/// Sees the count after options has lowered it. Below 0, only auto mode acts, calling Magacin
	/// after 0.5 seconds so Moon refills. With magacinBool true, it just waits. Otherwise it emits
	/// one particle from blowPart if found, plays the shoot sound and animations, and returns them
	/// to idle 0.5 seconds later.
	/// </summary>
	IEnumerator shootwait()
	{
		if (brojMetaka < 0) {
			if (_TheGame.autoB) {
				yield return new WaitForSeconds(0.5F);
				magacinBool = true;
				Magacin ();
			}
		} else if (magacinBool) {
			yield return new WaitForSeconds(0.5F);
		} else {
		GameObject blow = GameObject.Find("blowPart");
		if(blow != null )
		{
			blow.GetComponent<ParticleSystem>().Emit(1);
		}
		shoot.GetComponent<AudioSource>().Play();
		Debug.Log("minus");
		gunA.Play("shake");
			repetirBool = false;
		shootA.Play("shoot");
		yield return new WaitForSeconds(0.5F);
		shootA.Play("shootiddle");
		gunA.Play("shakeiddle");

		}
	}
	IEnumerator repetirwait()
	{
		repetirA.Play("right"); 
		yield return new WaitForSeconds(0.25F);
		repetir.GetComponent<AudioSource> ().Play ();
		repetirA.Play("left"); 
	}

	/// <summary>
	/// After 0.5 seconds, shows all 14 images and sets the count to 14 whatever it was, so a shot
	/// or load during that wait is overwritten. It then vibrates if vibrateB is set.
	/// </summary>
	IEnumerator Moon() 
	{
		if (magacin != null ) {
			magacin.GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(0.5F);
			metak1.GetComponent<Renderer>().enabled = true;
			metak2.GetComponent<Renderer>().enabled = true;
			metak3.GetComponent<Renderer>().enabled = true;
			metak4.GetComponent<Renderer>().enabled = true;
			metak5.GetComponent<Renderer>().enabled = true;
			metak6.GetComponent<Renderer>().enabled = true;
			metak7.GetComponent<Renderer>().enabled = true;
			metak8.GetComponent<Renderer>().enabled = true;
			metak9.GetComponent<Renderer>().enabled = true;
			metak10.GetComponent<Renderer>().enabled = true;
			metak11.GetComponent<Renderer>().enabled = true;
			metak12.GetComponent<Renderer>().enabled = true;
			metak13.GetComponent<Renderer>().enabled = true;
			metak14.GetComponent<Renderer>().enabled = true;
			brojMetaka = 14;
			if(_TheGame.vibrateB)
			{
				Debug.Log("vibMoon");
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
		}
	}
	/// <summary>
	/// This is the only place the count falls. Vibrate and Flash each follow their own _TheGame
	/// flag.
	/// </summary>
	void options()
	{
		brojMetaka--;
		if (_TheGame.vibrateB) {
			Debug.Log("vib");
			if (!Application.isEditor) {
				using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) {
						obj_Activity.Call ("Vibrate", string.Empty);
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
void reklamaStart () {
		countreklama++;
		if (countreklama > 2 & shootbroj > 14) {
			Debug.Log("REKLAMA HOME");
			countreklama = 0;
			shootbroj = 0;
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
	int clipcount;
	int clipcount2;
	int initbrojmetaka;
	/// <summary>
	/// Counts calls where the count differs from the one recorded at the last counted call, and
	/// calls reklama_Home_NoAdmob on the fourth, then starts over. initbrojmetaka starts at 0, so
	/// the first call counts. If a call is counted at 11 and Moon then refills to 14, the next call
	/// sees 14 and counts again.
	/// </summary>
	void reklamaSarzer () {
		if (brojMetaka != initbrojmetaka) {
			Debug.Log(initbrojmetaka+" "+brojMetaka);
			clipcount2++;
			initbrojmetaka = brojMetaka;
		}
		if (clipcount2 >= 4) {
			Debug.Log("REKLAMA HOME SZR" + clipcount2);
			clipcount2 = 0;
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
