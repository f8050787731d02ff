/*
 * Toggles a lamp and a laser when they are clicked. A left-button press casts a ray from the main
 * camera, and a hit whose object name matches lamp or laser flips that item's flag. Each toggle
 * plays the click sound. The lamp also fades the "spot" sprite's alpha up or down in a coroutine,
 * while the laser shows or hides its two sprites at once.
 */
using UnityEngine;
using System.Collections;

public class lampa : MonoBehaviour {

	public GameObject lamp;
	public GameObject laser;
	public GameObject lampButton;
	public GameObject laserButton;
	GameObject snd;

	bool lightOn;
	float alpha;
	GameObject spot; 


	bool laserOn;
	GameObject laserSp;

	void Start () {
	
		snd = GameObject.Find ("clickSnd"); 
		// The laser sprite starts hidden to match laserOn being false, so the first click shows
		// it.
		laser.GetComponent<SpriteRenderer>().enabled = false;

	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0)) {
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast (ray, out hit)) {
				
				// Matching is by name, so any hit object with the lamp's name also toggles it.
				if(hit.collider.gameObject.name == lamp.name) {
					lightFunction();
				}
				if(hit.collider.gameObject.name == laser.name) {
					laserFunction();
				}

			}

		}
	
	}

	void lightFunction () {
		snd.GetComponent<AudioSource>().Play (); 
		lightOn = !lightOn;

		if(lightOn) {
			lamp.GetComponent<SpriteRenderer>().enabled = true;
			StopCoroutine("FlashS");
			StartCoroutine("Flash");

		}
		else{
			lamp.GetComponent<SpriteRenderer>().enabled = false;
			StopCoroutine("Flash");
			StartCoroutine("FlashS");
		}
	}

	IEnumerator FlashS () {

		spot = GameObject.Find ("spot");
		alpha = spot.GetComponent<SpriteRenderer>().color.a;
		
		while(alpha > 0) {
			alpha -= 0.05f;
			
			spot.GetComponent<SpriteRenderer>().color = new Color(100f, 100f, 100f, alpha);
			yield return new WaitForSeconds (0.01f);
		}

	}
	IEnumerator Flash () {
		
		spot = GameObject.Find ("spot");
		alpha = spot.GetComponent<SpriteRenderer>().color.a;

		while(alpha < 0.9f) {
			alpha += 0.05f;

			spot.GetComponent<SpriteRenderer>().color = new Color(100f, 100f, 100f, alpha);
			yield return new WaitForSeconds (0.01f);
		}
		
	}

	void laserFunction () {
	
		snd.GetComponent<AudioSource>().Play (); 
		laserOn = !laserOn;

		laserSp = GameObject.Find ("laserSp");

		if(laserOn) {
			laser.GetComponent<SpriteRenderer>().enabled = true;
			laserSp.GetComponent<SpriteRenderer>().enabled = true;
	
		}
		else{
			laser.GetComponent<SpriteRenderer>().enabled = false;
			laserSp.GetComponent<SpriteRenderer>().enabled = false;
		}

	}

}
