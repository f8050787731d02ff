/*
 * Drives a single-shot toy. Each press is raycast and dispatched by name: magacin or hammer toggle
 * magacinBool, the trigger runs Pucaj, and metak runs Puni to load. brojMetaka is either 0 or 1;
 * Puni sets 1 only while magacinBool is set, and shootwait resets it to 0. Pucaj fires only when
 * magacinBool is clear; manual mode also needs the count above 0, while auto mode fires regardless
 * and replays the Magacin animation after each shot. Update publishes the count to
 * _toyInst.BrMetaka, as 0 in auto mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class control2 : MonoBehaviour {
    public int brojMetaka;
    bool magacinBool;

    public GameObject magacin;
    public GameObject okidac;
    public GameObject hammer;
    public GameObject metak;
    public GameObject shoot;
    public GameObject gun;

    private Animator magacinA;
    private Animator okidacA;
    private Animator kocnicaA;
    private Animator metakA;
    private Animator shootA;
    private Animator gunA;
    private Animator moonA;
    int countreklama = 0;

    int buletslasttime;

    // Use this for initialization
    void Start()
    {
        // Overrides any Inspector value, so every start begins empty.
        brojMetaka = 0;
        magacinA = magacin.GetComponent<Animator>();
        okidacA = okidac.GetComponent<Animator>();
        kocnicaA = hammer.GetComponent<Animator>();
        metakA = metak.GetComponent<Animator>();
        shootA = shoot.GetComponent<Animator>();
        gunA = gun.GetComponent<Animator>();



    }

    // Update is called once per frame
    void Update()
    {
        if (!_TheGame.autoB)
        {
            _toyInst.BrMetaka = brojMetaka;
        }
        else
        {
            _toyInst.BrMetaka = 0;
        }

        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            //ray shoots out from the camera, on the mousecklick pos

            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject.name == magacin.name)
                {
                    // magacin and hammer toggle the same flag, so a tap on either one reverses the
                    // other.
                    magacinBool = !magacinBool;
                    metakA.Play("metakiddle");
                    StartCoroutine("Magacin");
                    hammer.GetComponent<AudioSource>().Play();

                }
                if (hit.collider.gameObject.name == okidac.name)
                {
                    okidacA.Play("trigStopanim");
                    okidac.GetComponent<AudioSource>().Play();
                    StartCoroutine("Pucaj");
                }
                if (hit.collider.gameObject.name == hammer.name)
                {
                    magacinBool = !magacinBool;
                    StartCoroutine ("Magacin");
                    kocnicaA.Play ("rotateStart");
                    metakA.Play("metakiddle");
                    hammer.GetComponent<AudioSource>().Play();
                }
                if (hit.collider.gameObject.name == metak.name)
                {
                    // Run as a coroutine so the sound can follow the 0.5 s animation; the count is
                    // set before the wait.
                    StartCoroutine("Puni");
                }

            }
        }

    }


    IEnumerator Magacin()
    {
        // In auto mode magacinBool is ignored and the animation plays left, then right after 0.1
        // s; in manual mode it stays left while the flag is set, and only that side counts toward
        // reklamaStart.
        if (_TheGame.autoB) {
            magacin.GetComponent<AudioSource>().Play();
            magacinA.Play("left");
            yield return new WaitForSeconds(0.1f);
            magacinA.Play("right");
        }
        else
            if (magacinBool) {
            magacinA.Play("left");
            reklamaStart();
        }
        else {
            magacinA.Play("right");
        }
    }

    IEnumerator Pucaj()
    {
        okidacA.Play("trigStart");
        yield return new WaitForSeconds(.1f);
        okidacA.Play("trigStopanim");
        // The check runs after the 0.1 s trigger animation, so magacinBool is read as it is then,
        // not at the moment of the tap.
        if (!magacinBool)
        {
            

            if (_TheGame.autoB) {
                StartCoroutine("shootwait");
            }
            else
         if (brojMetaka > 0)
            {
                StartCoroutine("shootwait");

            }

        }


    }


    IEnumerator shootwait()
    {
        GameObject blow = GameObject.Find("blowPart");
        if (blow != null)
        {
            blow.GetComponent<ParticleSystem>().Emit(1);
        }

        if (_TheGame.autoB) {
            // Auto mode replays the Magacin cycle from here on each shot.
            StartCoroutine("Magacin");
        }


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
        if (_TheGame.flashB)
        {
            if(!Application.isEditor)
            using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {

                    obj_Activity.Call("Flash", new object[] { string.Empty });
                }
            }
        }

        // The count is set to zero rather than lowered, since it never goes above 1.
        brojMetaka = 0;
        Debug.Log("minus");
        gunA.Play("shake");
        shootA.Play("shoot");
        shoot.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
       
        shootA.Play("shootiddle");
        gunA.Play("shakeiddle");

    }
    IEnumerator Puni()
    {
        // brojMetaka < 1 keeps the count at most 1.
        if (brojMetaka < 1 && magacinBool)
        {
            brojMetaka = 1;
            metakA.Play("metakpuni");
            yield return new WaitForSeconds(0.5f);
           
            metak.GetComponent<AudioSource>().Play();

        }
    }


    void reklamaStart()
    {
        countreklama++;
        // Starting from 0, the seventh manual opening makes the Android call and resets the
        // counter.
        if (countreklama > 6)
        {
            Debug.Log("REKLAMA");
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
