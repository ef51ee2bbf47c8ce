using UnityEngine;

public class Btn_ResumeInPause : MonoBehaviour {

    /// <summary>
    /// Sets time back to 1, plays the click sound and goes back to the game.
    /// </summary>
    void OnClick()
    {
		if(StaticSet.IS_LOG)
        	Debug.Log("Btn_ResumeInPause / OnClick");
        Time.timeScale = 1f;
        Core.soundManager.PlayButtonClickSound();
        Core.panelManager.LoadPanel(PanelManager.PANEL_TYPE.IN_GAME);
    }
}
