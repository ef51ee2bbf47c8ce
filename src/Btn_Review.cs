/*
 * Plays the click sound and opens the app's store page: the iOS store on iPhone, the Android store
 * link on every other platform, including the editor.
 */
using UnityEngine;

public class Btn_Review : MonoBehaviour {

	void OnClick()
    {
		if(StaticSet.IS_LOG)
        	Debug.Log("Btn_Review / OnClick");
        Core.soundManager.PlayButtonClickSound();
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("http://itunes.apple.com/app/snake-classic/id1050488488?mt=8");
        }
        else
        {
            Application.OpenURL("http://play.google.com/store/apps/details?id=com.fire.snake");
        }
	}
}
