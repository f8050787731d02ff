using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The toy screen: shows the toy numbered _TheGame.ToyInt and hides the others, and shows the ammo
/// count that each toy publishes in BrMetaka every frame.
/// </summary>
public class _toyInst : MonoBehaviour {

	public static int BrMetaka;

	public GameObject[] toys;
	public Text brojText;

	void OnEnable () {

		for (int i = 0; i < toys.Length; i++) {
			toys[i].SetActive(_TheGame.ToyInt == i);
		}
	}

	void Update () {
		brojText.text = BrMetaka.ToString();
	}
}
