using UnityEngine;

public class PausePanel : MonoBehaviour {
    public void Force_Start()
    {
		if (StaticSet.IS_LOG)
        	Debug.Log("PausePanel start");
		//Init Anchor of btns
		GameObject.Find ("BtnsManager").GetComponent<BtnsManager> ().InitPausePanelBtns (); 
    }
}
