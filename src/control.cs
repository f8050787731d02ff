/*
 * Drives a tappable gun. Update raycasts each press and dispatches it by the hit object's name:
 * toggling magacinBool, playing repetir, running the trigger coroutine Pucaj, adding one to
 * brojMetaka, or refilling through Moon. brojMetaka stays between 0 and bulletFullNum (4), and
 * metakD1 to metakD4 show one indicator per unit; it rises only while magacinBool is set and is
 * spent only while it is clear. In manual mode a shot also needs repetirBool, which a repetir tap
 * sets and shootwait clears, so each shot needs its own repetir tap. Every shot runs options,
 * which lowers the count and may call Vibrate and Flash on the Android activity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class control : MonoBehaviour {
    /// <summary>
    /// Public, so a value set in the Inspector is the starting count; Update copies it to
    /// _toyInst.BrMetaka on every frame.
    /// </summary>
    public int brojMetaka;
    bool magacinBool;
    bool repetirBool;

    public GameObject magacin;
    public GameObject repetir;
    public GameObject okidac;
    public GameObject hammer;
    public GameObject metak;
    public GameObject shoot;
    public GameObject metakD1;
    public GameObject metakD2;
    public GameObject metakD3;
    public GameObject metakD4;
    public GameObject moon;
    public GameObject gun;

    private Animator magacinA;
    private Animator repetirA;
    private Animator okidacA;
    private Animator kocnicaA;
    private Animator metakA;
    private Animator shootA;
    private Animator gunA;
    private Animator moonA;
    int countreklama = 0;
    /// <summary>
    /// Also sets the reklamaStart threshold: bulletFullNum * 4 = 16.
    /// </summary>
    int bulletFullNum = 4;

    // Use this for initialization
    void Start () {

        // All four indicators start hidden whatever the starting brojMetaka is.
        metakD1.GetComponent<Renderer>().enabled = false;
        metakD2.GetComponent<Renderer>().enabled = false;
        metakD3.GetComponent<Renderer>().enabled = false;
        metakD4.GetComponent<Renderer>().enabled = false;
        magacinA = magacin.GetComponent<Animator>();
        repetirA = repetir.GetComponent<Animator>();
        okidacA = okidac.GetComponent<Animator>();
        kocnicaA = hammer.GetComponent<Animator>();
        metakA = metak.GetComponent<Animator>();
        shootA = shoot.GetComponent<Animator>();
        moonA = moon.GetComponent<Animator>();
        gunA = gun.GetComponent<Animator>();


    }
	
	// Update is called once per frame
	void Update () {
      
        if (!_TheGame.autoB) {
            _toyInst.BrMetaka = brojMetaka;
        }
        else {
            _toyInst.BrMetaka = brojMetaka;
        }

      
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            //ray shoots out from the camera, on the mousecklick pos

            RaycastHit hit;

          

            if (Physics.Raycast(ray, out hit))
            {
                // These are separate ifs rather than else-ifs, so every object whose name matches
                // the hit name reacts.
                if(hit.collider.gameObject.name == magacin.name)
                {
                    magacinBool = !magacinBool;
                    Magacin();
                    
                }
                if (hit.collider.gameObject.name == repetir.name)
                {
                    repetirBool = true;
                    StartCoroutine("repetirwait");
                    
                }
                if (hit.collider.gameObject.name == okidac.name)
                {
                    // Stopping shootwait by name cuts off a shot that is still animating, so the
                    // new Pucaj starts it again from the beginning.
                    StopCoroutine("shootwait");
                    StopCoroutine("metakstart");
                    StartCoroutine("Pucaj");
                }
                // Tapping hammer toggles magacinBool just as magacin does, and adds its own sound
                // and rotation.
                if (hit.collider.gameObject.name == hammer.name)
                {
                    magacinBool = !magacinBool;
                    hammer.GetComponent<AudioSource>().Play();

                    Magacin();
                    kocnicaA.Play("rotateStart");
                 
                }
                if (hit.collider.gameObject.name == metak.name)
                {
                    Puni();
                }
				if(hit.collider.gameObject.name == moon.name)
                {
                    StartCoroutine("Moon");
                }

            }
        }
      


    }


    public void Magacin()
    {
        // Opening clears repetirBool, so in manual mode another repetir tap is needed after
        // closing; only an opening counts toward reklamaStart.
        if (magacinBool)
        {
            magacin.GetComponent<AudioSource>().Play();
            magacinA.Play("down");
            repetirBool = false;
            reklamaStart(); 
        }
        else
        {
            hammer.GetComponent<AudioSource>().Play();
            magacinA.Play("up");
        }
    }

    public void Puni()
    {

        // The check sees the count before metakwait raises it, and metakwait raises it before its
        // first wait, so fast taps cannot go past 4.
        if (brojMetaka < bulletFullNum && magacinBool)
        {
            metak.GetComponent<AudioSource>().Play();
            StartCoroutine("metakwait");
        }
    }

    IEnumerator metakwait()
    {
        metakA.Play("metakStart");
        brojMetaka++;
        // The new count is copied so the indicator shown after the wait belongs to this load even
        // if the count changes meanwhile; loading from 2 gives 3 and shows metakD3.
        int metakBroj = brojMetaka;
        yield return new WaitForSeconds(0.5f);
        if (metakBroj == 1 )
        {
            metakD1.GetComponent<Renderer>().enabled = true;
        }
        if (metakBroj == 2 )
        {
            metakD2.GetComponent<Renderer>().enabled = true;
        }
        if (metakBroj == 3 )
        {
            metakD3.GetComponent<Renderer>().enabled = true;
        }
        if (metakBroj == 4)
        {
            metakD4.GetComponent<Renderer>().enabled = true;
        }
        yield return new WaitForSeconds(0.2f);
        metakA.Play("metakiddle");
    }



    IEnumerator Pucaj()
    {
        okidac.GetComponent<AudioSource>().Play();
        okidacA.Play("trigStart");

        if (_TheGame.autoB) {
            // Auto mode ignores repetirBool and plays repetir itself 0.4 s after the shot.
            if (!magacinBool && brojMetaka > 0) {
                StartCoroutine("shootwait");
                yield return new WaitForSeconds(0.4f);
                StartCoroutine("repetirwait");
                okidacA.Play("trigStopanim");
                // The hidden indicator matches the count before options lowers it: with 3 loaded,
                // metakD3 goes off and the count becomes 2.
                if (brojMetaka == 1) {
                    metakD1.GetComponent<Renderer>().enabled = false;
                }
                if (brojMetaka == 2) {
                    metakD2.GetComponent<Renderer>().enabled = false;
                }
                if (brojMetaka == 3) {
                    metakD3.GetComponent<Renderer>().enabled = false;
                }
                if (brojMetaka == 4) {
                    metakD4.GetComponent<Renderer>().enabled = false;
                }
                // A second tap within the wait passed the check above too, so the count is
                // checked again and the last round is spent once.
                if (brojMetaka > 0) {
                    options();
                }
            }
        }
        else
           if (brojMetaka > 0 && !magacinBool && repetirBool)
            {

                // Manual mode needs magacin closed, a count above 0 and repetirBool from a repetir
                // tap; shootwait clears that flag 0.1 s later.
                StartCoroutine("shootwait");

            if (brojMetaka == 1) {
                metakD1.GetComponent<Renderer>().enabled = false;
            }
            if (brojMetaka == 2) {
                metakD2.GetComponent<Renderer>().enabled = false;
            }
            if (brojMetaka == 3) {
                metakD3.GetComponent<Renderer>().enabled = false;
            }
            if (brojMetaka == 4) {
                metakD4.GetComponent<Renderer>().enabled = false;
            }
            options();

        }
        // trigStopanim runs 0.1 s after every tap, whether or not it fired; after an auto shot it
        // plays a second time.
        yield return new WaitForSeconds(.1f);
        okidacA.Play("trigStopanim");

    }


    IEnumerator shootwait()
    {
        // Find runs on each shot; if no object is named blowPart, the particle burst is skipped.
        GameObject blow = GameObject.Find("blowPart");
        if (blow != null)
        {
            blow.GetComponent<ParticleSystem>().Emit(1);
        }

        gunA.Play("shake");
        yield return new WaitForSeconds(.1f);
        shoot.GetComponent<AudioSource>().Play();
        if (!_TheGame.autoB)
        {
            // Clearing repetirBool here is what forces a new repetir tap before the next manual
            // shot.
            repetirBool = false;
        }
        shootA.Play("shoot");
        yield return new WaitForSeconds(200f/1000f);
        
        shootA.Play("shootiddle");
        gunA.Play("shakeiddle");


    }


    IEnumerator repetirwait()
    {
        repetir.GetComponent<AudioSource>().Play();
        repetirA.Play("left");

        yield return new WaitForSeconds(.15f);
        repetirA.Play("right");
    }

	private IEnumerator Moon()
	{
		// Moon only refills an empty count while magacin is open; after the 0.95 s animation it
		// shows all four indicators and sets the count to bulletFullNum.
		if (brojMetaka < 1 && magacinBool) {
            
			moonA.Play ("metkovi");
            moon.GetComponent<AudioSource>().Play();

            yield return new WaitForSeconds(0.95f);
            metakD1.GetComponent<Renderer>().enabled = true;
            metakD2.GetComponent<Renderer>().enabled = true;
            metakD3.GetComponent<Renderer>().enabled = true;
            metakD4.GetComponent<Renderer>().enabled = true;
            brojMetaka = bulletFullNum;


            moonA.Play ("metkoviiddle");

		}
	}
    void options()
    {
        // Both callers check brojMetaka > 0 first, so the count does not drop below zero; shots
        // and openings share countreklama.
        brojMetaka--;
        countreklama++;

        if (_TheGame.vibrateB)
        {
            Debug.Log("vib");
            if (!Application.isEditor)
            {
                using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                    {

                        obj_Activity.Call("Vibrate", new object[] { string.Empty });
                    }
                }
            }
        }

        if(_TheGame.flashB)
        {
            Debug.Log("flash");
            if(!Application.isEditor)
            using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    obj_Activity.Call("Flash", new object[] { string.Empty });
                }
            }
        }

    }



    void reklamaStart()
    {
        countreklama++;
        // The check runs only here, so the Android call happens at the first opening after shots
        // and openings together reach 16; for example, 15 shots and then one opening.
        if (countreklama >= bulletFullNum * 4)
        {
            Debug.Log("reklama_Home_NoAdmob");
            countreklama = 0;
            if(!Application.isEditor)
            using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {

                    obj_Activity.Call("reklama_Home_NoAdmob", new object[] { string.Empty });
                }
            }
        }
    }


}
