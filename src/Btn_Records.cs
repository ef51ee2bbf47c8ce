/*
 * Plays the click sound, then calls the game service manager's AuthenticateAndReportPoint.
 */
using UnityEngine;

public class Btn_Records : MonoBehaviour {

	void OnClick()
	{
		if(StaticSet.IS_LOG)
        	Debug.Log("Btn_Records / OnClick");
        Core.soundManager.PlayButtonClickSound();
        
		Core.gameServiceManager.AuthenticateAndReportPoint(); 
	}
}
