/*
 * Shows the speed, score and a timed event message during play; Force_Start fills the texts, and
 * Update clears the event text once it has been shown longer than textShowingTime.
 */
using UnityEngine;

public class InGamePanel : MonoBehaviour {

    public tk2dTextMesh speedData_Text;
    public tk2dTextMesh scoreData_Text;
    public tk2dTextMesh event_Text;
    public void Force_Start()
    {
		if (StaticSet.IS_LOG)
        	Debug.Log("InGamePanel start");
		//Init Anchor of btns
		GameObject.Find ("BtnsManager").GetComponent<BtnsManager> ().InitInGamePanelBtns (); 

        // Speed is truncated to a whole number, so 7.9 shows as 7.
        speedData_Text.text = ((int)GamePlayDatas.snakeSpeed).ToString();
        scoreData_Text.text = GamePlayDatas.score.ToString();
        event_Text.text = string.Empty; 
	}

	void Update()
	{
		if (Core.gameFlowManager.currentGameState == GameFlowManager.GAME_STATE.PLAY) 
		{
			if (GamePlayDatas.isTextShowingTimeCounting == true)
			{
				if (GamePlayDatas.textShowingTimeCount > GameplayDefines.textShowingTime)
				{
					event_Text.text = string.Empty; 
					GamePlayDatas.isTextShowingTimeCounting = false; 
				}
				else
				{
					GamePlayDatas.textShowingTimeCount += Time.deltaTime; 
				}
			}
		}
	}
}
