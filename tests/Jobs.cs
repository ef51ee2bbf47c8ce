/*
 * Drives the shared scene through whole player journeys and checks what each one leaves behind:
 * the panel shown, the flow state, the time scale, the saved coins and best score, and the lines
 * the game prints. Most tests first reset the scene with Home or Play, since the scene and the
 * game's static data carry over from test to test. Input arrives through the start's text
 * commands, such as click, drag, wait, key and ad, sent by Run. RunProgram instead starts the
 * program as a separate process, so saved data can be checked across two real starts.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>One test a job of shared/JOBS.md, in its order.</summary>
public class Jobs : GameTest
{
	[Fact]
	public void Start_ShowsTheMenuWithCoinsAndADemoSnakeThatTurnsByItself()
	{
		// firstShow is printed once by the GameTest constructor right after Program.Start, so
		// these checks see the very first screen and not whatever earlier tests left behind.
		Assert.Contains("panel: LOADER", firstShow);
		Assert.Contains("Coins: 20", firstShow);
		Home();
		// The two booleans differ only when exactly one of the two reward buttons is on the menu.
		Assert.True(Shown("WatchAds") != Shown("ReviewForReward"));
		HashSet<Snake.Direction> directions = new HashSet<Snake.Direction>();
		// Nine samples half a second apart give 4.5 seconds of demo; more than one distinct
		// movedDirection shows the snake turned with no input.
		for (int k = 0; k < 9; k++)
		{
			Run("wait 0.5");
			directions.Add(GamePlayDatas.snake.movedDirection);
		}
		Assert.Equal(GameFlowManager.GAME_STATE.DEMO, State());
		Assert.True(directions.Count > 1);
	}

	[Fact]
	public void Play_StartsASnakeOfLength6AtItsCellAndTheFoodSpawners()
	{
		Home();
		Assert.Contains("sound: startSound", Run("click Btn_Play"));
		// The head starts at (15,10), and five tail pieces plus the head make the length 6 that
		// the score then shows.
		Assert.Equal((15, 10), (GamePlayDatas.snake.index_i, GamePlayDatas.snake.index_j));
		Assert.Equal(5, GamePlayDatas.snakeTailList.Count);
		Assert.Equal(PanelManager.PANEL_TYPE.IN_GAME, Panel());
		string shown = Run("show");
		Assert.Contains("Score: 6", shown);
		Assert.Contains("Speed: 5", shown);
		Run("wait 4.1");
		// Food the snake has already eaten is counted too, so a spawned food still counts here
		// even if the demo path ate it.
		Assert.True(GamePlayDatas.foodList.Count + GamePlayDatas.eatenFoodCount > 0);
	}

	[Fact]
	public void Steer_ADragTurnsTheSnakeOnlyWhilePlaying()
	{
		Play();
		// The first Step moves the snake up from (15,10) to (16,10), so up raises i; turning right
		// then lowers nothing and raises j, reaching (16,11).
		Step();
		Run("drag right");
		Step();
		Assert.Equal(Snake.Direction.Right, GamePlayDatas.snake.movedDirection);
		Assert.Equal((16, 11), (GamePlayDatas.snake.index_i, GamePlayDatas.snake.index_j));
		// At 120 frames a second a drag of 50 units a frame is as fast as 100 at 60.
		Input.mousePosition = new Vector3(320f, 480f, 0f);
		Input.touching = true;
		EngineLoop.Frame(1f / 120f);
		Input.mousePosition += new Vector3(0f, 50f, 0f);
		EngineLoop.Frame(1f / 120f);
		Input.touching = false;
		// Only the pending direction is checked, because two frames of 1/120 s are too short for
		// the snake to take a step.
		Assert.Equal(Snake.Direction.Up, GamePlayDatas.snake.direction);
		Play();
		Die();
		Run("drag up");
		// Die ends on a left turn, so a drag after death leaves the direction at Left.
		Assert.Equal(Snake.Direction.Left, GamePlayDatas.snake.direction);
		// Gives the game-over sequence the same time that GameOver allows, so the next test starts
		// from a settled panel.
		Run("wait 3");
	}

	[Fact]
	public void Eat_EachFoodKindGrowsSlowsOrPaysWithItsSound()
	{
		Play();
		int coins = Core.coinManager.LoadCoin();
		// The four foods lie on the next four cells straight ahead, since up raises i.
		Put(16, 10, GamePlayDatas.foodList);
		Put(17, 10, GamePlayDatas.speedDownFoodList);
		Put(18, 10, GamePlayDatas.heavyFoodList);
		Put(19, 10, GamePlayDatas.coinFoodList);
		string output = Run("wait 0.85");
		foreach (string sound in new[] { "foodEatSound", "speedDownFoodEatSound", "heavyFoodEatSound", "coinEatSound" })
			Assert.Contains("sound: " + sound, output);
		// Plain food adds one piece and heavy food three, while speed-down and coin food add none:
		// 5 + 1 + 3 = 9.
		Assert.Equal(5 + 1 + 3, GamePlayDatas.snakeTailList.Count);
		Assert.Equal(coins + 1, Core.coinManager.LoadCoin());
		string shown = Run("show");
		// The score equals the length: nine tail pieces plus the head give 10.
		Assert.Contains("Score: 10", shown);
		Assert.Contains("Speed: 5", shown);
		Assert.Contains("Event: SPEED DOWN", shown);
		Run("wait 1.6");
		// The event text is cleared again within 1.6 seconds.
		Assert.Equal(string.Empty, Core.panelManager.inGamePanel.event_Text.text);
	}

	[Fact]
	public void Die_SavesTheBestScoreAndShowsTheGameOverPanelThenStopsTime()
	{
		Home();
		// This signs in first, as the Records test shows, so the death's report to the leaderboard
		// can be checked below.
		Run("click Btn_Records");
		Play();
		Assert.Contains("sound: dieSound", Die());
		Assert.Equal(GameFlowManager.GAME_STATE.STOP, State());
		// At least 6, not exactly 6, because an earlier test in the same process may have saved a
		// higher best score.
		Assert.True(PlayerPrefs.GetInt("_best_score", 0) >= 6);
		Assert.True(File.Exists(Path.Combine(dataPath, "SPScreenshot.png")));
		// The game-over panel only appears after a short delay following death.
		Run("wait 0.1");
		Assert.Equal(PanelManager.PANEL_TYPE.GAME_OVER, Panel());
		Assert.Equal("6", Core.panelManager.gameOverPanel.scoreData_Text.text);
		Assert.Equal(PlayerPrefs.GetInt("_best_score", 0).ToString(), Core.panelManager.gameOverPanel.bestScoreData_Text.text);
		// The first continue of a game costs 10 coins.
		Assert.Equal("10", Core.panelManager.gameOverPanel.text_useCoin.text);
		Assert.False(Shown("Btn_HomeInGameOver"));
		// The home button and the screenshot appear only 2.5 seconds later, and time has stopped
		// by then.
		string output = Run("wait 2.5");
		Assert.True(Shown("Btn_HomeInGameOver"));
		Assert.True(Shown("ScreenShot"));
		Assert.Contains("reported to best_score", output);
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("leaderboard best_score", Run("click Btn_RecordsInGameOver"));
	}

	[Fact]
	public void ContinueWithCoins_PaysAndRestoresTheSnakesLengthAndScore()
	{
		Play();
		Put(16, 10, GamePlayDatas.foodList);
		Step();
		GameOver();
		// Sets the coins directly so the 10-coin price is affordable: 100 − 10 = 90.
		Core.coinManager.SaveCoin(100);
		Run("click Btn_UseCoin OnClickUseCoin");
		Assert.Equal(90, Core.coinManager.LoadCoin());
		Assert.Equal(PanelManager.PANEL_TYPE.IN_GAME, Panel());
		Assert.Equal(GameFlowManager.GAME_STATE.PLAY, State());
		// One food eaten before death gave six tail pieces and a score of 7, and the paid continue
		// keeps both.
		Assert.Equal(6, GamePlayDatas.snakeTailList.Count);
		Assert.Equal(7, GamePlayDatas.score);
	}

	[Fact]
	public void ContinueWithAnAd_AFinishedAdContinues()
	{
		Play();
		GameOver();
		// The ad command sets the outcome of the next ad before the continue button plays it.
		Assert.Contains("ad: rewardedVideoZone Finished", Run("ad finished", "click Btn_ContinueInGameOver"));
		Assert.Equal(1, GamePlayDatas.adsCount);
		Assert.Equal(PanelManager.PANEL_TYPE.IN_GAME, Panel());
		Assert.Equal(GameFlowManager.GAME_STATE.PLAY, State());
	}

	[Fact]
	public void GameOver_NewGameByEitherHandlerOrHomeToTheDemoWithoutFood()
	{
		Play();
		// The button is clicked once with its handler named and once without, and either way a new
		// game starts with time running.
		foreach (string click in new[] { "click Btn_RegameInGameOver", "click Btn_RegameInGameOver OnClickRegameInGameOver" })
		{
			GameOver();
			Run(click);
			Assert.Equal(GameFlowManager.GAME_STATE.PLAY, State());
			Assert.Equal(PanelManager.PANEL_TYPE.IN_GAME, Panel());
			Assert.Equal(1f, Time.timeScale);
		}
		// A coin placed before death must be gone once Home leads back to the demo.
		Put(0, 0, GamePlayDatas.coinFoodList);
		GameOver();
		Run("click Btn_HomeInGameOver");
		Assert.Equal(PanelManager.PANEL_TYPE.LOADER, Panel());
		Assert.Equal(GameFlowManager.GAME_STATE.DEMO, State());
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(GamePlayDatas.coinFoodList);
	}

	[Fact]
	public void Pause_StopsTimeAndItsButtonsResumeRegameOrGoHome()
	{
		Play();
		Run("click Btn_Pause");
		Assert.Equal(PanelManager.PANEL_TYPE.PAUSE, Panel());
		int i = GamePlayDatas.snake.index_i;
		Run("wait 1");
		// With time stopped by the pause, the snake stays on its row through a whole second of
		// frames.
		Assert.Equal(i, GamePlayDatas.snake.index_i);
		Run("click Btn_ResumeInPause", "wait 1");
		Assert.Equal(PanelManager.PANEL_TYPE.IN_GAME, Panel());
		Assert.NotEqual(i, GamePlayDatas.snake.index_i);
		Run("click Btn_Pause", "click Btn_RegameInPause");
		Assert.Equal(PanelManager.PANEL_TYPE.IN_GAME, Panel());
		// Starting over puts the head back on its starting row 15 and restores the time scale.
		Assert.Equal((15, 1f), (GamePlayDatas.snake.index_i, Time.timeScale));
		Run("click Btn_Pause", "click Btn_HomeInPause");
		Assert.Equal(PanelManager.PANEL_TYPE.LOADER, Panel());
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void BackKey_MovesBetweenThePanelsOfEachState()
	{
		Home();
		// On the menu the back key opens the exit panel and closes it again.
		Run("key escape");
		Assert.Equal(PanelManager.PANEL_TYPE.EXIT, Panel());
		Run("key escape");
		Assert.Equal(PanelManager.PANEL_TYPE.LOADER, Panel());
		Play();
		Run("key escape");
		// While playing, the back key pauses and stops time, and a second press resumes.
		Assert.Equal((PanelManager.PANEL_TYPE.PAUSE, 0f), (Panel(), Time.timeScale));
		Run("key escape");
		Assert.Equal((PanelManager.PANEL_TYPE.IN_GAME, 1f), (Panel(), Time.timeScale));
		GameOver();
		Run("key escape");
		// On game over the back key goes home to the demo with time running.
		Assert.Equal((PanelManager.PANEL_TYPE.LOADER, 1f), (Panel(), Time.timeScale));
		Assert.Equal(GameFlowManager.GAME_STATE.DEMO, State());
	}

	[Fact]
	public void ExitPanel_NoGoesBackToTheMenuAndYesQuits()
	{
		Home();
		Run("click Btn_Exit OnClickExit");
		Assert.Equal(PanelManager.PANEL_TYPE.EXIT, Panel());
		Run("click Btn_No OnClickNo");
		Assert.Equal(PanelManager.PANEL_TYPE.LOADER, Panel());
		Run("click Btn_Exit OnClickExit");
		Assert.Contains("quit", Run("click Btn_Yes OnClickYes"));
	}

	[Theory]
	[InlineData("finished", 20)]
	[InlineData("skipped", 20)]
	[InlineData("failed", 0)]
	public void WatchAnAd_Gives20CoinsUnlessItFailsAndHidesTheButton(string outcome, int reward)
	{
		ShowOnMenu("WatchAds");
		int coins = Core.coinManager.LoadCoin();
		Run("ad " + outcome, "click WatchAds OnClickWatchAds");
		// A finished or a skipped ad pays 20 coins, a failed one pays nothing, and the button
		// hides in every case.
		Assert.Equal(coins + reward, Core.coinManager.LoadCoin());
		Assert.False(Shown("WatchAds"));
	}

	[Fact]
	public void ReviewForReward_Gives50CoinsOnceAndOpensTheStore()
	{
		ShowOnMenu("ReviewForReward");
		int coins = Core.coinManager.LoadCoin();
		// The review reward pays 50 coins and opens the store page.
		Assert.Contains("open: http://play.google.com/store/", Run("click ReviewForReward OnClickReviewForReward"));
		Assert.Equal(coins + 50, Core.coinManager.LoadCoin());
		// Even after up to 100 menu reloads the review button never returns, while the ad button
		// shows.
		ShowOnMenu("ReviewForReward");
		Assert.False(Shown("ReviewForReward"));
		Assert.True(Shown("WatchAds"));
	}

	[Fact]
	public void Records_SignsInReportsTheBestScoreAndShowsTheLeaderboard()
	{
		Home();
		string output = Run("click Btn_Records");
		Assert.Contains("signed in", output);
		// The reported score is the saved best score, read back from PlayerPrefs.
		Assert.Contains("score " + PlayerPrefs.GetInt("_best_score", 0) + " reported to best_score", output);
		Assert.Contains("leaderboard best_score: ", output);
	}

	[Fact]
	public void ReviewAndCommunity_OpenTheStoreOfThePlatformOrTheCommunityPage()
	{
		Home();
		Assert.Contains("open: http://play.google.com/store/", Run("click Btn_Review"));
		Application.platform = RuntimePlatform.IPhonePlayer;
		try
		{
			Assert.Contains("open: http://itunes.apple.com/", Run("click Btn_Review"));
		}
		finally
		{
			// Application.platform is shared static state, so LinuxPlayer is restored even when an
			// assertion fails.
			Application.platform = RuntimePlatform.LinuxPlayer;
		}
		string community = Run("click Btn_Community");
		Assert.Contains("open: http://", community);
		// The community page opens a web link that is not a store page.
		Assert.DoesNotContain("store", community);
	}

	[Fact]
	public void Share_FromGameOverOnAndroidAndIPhoneWithScoreAndScreenshot()
	{
		Play();
		GameOver();
		string screenshot = Path.Combine(dataPath, "SPScreenshot.png");
		try
		{
			Application.platform = RuntimePlatform.Android;
			string android = Run("click Btn_Share OnClickShare");
			Assert.Contains("share (SPAndroidShare)", android);
			// The share text holds the score 6 between spaces and ends with the path of the saved
			// screenshot.
			Assert.Contains(" 6 ", android);
			Assert.EndsWith(screenshot, android.Trim());
			Application.platform = RuntimePlatform.IPhonePlayer;
			string iPhone = Run("click Btn_Share OnClickShare");
			Assert.Contains("share (Diffusion)", iPhone);
			Assert.Contains(" 6 ", iPhone);
			Assert.EndsWith(screenshot, iPhone.Trim());
			Assert.Contains("open: http://itunes.apple.com/", Run("click Btn_ReviewInGameOver"));
		}
		finally
		{
			Application.platform = RuntimePlatform.LinuxPlayer;
		}
		// On LinuxPlayer, which is neither Android nor iPhone, the share button prints no share
		// line.
		Assert.DoesNotContain("share", Run("click Btn_Share OnClickShare"));
	}

	[Fact]
	public void SoundSettings_AreSwitchedSavedShownAndHonouredAtTheNextStart()
	{
		Home();
		Run("click Btn_Effect OnClickEffect", "click Btn_Music OnClickMusic");
		Assert.Equal((0, 0), (PlayerPrefs.GetInt(StaticSet.IS_EFFECT_ON, 1), PlayerPrefs.GetInt(StaticSet.IS_MUSIC_ON, 1)));
		Assert.True(Shown("EffectOff") && Shown("MusicOff"));
		// Force_Awake reruns the sound manager's start-up as the next start would, and the saved
		// setting keeps the music off.
		Assert.DoesNotContain("music: backgroundMusic", Capture(() => Core.soundManager.Force_Awake()));
		Assert.DoesNotContain("sound: ", Run("click Btn_Play"));
		Home();
		// Switching the music back on starts the background music at once.
		Assert.Contains("music: backgroundMusic", Run("click Btn_Effect OnClickEffect", "click Btn_Music OnClickMusic"));
		Assert.Equal((1, 1), (PlayerPrefs.GetInt(StaticSet.IS_EFFECT_ON, 0), PlayerPrefs.GetInt(StaticSet.IS_MUSIC_ON, 0)));
		Assert.False(Shown("EffectOff") || Shown("MusicOff"));
		Assert.Contains("sound: startSound", Run("click Btn_Play"));
	}

	[Fact]
	public void CoinsAndBestScore_PersistBetweenRunsOfTheProgram()
	{
		string data = Path.Combine(Path.GetTempPath(), "snake-runs-" + System.Guid.NewGuid().ToString("N"));
		// The first run plays, dies after three turns, waits for the game-over panel, pays to
		// continue and quits, so it starts with 20 coins and ends with 20 − 10 = 10.
		RunProgram(data, "click Btn_Play\ndrag right\nwait 0.2\ndrag down\nwait 0.2\ndrag left\nwait 3\nclick Btn_UseCoin OnClickUseCoin\nquit\n");
		// The second run gets the same data folder, so it sees the coins and best score that the
		// first run saved.
		string second = RunProgram(data, "show\nclick Btn_Records\n");
		Assert.Contains("Coins: 10", second);
		Assert.Contains("score 6 reported", second);
	}

	[Fact]
	public void Zones_TheBoundsOfThePlayAreaAndItsEdgesAreCached()
	{
		ZoneManager zones = GameObject.Find("ZoneManager").GetComponent<ZoneManager>();
		Bounds[] cached = { zones.m_boundsGamingZone, zones.m_boundsLeftDotCreateZone, zones.m_boundsRightDotCreateZone, zones.m_boundsTopDotCreateZone, zones.m_boundsBottomDotCreateZone };
		string[] names = { "GamingZone", "LeftDotCreateZone", "RightDotCreateZone", "TopDotCreateZone", "BottomDotCreateZone" };
		for (int k = 0; k < names.Length; k++)
			Assert.Equal(GameObject.Find(names[k]).GetComponent<Renderer>().bounds, cached[k]);
		Assert.Equal(600f, zones.m_boundsGamingZone.size.x);
	}

	static void ShowOnMenu(string button)
	{
		Home();
		// The menu shows only one reward button at a time, so the menu panel is reloaded up to 100
		// times until the wanted button appears.
		for (int k = 0; k < 100 && !Shown(button); k++)
			Core.panelManager.LoadPanel(PanelManager.PANEL_TYPE.LOADER);
	}

	/// <summary>Runs the start as its own program, as the README says, with the given input.</summary>
	static string RunProgram(string data, string input)
	{
		// The --data argument points the program at its own folder for saved files.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", new[] { typeof(Program).Assembly.Location, "--data", data });
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		using (Process process = Process.Start(start))
		{
			process.StandardInput.Write(input);
			// Closing input lets the program see the end of its commands.
			process.StandardInput.Close();
			// All output is read before WaitForExit, so a full output pipe cannot keep the program
			// from exiting.
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return output;
		}
	}
}
