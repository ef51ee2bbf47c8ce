/*
 * Plays the click sound, opens the pause panel, then stops game time by setting the time scale to
 * zero.
 */
using UnityEngine;

public class Btn_Pause : MonoBehaviour {


    void OnClick()
    {
		if(StaticSet.IS_LOG)
        	Debug.Log("Btn_Pause clicked");
        Core.soundManager.PlayButtonClickSound();
        GameObject.Find("PanelManager").GetComponent<PanelManager>().LoadPanel(PanelManager.PANEL_TYPE.PAUSE);
        Time.timeScale = 0f; 
    }
}
