/*
 * Same as the records button, but the time scale is set to 1 around the click sound while the game
 * is paused.
 */
using UnityEngine;

public class Btn_RecordsInGameOver : MonoBehaviour {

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
		Core.gameServiceManager.AuthenticateAndReportPoint(); 
	}
}
