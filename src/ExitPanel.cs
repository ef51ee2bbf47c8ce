/*
 * Quit confirmation: Yes quits the application without a click sound, while No plays the click
 * sound and swaps back to the loader panel.
 */
using UnityEngine;

public class ExitPanel : MonoBehaviour {
    public void Force_Start()
    {
        //nothing in here. 
    }

    void OnClickYes()
    {
		if( StaticSet.IS_LOG) 
        	Debug.Log("OnClickYes");
        Application.Quit();
    }

    void OnClickNo()
    {
		if( StaticSet.IS_LOG) 
        	Debug.Log("OnClickNo"); 
        Core.soundManager.PlayButtonClickSound();
        GameObject.Find("PanelManager").GetComponent<PanelManager>().LoadPanel(PanelManager.PANEL_TYPE.LOADER); 
    }
}
