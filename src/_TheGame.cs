using UnityEngine;

/// <summary>
/// Shared state that the scripts read and write: the settings, the toy picked and the menu wanted.
/// When changeMenu is raised it shows menu MenuInt (1 the toy menu, 2 the toy screen) and hides the
/// other.
/// </summary>
public class _TheGame : MonoBehaviour {

	public static bool autoB;
	public static bool flashB;
	public static bool vibrateB;
	public static int ToyInt;
	public static int MenuInt;
	public static bool changeMenu;

	public GameObject[] menus;

	void Update () {

		if (changeMenu) {
			changeMenu = false;

			for (int i = 0; i < menus.Length; i++) {
				menus[i].SetActive(MenuInt == i + 1);
			}
		}
	}

	// The toy screen's three settings buttons.
	public void autoButton () {
		autoB = !autoB;
	}

	public void flashButton () {
		flashB = !flashB;
	}

	public void vibrateButton () {
		vibrateB = !vibrateB;
	}
}
