/*
 * Scene entry point. Awake initializes the panel, sound and coin managers through Core, then Start
 * begins the demo game behind the loader. Update maps the Escape key to panel changes: loader and
 * exit toggle, in-game and pause toggle while stopping or resuming time, and game over returns to
 * the loader.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour {

	private void						Awake()
	{
		Core.panelManager.Force_Awake();
		Core.soundManager.Force_Awake();
		Core.coinManager.Force_Awake();
	}
	private void						Start()
	{
		Core.gameFlowManager.SetDemoGame();
	}
	private void						Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (Core.panelManager.currentPanelType == PanelManager.PANEL_TYPE.LOADER)
			{
				Core.soundManager.PlayButtonClickSound();
				// Looks the PanelManager up by name each time, although Core.panelManager refers
				// to the same scene object.
				GameObject.Find("PanelManager").GetComponent<PanelManager>().LoadPanel(PanelManager.PANEL_TYPE.EXIT);
			}
			else if (Core.panelManager.currentPanelType == PanelManager.PANEL_TYPE.EXIT)
			{
				Core.soundManager.PlayButtonClickSound();
				GameObject.Find("PanelManager").GetComponent<PanelManager>().LoadPanel(PanelManager.PANEL_TYPE.LOADER);
			}
			else if (Core.panelManager.currentPanelType == PanelManager.PANEL_TYPE.IN_GAME)
			{
				Core.soundManager.PlayButtonClickSound();
				GameObject.Find("PanelManager").GetComponent<PanelManager>().LoadPanel(PanelManager.PANEL_TYPE.PAUSE);
				// Time stops only after the pause panel is requested; the PAUSE branch restores
				// it.
				Time.timeScale = 0;
			}
			else if (Core.panelManager.currentPanelType == PanelManager.PANEL_TYPE.PAUSE)
			{
				Time.timeScale = 1;
				Core.soundManager.PlayButtonClickSound();
				GameObject.Find("PanelManager").GetComponent<PanelManager>().LoadPanel(PanelManager.PANEL_TYPE.IN_GAME);
			}
			else if (Core.panelManager.currentPanelType == PanelManager.PANEL_TYPE.GAME_OVER)
			{
				// Time is restarted before EndGame, since the game-over coroutine leaves timeScale
				// at 0.
				Time.timeScale = 1;
				Core.soundManager.PlayButtonClickSound();
				Core.gameFlowManager.EndGame();
			}
		}
	}
}
