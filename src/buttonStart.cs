/*
 * Records this button's toy number in _TheGame and requests a switch to menu 2.
 */
using UnityEngine;

public class buttonStart : MonoBehaviour {

    public int thisToyInt;

    public void selectButton() {
        _TheGame.ToyInt = thisToyInt;
        Debug.Log("this" + thisToyInt);
        _TheGame.MenuInt=2;
        _TheGame.changeMenu = true;
    }
}
