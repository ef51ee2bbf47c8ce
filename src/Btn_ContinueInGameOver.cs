/*
 * Plays the click sound, setting the time scale to 1 for just that call if the game is paused,
 * then requests the continue ad.
 */
using UnityEngine;

public class Btn_ContinueInGameOver : MonoBehaviour {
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
		Core.unityAdsManager.OnBtnUnityAds(); 
	}
}
