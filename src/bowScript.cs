/*
 * Drives a bow on tap. A press on the repetir object or the arrow object loads the arrow by
 * playing its animation and sound, and releasing over repetir starts the shoot coroutine, which
 * fires a loaded arrow. The loaded flag is the state shared between Update and shoot: every
 * loading path sets it, and only shoot clears it. When _TheGame.autoB is set, loading also happens
 * on press, on release and after each shot, and the arrow is not reset with the "new" animation.
 * Outside the editor a shot can call Flash and Vibrate on the current Android activity, and in
 * manual mode every seventh shot calls reklama_Home_NoAdmob.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bowScript : MonoBehaviour
{
    /// <summary>
    /// True once the arrow has been drawn; it stops a second press on the arrow from replaying the
    /// load, and it tells shoot whether there is anything to fire.
    /// </summary>
    bool loaded;
	public GameObject repetir;
	public GameObject arrow;
	public GameObject bow;
	private Animator bowA;
	private Animator arrowA;
	private Animator repetirA;
    /// <summary>
    /// Counts manual shots for reklamaStart, which resets it once it passes 6.
    /// </summary>
    int countreklama;


    // Use this for initialization
    void Start()
    {

        // All three animators are cached once here, so repetir, arrow and bow must be assigned
        // before Start runs.
        arrowA = arrow.GetComponent<Animator>();
        repetirA = repetir.GetComponent<Animator>();
        bowA = bow.GetComponent<Animator>();

        _toyInst.BrMetaka = -5;
    }

    // Update is called once per frame
    void Update()
    {
        // Hits are matched by GameObject name, so any other object that shares the name of repetir
        // or arrow also takes these branches.
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            //ray shoots out from the camera, on the mousecklick pos

            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject.name == repetir.name)
                {
                    // loaded is not checked on this path, so in auto mode every press on repetir
                    // replays the load animation and sound.
                    if (_TheGame.autoB)
                    {
                        arrowA.Play("arow");
                        GetComponent<AudioSource>().Play();
                        loaded = true;
                    }
                    repetirA.Play("bow");
                    repetir.GetComponent<AudioSource>().Play();
                }

                // A manual load only works while nothing is loaded.
                if (hit.collider.gameObject.name == arrow.name && !loaded)
                {
                    arrowA.Play("arow");
                    GetComponent<AudioSource>().Play();
                    loaded = true;
                }

            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            //ray shoots out from the camera, on the mousecklick pos

            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject.name == repetir.name)
                {
                    // Started by name, the shot runs across frames; a second release before it
                    // ends starts another copy that shares the same loaded flag.
                    StartCoroutine("shoot");

                    if (_TheGame.autoB && !loaded)
                    {
                        arrowA.Play("arow");
                        GetComponent<AudioSource>().Play();
                        loaded = true;
                    }
                }

            }
        }
    }

    IEnumerator shoot()
    {

        // In auto mode an unloaded bow is loaded before the pause, so one release both loads and
        // fires.
        if (_TheGame.autoB && !loaded)
        {
            arrowA.Play("arow");
            GetComponent<AudioSource>().Play();
            loaded = true;
        }
        yield return new WaitForSeconds(0.02f);

        repetirA.Play("bowstop");

        // loaded is cleared at once, so a release made while this coroutine waits finds nothing
        // left to fire.
        if (loaded)
        {
            bowA.Play("telo");
            loaded = false;
            arrowA.Play("shoot");
            arrow.GetComponent<AudioSource>().Play();

            if (!_TheGame.autoB)
            {
                // Only manual shots count toward reklamaStart.
                reklamaStart();
            }

            // The Java calls are skipped in the editor because AndroidJavaClass only works in an
            // Android player.
            if(_TheGame.flashB && !Application.isEditor)
            {
                using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                    {

                        obj_Activity.Call("Flash", new object[] { string.Empty });
                    }
                }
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

            // After one second a manual bow puts a new arrow in place and resets the bow; auto
            // mode skips this and reloads below instead.
            yield return new WaitForSeconds(1f);

            if (!_TheGame.autoB)
            {
                arrowA.Play("new");
                bowA.Play("telostop");
            }

        }

        // In auto mode the bow reloads after the shot, so the next release fires at once.
        if (_TheGame.autoB && !loaded)
        {
            arrowA.Play("arow");
            GetComponent<AudioSource>().Play();
            loaded = true;
        }
    }

    void reklamaStart()
    {
        countreklama++;
        // Starting from 0, the seventh call passes this check, resets the counter and makes the
        // Android call.
        if (countreklama > 6)
        {
            countreklama = 0;
            Debug.Log("HOAME");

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
