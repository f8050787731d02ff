/*
 * Opens URLstring through Application.OpenURL when _openUrl is called.
 */
using UnityEngine;

public class openurl : MonoBehaviour {

	public string URLstring;

	public void _openUrl () {
		Application.OpenURL(URLstring);
	}

}
