/*
 * Opens the same store pages as the review button, except the click sound plays with the time
 * scale at 1 while paused, after which the scale goes back to zero so the game stays frozen.
 */
using UnityEngine;

public class Btn_ReviewInGameOver : MonoBehaviour {

	void OnClick()
	{
		if (Time.timeScale == 0)
		{
			float t_TimeScale = Time.timeScale;
			Time.timeScale = 1f; 
			Core.soundManager.PlayButtonClickSound();
			Time.timeScale = t_TimeScale;  
		}
		else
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
