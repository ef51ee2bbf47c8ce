/*
 * Plays the click sound and has the game flow manager set up a game.
 */
using UnityEngine;

public class Btn_Play : MonoBehaviour {
   
    void OnClick()
    {
		if(StaticSet.IS_LOG)
        	Debug.Log("Btn_Play / OnClick");
        Core.soundManager.PlayButtonClickSound();
		Core.gameFlowManager.SetGame();
    }
    
}
