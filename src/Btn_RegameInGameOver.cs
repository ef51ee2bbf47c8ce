/*
 * Plays the click sound, with time briefly unfrozen if paused, then ends the current game before
 * setting up a new one.
 */
using UnityEngine;

public class Btn_RegameInGameOver : MonoBehaviour {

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
		Core.gameFlowManager.EndGame();
        Core.gameFlowManager.SetGame();
    }
}
