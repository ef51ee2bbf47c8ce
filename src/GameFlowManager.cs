/*
 * Runs the round lifecycle: a demo game behind the loader, a played game, game over with a
 * screenshot, continue, and the return to the loader. Starting a demo or a game rebuilds the map
 * and snake and increments coroutineIndex, so FoodSetter's earlier spawn loops end; the demo
 * clears food without starting new loops. Game over stores the best score, writes a screen capture
 * to a PNG in persistentDataPath and shows the game-over panel. After 2.5 seconds it loads that
 * PNG back as a cropped sprite and pauses time. currentGameState and the static GamePlayDatas
 * values are the state shared with other scripts.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class GameFlowManager : MonoBehaviour {
	public enum GAME_STATE{
		PLAY,
		DEMO,
		STOP,
	}
	public GAME_STATE						currentGameState = GAME_STATE.STOP;
	/// <summary>
	/// Generation number for FoodSetter's spawn loops; each increment ends the loops started under
	/// the previous value.
	/// </summary>
	public int								coroutineIndex;
	public GameObject						screenShot;
	private Sprite							screenShotSprite;

	public void							SetDemoGame()
	{	
		if (StaticSet.IS_LOG) UnityEngine.Debug.Log("SetDemoGame");
		currentGameState = GAME_STATE.DEMO;
		Core.mapSetter.SetMap();
		Core.snakeSetter.SetSnake();
		
		
		// Incremented before clearing, so a running spawn loop stops instead of refilling the demo
		// board.
		Core.gameFlowManager.coroutineIndex ++;
		Core.foodSetter.DespawnFoods();
		Core.foodSetter.DespawnSpeedDownFoods();
		Core.foodSetter.DespawnHeavyFoods();
		Core.foodSetter.DespawnCoinFoods();
		
		GamePlayDatas.snakeSpeed = GameplayDefines.startSnakeSpeed;
		GamePlayDatas.maxSnakeSpeed = GameplayDefines.startMaxSnakeSpeed;
		Core.snakeController.SetSnakeMoveInCaseOfDemoPlay();
		// Restores time, which may still be 0 after a game over or a pause.
		Time.timeScale = 1;
	}

	public void							SetGame()
	{
		// Each new game resets the continue count.
		GamePlayDatas.adsCount = 0;
		currentGameState = GAME_STATE.PLAY;
		Core.soundManager.PlayStartSound();
		Core.mapSetter.SetMap();
		Core.snakeSetter.SetSnake();
		
		Core.gameFlowManager.coroutineIndex ++;
		// The index must already be incremented here, because SetFoodMaking tags its new loops
		// with the current value.
		Core.foodSetter.SetFoodMaking();
		SetGamePlayData();
		Time.timeScale = 1;
		
		Core.panelManager.LoadPanel(PanelManager.PANEL_TYPE.IN_GAME);
	}
	
	public void							SetGamePlayData()
	{
		GamePlayDatas.snakeSpeed = GameplayDefines.startSnakeSpeed;
		GamePlayDatas.maxSnakeSpeed = GameplayDefines.startMaxSnakeSpeed;
		GamePlayDatas.foodDespawnTime = GameplayDefines.startFoodDespawnTime;
		GamePlayDatas.foodRespawnTime = GameplayDefines.startFoodRespawnTime;
		GamePlayDatas.score = 6;
		GamePlayDatas.eatenFoodCount = 0;
		GamePlayDatas.textShowingTimeCount = 0;
		GamePlayDatas.isTextShowingTimeCounting = false;
	}
	public void							EndGameTemporarily()
	{
		StartCoroutine(EndGameTemporarily_Coroutine());
	}
	private IEnumerator					EndGameTemporarily_Coroutine()
	{
		// Set first, so other scripts see the game as stopped while the rest of this coroutine
		// waits.
		Core.gameFlowManager.currentGameState = GAME_STATE.STOP;
		if (StaticSet.IS_LOG) Debug.Log("EndGameTemporarily");
		// The best score only rises; e.g. a stored 40 with a score of 35 keeps 40, while a score
		// of 52 stores 52.
		int									bestScore = PlayerPrefs.GetInt("_best_score", 0);
		if (bestScore < GamePlayDatas.score)
			bestScore = GamePlayDatas.score;
		PlayerPrefs.SetInt("_best_score", bestScore);
		GamePlayDatas.tempTailCount = GamePlayDatas.snakeTailList.Count;
		
		Core.soundManager.PlayDieSound();
		// The capture finishes before the game-over panel loads, so the image shows the board as
		// it was at death.
		yield return StartCoroutine(Capture_Coroutine());
		Core.panelManager.LoadPanel(PanelManager.PANEL_TYPE.GAME_OVER);
		// This wait uses scaled time, so it relies on timeScale still being nonzero; time is set
		// to 0 only at the end.
		yield return new WaitForSeconds(2.5f);
		yield return StartCoroutine(LoadScreenShot_Coroutine());
		Core.gameServiceManager.ReportPointOnly();
        // Pauses play; ContinueGame, SetDemoGame and the Escape handler on game over set timeScale
        // back to 1.
        Time.timeScale = 0f;
	}
	
	private IEnumerator					LoadScreenShot_Coroutine()
	{
		// Reads the file that Capture_Coroutine has just written; if the file is missing, the
		// panel's buttons and screenshot stay unchanged.
		string 								filePath = Path.Combine(Application.persistentDataPath, "SPScreenshot.png");
		if (StaticSet.IS_LOG) UnityEngine.Debug.Log("Force_Start / filePath // " + filePath);
		if (File.Exists(filePath))
		{
			byte[] 								bytes = System.IO.File.ReadAllBytes(filePath);
			// LoadImage replaces the 200x200 placeholder size with the image's own dimensions.
			Texture2D 							tex = new Texture2D (200, 200);
			tex.LoadImage(bytes);

			if (StaticSet.IS_LOG) UnityEngine.Debug.Log("Force_Start / tex.name // " + tex.name);
			
			// The crop is a square of 80% of the width, starting 10% from the left and 25% from
			// the bottom, scaled so its width maps to 300. E.g. a 1080-wide capture gives a width
			// of 864, a ratio of about 0.347 and a scale of about 10.4.
			float								width = tex.width * 0.8f;
			float								ratio = 300 / width;
			Sprite 								_sprite = Sprite.Create(tex, new Rect(tex.width * 0.1f, tex.height * 0.25f, width, width), new Vector2(0.5f, 0.5f));
			// The continue buttons show only while continues are left (Force_Start's price table).
			Core.panelManager.gameOverPanel.btn_useCoin.SetActive(GamePlayDatas.adsCount <= GameplayDefines.maxAdsCount);
			
			// With adsCount starting at 0 and counting up on each continue, continues are offered
			// maxAdsCount plus 1 times per game.
			Core.panelManager.gameOverPanel.btn_ContinueInGameOver.SetActive(GamePlayDatas.adsCount <= GameplayDefines.maxAdsCount);
			Core.panelManager.gameOverPanel.btn_home.SetActive(true);
			Core.panelManager.gameOverPanel.btn_regame.SetActive(true);
			Core.panelManager.gameOverPanel.btn_share.SetActive(true);
			Core.panelManager.gameOverPanel.screenShot.transform.parent.gameObject.SetActive(true);
			// The previous game over's sprite and texture are freed before the new ones are shown.
			if (screenShotSprite != null)
			{
				Destroy(screenShotSprite.texture);
				Destroy(screenShotSprite);
			}
			screenShotSprite = _sprite;
			screenShot.GetComponent<SpriteRenderer>().sprite = _sprite;
			screenShot.transform.localScale = new Vector3(30.0f * ratio, 30.0f * ratio, 1.0f);
		}
		else
		{
			yield return null;
		}
	}
	
	private IEnumerator					Capture_Coroutine()
	{
		// ReadPixels needs the frame fully rendered, hence the wait for the end of the frame.
		yield return new WaitForEndOfFrame();
		Texture2D							screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
		screenTexture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0, true);
		screenTexture.Apply();
		
		byte[]								byteArray = screenTexture.EncodeToPNG();
		
		string								filePath = Path.Combine(Application.persistentDataPath, "SPScreenshot.png");
		// Overwrites the previous game over's file at the same path.
		File.WriteAllBytes(filePath, byteArray);
		Destroy(screenTexture);
	}
	public void							ContinueGame()
	{
		// Each continue counts toward the limit checked on the game-over panel.
		GamePlayDatas.adsCount++;
		currentGameState = GAME_STATE.PLAY;
		// coroutineIndex is unchanged, so the round's food loops carry on once time runs again.
		Core.snakeSetter.SetSnakeInCaseOfContinue();
		Core.panelManager.LoadPanel(PanelManager.PANEL_TYPE.IN_GAME);
		Time.timeScale = 1;
	}
	public void							EndGame()
	{
		// Going home reuses the demo setup, which also ends the food loops by incrementing
		// coroutineIndex.
		SetDemoGame();
		Core.panelManager.LoadPanel(PanelManager.PANEL_TYPE.LOADER);
	}
}
