// The game's scene, which the engine would load from the editor's file, built in code: every object
// that the game's scripts look up by name, with the components and inspector fields that they use.
// Sound clips are blank placeholders named after their fields.
using PathologicalGames;
using UnityEngine;

public static class Scene
{
	public static void Build()
	{
		Camera camera = Add<Camera>("Main Camera", null);
		Transform board = new GameObject("Board").transform;
		Add<GamePlay>("GamePlay", null);
		Add<MapSetter>("MapSetter", null).canvas_Tile = Object("Canvas_Tile", board);
		Add<FoodSetter>("FoodSetter", null).canvas_Food = Object("Canvas_Food", board);
		Add<SnakeSetter>("SnakeSetter", null).canvas_Snake = Object("Canvas_Snake", board);
		Add<SnakeController>("SnakeController", null).camera = camera;
		Add<UnityAdsManager>("UnityAdsManager", null);
		Add<GameServiceManager>("GameServiceManager", null);
		Add<BtnsManager>("BtnsManager", null);
		DiffusionManager diffusionManager = Add<DiffusionManager>("DiffusionManager", null);
		diffusionManager.diffusion = diffusionManager.gameObject.AddComponent<Diffusion>();

		SoundManager sound = Add<SoundManager>("SoundManager", null);
		sound.backgroundMusic = Clip("backgroundMusic");
		sound.foodEatSound = Clip("foodEatSound");
		sound.speedDownFoodEatSound = Clip("speedDownFoodEatSound");
		sound.dieSound = Clip("dieSound");
		sound.startSound = Clip("startSound");
		sound.heavyFoodEatSound = Clip("heavyFoodEatSound");
		sound.coinEatSound = Clip("coinEatSound");
		sound.buttonClickSound = Clip("buttonClickSound");
		sound.audioSource_Background = sound.gameObject.AddComponent<AudioSource>();
		sound.camera = camera.transform;

		// The play area covers the 20 x 20 cells, 30 units each; the edge zones lie just outside it.
		Add<ZoneManager>("ZoneManager", null);
		Zone("GamingZone", -15f, -15f, 600f, 600f);
		Zone("LeftDotCreateZone", -330f, -15f, 30f, 600f);
		Zone("RightDotCreateZone", 300f, -15f, 30f, 600f);
		Zone("TopDotCreateZone", -15f, 300f, 600f, 30f);
		Zone("BottomDotCreateZone", -15f, -330f, 600f, 30f);

		Transform ui = new GameObject("UI").transform;
		PanelManager panels = Add<PanelManager>("PanelManager", null);
		panels.coinPanel = Add<CoinPanel>("CoinPanel", ui);
		Add<CoinManager>("CoinManager", null).textCoin = Text("Coins", panels.coinPanel.transform);

		LoaderPanel loader = panels.loaderPanel = Add<LoaderPanel>("LoaderPanel", ui);
		Add<Btn_Play>("Btn_Play", loader.transform);
		Add<Btn_Records>("Btn_Records", loader.transform);
		Add<Btn_Review>("Btn_Review", loader.transform);
		Add<Btn_Community>("Btn_Community", loader.transform);
		Object("Btn_Exit", loader.transform);
		loader.watchAds = Object("WatchAds", loader.transform).gameObject;
		loader.reviewForReward = Object("ReviewForReward", loader.transform).gameObject;
		SoundPanel soundPanel = panels.soundPanel = Add<SoundPanel>("SoundPanel", loader.transform);
		soundPanel.effectOff = Object("EffectOff", Object("Btn_Effect", soundPanel.transform)).gameObject;
		soundPanel.musicOff = Object("MusicOff", Object("Btn_Music", soundPanel.transform)).gameObject;

		InGamePanel inGame = panels.inGamePanel = Add<InGamePanel>("InGamePanel", ui);
		inGame.scoreData_Text = Text("Score", inGame.transform);
		inGame.speedData_Text = Text("Speed", inGame.transform);
		inGame.event_Text = Text("Event", inGame.transform);
		Add<Btn_Pause>("Btn_Pause", inGame.transform);

		PausePanel pause = panels.pausePanel = Add<PausePanel>("PausePanel", ui);
		Add<Btn_ResumeInPause>("Btn_ResumeInPause", pause.transform);
		Add<Btn_RegameInPause>("Btn_RegameInPause", pause.transform);
		Add<Btn_HomeInPause>("Btn_HomeInPause", pause.transform);

		GameOverPanel gameOver = panels.gameOverPanel = Add<GameOverPanel>("GameOverPanel", ui);
		Transform over = gameOver.transform;
		gameOver.scoreData_Text = Text("Score", over);
		gameOver.bestScoreData_Text = Text("Best", over);
		gameOver.btn_ContinueInGameOver = Add<Btn_ContinueInGameOver>("Btn_ContinueInGameOver", over).gameObject;
		gameOver.btn_useCoin = Object("Btn_UseCoin", over).gameObject;
		gameOver.text_useCoin = Text("Price", gameOver.btn_useCoin.transform);
		gameOver.btn_home = Add<tk2dCameraAnchor>("Btn_HomeInGameOver", over).gameObject;
		gameOver.btn_home.AddComponent<Btn_HomeInGameOver>();
		gameOver.btn_regame = Add<tk2dCameraAnchor>("Btn_RegameInGameOver", over).gameObject;
		gameOver.btn_regame.AddComponent<Btn_RegameInGameOver>();
		gameOver.btn_share = Add<tk2dCameraAnchor>("Btn_Share", over).gameObject;
		Add<Btn_RecordsInGameOver>("Btn_RecordsInGameOver", over);
		Add<Btn_ReviewInGameOver>("Btn_ReviewInGameOver", over);
		gameOver.screenShot = Add<SpriteRenderer>("ScreenShot", Object("ScreenShotFrame", over)).gameObject;
		Add<GameFlowManager>("GameFlowManager", null).screenShot = gameOver.screenShot;

		ExitPanel exit = panels.exitPanel = Add<ExitPanel>("ExitPanel", ui);
		Object("Btn_Yes", exit.transform);
		Object("Btn_No", exit.transform);

		SpawnPool pool = Add<SpawnPool>("PoolManager", null);
		pool.poolName = "PoolManager";
		Prefab<Snake>(pool, "Snake");
		Prefab<SnakeTail>(pool, "SnakeTail");
		Prefab<Food>(pool, "Food");
		Prefab<SpeedDownFood>(pool, "SpeedDownFood");
		Prefab<HeavyFood>(pool, "HeavyFood");
		Prefab<CoinFood>(pool, "CoinFood");
		Prefab<Tile>(pool, "Tile");
	}

	static Transform Object(string name, Transform parent)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		return gameObject.transform;
	}
	static T Add<T>(string name, Transform parent) where T : Component, new()
	{
		return Object(name, parent).gameObject.AddComponent<T>();
	}
	static tk2dTextMesh Text(string name, Transform parent)
	{
		return Add<tk2dTextMesh>(name, parent);
	}
	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}
	static void Zone(string name, float x, float y, float width, float height)
	{
		Add<SpriteRenderer>(name, null).bounds = new Bounds(new Vector3(x, y, 0f), new Vector3(width, height, 0f));
	}
	/// <summary>A prefab is a template outside the scene: inactive, so it is neither found nor run.</summary>
	static void Prefab<T>(SpawnPool pool, string name) where T : Component, new()
	{
		T component = Add<T>(name, null);
		component.gameObject.SetActive(false);
		pool.prefabs.Add(component.transform);
	}
}
