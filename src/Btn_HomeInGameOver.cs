/*
 * Unpauses time, plays the click sound and ends the current game.
 */
using UnityEngine;

public class Btn_HomeInGameOver : MonoBehaviour {

    void OnClick()
    {
        Time.timeScale = 1f;
        Core.soundManager.PlayButtonClickSound();
        Core.gameFlowManager.EndGame();
    }
}
