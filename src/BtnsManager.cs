/*
 * Holds the UI button components for the loader, in-game, game-over and pause panels, each looked
 * up by GameObject name. Each Init method fills only its own panel's fields, so it must run while
 * that panel's buttons are active in the scene. GameObject.Find skips inactive objects and returns
 * null, so the chained GetComponent call would then throw. Fields that no Init method assigns stay
 * at whatever the Inspector gave them.
 */
using UnityEngine;

public class BtnsManager : MonoBehaviour {

	public Btn_Records						btnRecords;
	public Btn_Review						btn_Review;
	public Btn_Play							btn_Play;
	public Btn_Community					btn_Community;
	
	public Btn_Pause						btn_Pause;
	
	public Btn_HomeInGameOver				btn_HomeInGameOver;
	public Btn_RecordsInGameOver			btn_RecordsInGameOver;
	public Btn_ReviewInGameOver				btn_ReviewInGameOver;
	public Btn_RegameInGameOver				btn_RegameInGameOver;
	public Btn_ContinueInGameOver			btn_ContinueInGameOver;

	public Btn_HomeInPause					btn_HomeInPause;
	public Btn_RegameInPause				btn_RegameInPause;
	public Btn_ResumeInPause				btn_ResumeInPause;

	private void						Awake()
	{

	}
	/// <summary>
	/// Loader panel buttons; call only after the loader panel has been loaded.
	/// </summary>
	public void							InitLoderPanelBtns()
	{
		btnRecords = GameObject.Find("Btn_Records").GetComponent<Btn_Records>();
		btn_Review = GameObject.Find("Btn_Review").GetComponent<Btn_Review>();
		btn_Play = GameObject.Find("Btn_Play").GetComponent<Btn_Play>();
		btn_Community = GameObject.Find("Btn_Community").GetComponent<Btn_Community>();
	}
	public void							InitInGamePanelBtns()
	{
		btn_Pause = GameObject.Find("Btn_Pause").GetComponent<Btn_Pause>();
	}
	public void							InitGameOverPanelBtns()
	{
		btn_HomeInGameOver = GameObject.Find("Btn_HomeInGameOver").GetComponent<Btn_HomeInGameOver>();
		btn_RegameInGameOver = GameObject.Find("Btn_RegameInGameOver").GetComponent<Btn_RegameInGameOver>();
	}
	public void							InitPausePanelBtns()
	{
		btn_HomeInPause = GameObject.Find("Btn_HomeInPause").GetComponent<Btn_HomeInPause>();
		btn_RegameInPause = GameObject.Find("Btn_RegameInPause").GetComponent<Btn_RegameInPause>();
		btn_ResumeInPause = GameObject.Find("Btn_ResumeInPause").GetComponent<Btn_ResumeInPause>();
	}
}
