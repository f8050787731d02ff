/*
 * Pages through the children of menuHolder, showing only the one at menuInterger, a 1-based
 * position in child order. Start sets the index to 1 and counts the children into menuTotal.
 * RightBut and leftButton step the index with wraparound and reapply visibility. OnEnable
 * reapplies it when the object is enabled again. The share, rate and more methods call same-named
 * methods on the current Android activity, and do nothing in the editor.
 */
using UnityEngine;

public class menuHolderS : MonoBehaviour {

	public int menuInterger;
	public int menuTotal;

	public GameObject menuHolder;

	void Start () {
		menuInterger = 1;
		menuTotal = 0;

		int i = 0;
		
		foreach (Transform child in menuHolder.transform) {
			
			menuTotal = menuTotal + 1;
			i = i+1;
			
			if(menuInterger == i){
				child.gameObject.SetActive(true);
			}
			else{
				child.gameObject.SetActive(false);
			}
			
		}

	}

	void OnEnable () {

		int i = 0;

		foreach (Transform child in menuHolder.transform) {

			i = i+1;

			if(menuInterger == i){
				child.gameObject.SetActive(true);
			}
			else{
				child.gameObject.SetActive(false);
			}

		}
	}

	public void RightBut () {

		// Wraps forward: with 3 children, index 3 goes back to 1.
		if(menuTotal == menuInterger) {
			menuInterger = 1;
		}
		else{
			menuInterger = menuInterger+1;
		}

		int i = 0;
		
		foreach (Transform child in menuHolder.transform) {

			i = i+1;
			
			if(menuInterger == i){
				child.gameObject.SetActive(true);
			}
			else{
				child.gameObject.SetActive(false);
			}

		}
	}

	public void leftButton () {
	
		// Wraps backward: with 3 children, index 1 becomes 3.
		if(menuInterger == 1) {
			menuInterger = menuTotal;
		}
		else {
			menuInterger = menuInterger-1;
		}

		int i = 0;
		
		foreach (Transform child in menuHolder.transform) {
			
			i = i+1;
			
			if(menuInterger == i){
				child.gameObject.SetActive(true);
			}
			else{
				child.gameObject.SetActive(false);
			}
			
		}
	}

	public void splashClose () {
		
	}

	public void share() {
		if(!Application.isEditor)
		{
			// Gets the running activity through UnityPlayer and calls its Share method with an
			// empty string argument.
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
					
				{jo.Call ("Share", string.Empty); }
			}
		}
	}
	
	public void rate() {

		if(!Application.isEditor)
		{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
					
				{jo.Call ("Rate", string.Empty); }
			}
		}
	}
	
	public void more() {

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
