/*
 * Plays the click sound and opens a fixed community web page in the external browser.
 */
using UnityEngine;

public class Btn_Community : MonoBehaviour {

	void OnClick()
	{
		if(StaticSet.IS_LOG)
			Debug.Log ("Btn_Community / OnClick"); 
		Core.soundManager.PlayButtonClickSound();
        Application.OpenURL("http://game.nanoo.so/snakeclassic/"); 
	}
}
