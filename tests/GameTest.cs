using System;
using System.Collections.Generic;
using System.IO;
using PathologicalGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Core's static fields are filled once per process, so all tests share one scene, built and loaded
/// once by the start's own code; each test brings the game to the state it needs through the game's
/// own calls and the start's commands.
/// </summary>
public abstract class GameTest
{
	protected static readonly string dataPath = Path.Combine(Path.GetTempPath(), "snake-tests-" + Guid.NewGuid().ToString("N"));
	protected static string firstShow;

	protected GameTest()
	{
		if (firstShow != null)
			return;
		Application.persistentDataPath = dataPath;
		Program.Start();
		firstShow = Run("show");
	}

	/// <summary>Carries out the start's commands and returns what the game printed meanwhile.</summary>
	protected static string Run(params string[] commands)
	{
		return Capture(() => Array.ForEach(commands, command => Program.Do(command)));
	}
	protected static string Capture(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}
	protected static PanelManager.PANEL_TYPE Panel()
	{
		return Core.panelManager.currentPanelType;
	}
	protected static GameFlowManager.GAME_STATE State()
	{
		return Core.gameFlowManager.currentGameState;
	}

	/// <summary>The menu with the demo, as home from game over leads there.</summary>
	protected static void Home()
	{
		Time.timeScale = 1f;
		Core.gameFlowManager.EndGame();
	}
	protected static void Play()
	{
		Home();
		Run("click Btn_Play");
	}
	/// <summary>Runs frames until the snake has taken one step.</summary>
	protected static string Step()
	{
		Snake snake = GamePlayDatas.snake;
		int i = snake.index_i, j = snake.index_j;
		string output = string.Empty;
		for (int frame = 0; frame < 60 && snake.index_i == i && snake.index_j == j; frame++)
			output += Run("wait 0.01");
		return output;
	}
	/// <summary>Steers a snake heading up into its own tail: right, down, left.</summary>
	protected static string Die()
	{
		return Step() + Run("drag right") + Step() + Run("drag down") + Step() + Run("drag left") + Step();
	}
	/// <summary>Dies and waits until the game-over panel shows its buttons and time stops.</summary>
	protected static void GameOver()
	{
		Die();
		Run("wait 3");
	}
	protected static T Put<T>(int i, int j, List<T> list) where T : BasicObject
	{
		T food = PoolManager.Pools["PoolManager"].Spawn(typeof(T).Name).GetComponent<T>();
		food.transform.parent = Core.foodSetter.canvas_Food;
		food.index_i = i;
		food.index_j = j;
		food.SetLocalPosByIndex();
		list.Add(food);
		return food;
	}
}
