using UnityEngine;

public class PanelManager : MonoBehaviour {
	public enum PANEL_TYPE{
		LOADER,
		IN_GAME,
		PAUSE,
		GAME_OVER,
		EXIT,
	}
	public PANEL_TYPE						currentPanelType;
	public LoaderPanel						loaderPanel;
	public InGamePanel						inGamePanel;
	public PausePanel						pausePanel;
	public GameOverPanel					gameOverPanel;
	public ExitPanel						exitPanel;
	public CoinPanel						coinPanel;
	public SoundPanel						soundPanel;

	public void							Force_Awake()
	{
		HidePanels();
		coinPanel.Force_Start();
		LoadPanel(PANEL_TYPE.LOADER);
	}

	/// <summary>
	/// Shows only the panel of that type, then calls its Force_Start, which finds the panel's buttons
	/// and so needs the panel shown.
	/// </summary>
	public void							LoadPanel(PANEL_TYPE type)
	{
		HidePanels();
		currentPanelType = type;
		switch (type)
		{
		case PANEL_TYPE.LOADER:
			loaderPanel.gameObject.SetActive(true);
			loaderPanel.Force_Start();
			break;
		case PANEL_TYPE.IN_GAME:
			inGamePanel.gameObject.SetActive(true);
			inGamePanel.Force_Start();
			break;
		case PANEL_TYPE.PAUSE:
			pausePanel.gameObject.SetActive(true);
			pausePanel.Force_Start();
			break;
		case PANEL_TYPE.GAME_OVER:
			gameOverPanel.gameObject.SetActive(true);
			gameOverPanel.Force_Start();
			break;
		case PANEL_TYPE.EXIT:
			exitPanel.gameObject.SetActive(true);
			exitPanel.Force_Start();
			break;
		}
	}

	private void						HidePanels()
	{
		loaderPanel.gameObject.SetActive(false);
		inGamePanel.gameObject.SetActive(false);
		pausePanel.gameObject.SetActive(false);
		gameOverPanel.gameObject.SetActive(false);
		exitPanel.gameObject.SetActive(false);
	}
}
