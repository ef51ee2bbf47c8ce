// The start: does the engine's part for the game's scripts. It builds the scene in code, loads it
// and runs frames at 60 a second of game time, reading the player's typed commands from standard
// input, one a line (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;

public static class Program
{
	const float frameTime = 1f / 60f;

	public static void Main(string[] args)
	{
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--platform")
				Application.platform = Enum.Parse<RuntimePlatform>(args[i + 1]);
			else if (args[i] == "--data")
				Application.persistentDataPath = args[i + 1];
		}
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && Do(line))
		{
		}
	}

	/// <summary>Builds the scene and loads it: Awake, then Start.</summary>
	public static void Start()
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		Scene.Build();
		EngineLoop.Load();
	}

	/// <summary>Carries out one typed command; false when the program ends.</summary>
	public static bool Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
		case null:
			break;
		case "wait":
			for (int frame = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / frameTime); frame > 0; frame--)
				EngineLoop.Frame(frameTime);
			break;
		case "click":
			Click(words[1], words.Length > 2 ? words[2] : "OnClick");
			break;
		case "drag":
			Drag(words[1]);
			break;
		case "key":
			Input.PressKey(Enum.Parse<KeyCode>(words[1], true));
			EngineLoop.Frame(frameTime);
			break;
		case "ad":
			Advertisement.nextResult = Enum.Parse<ShowResult>(words[1], true);
			break;
		case "show":
			Show();
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
		bool quit = Application.quitRequested;
		Application.quitRequested = false;
		return !quit;
	}

	/// <summary>
	/// The player taps the active object: the message goes to it, or, as a button hands its tap to
	/// its panel, to the nearest object above it that has that handler.
	/// </summary>
	static void Click(string name, string method)
	{
		GameObject target = GameObject.Find(name);
		for (Transform t = target == null ? null : target.transform; t != null; t = t.parent)
		{
			if (t.gameObject.components.Any(c => EngineLoop.Method(c.GetType(), method) != null))
			{
				t.gameObject.SendMessage(method);
				return;
			}
		}
		Console.WriteLine(target == null ? name + " is not there" : name + " has no " + method);
	}

	/// <summary>A touch drag from the middle of the screen, 300 pixels over three frames.</summary>
	static void Drag(string direction)
	{
		Vector3 step = direction == "up" ? new Vector3(0f, 100f, 0f) : direction == "down" ? new Vector3(0f, -100f, 0f)
			: direction == "left" ? new Vector3(-100f, 0f, 0f) : new Vector3(100f, 0f, 0f);
		Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		Input.touching = true;
		EngineLoop.Frame(frameTime);
		for (int frame = 0; frame < 3; frame++)
		{
			Input.mousePosition += step;
			EngineLoop.Frame(frameTime);
		}
		Input.touching = false;
		EngineLoop.Frame(frameTime);
	}

	/// <summary>
	/// The renderer's stand-in: the panel shown, the active texts, the other shown objects of the
	/// interface, and the board as text.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("panel: " + Core.panelManager.currentPanelType);
		Transform ui = GameObject.Find("UI").transform;
		GameObject[] shown = GameObject.all.Where(g => g.activeInHierarchy && Under(g.transform, ui)).ToArray();
		foreach (GameObject g in shown.Where(g => g.GetComponent<tk2dTextMesh>() != null))
			Console.WriteLine(g.name + ": " + g.GetComponent<tk2dTextMesh>().text);
		Console.WriteLine("shown: " + string.Join(" ", shown.Where(g => g.GetComponent<tk2dTextMesh>() == null).Select(g => g.name)));

		char[,] board = new char[GameplayDefines.length_i, GameplayDefines.length_j];
		foreach (BasicObject item in GameObject.all.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<BasicObject>())
			.Where(b => b != null && (b.transform.parent == Core.snakeSetter.canvas_Snake || b.transform.parent == Core.foodSetter.canvas_Food))
			.OrderBy(b => b is Snake))
		{
			Index index = GameUtiles.GetIndexByImplicitPos(item.transform.localPosition.x, item.transform.localPosition.y);
			board[index.i, index.j] = item is Snake ? 'H' : item is SnakeTail ? 'o' : item is Food ? '*'
				: item is SpeedDownFood ? 's' : item is HeavyFood ? 'h' : '$';
		}
		for (int i = GameplayDefines.length_i - 1; i >= 0; i--)
			Console.WriteLine(string.Concat(Enumerable.Range(0, GameplayDefines.length_j).Select(j => board[i, j] == '\0' ? '.' : board[i, j])));
	}
	static bool Under(Transform t, Transform root)
	{
		for (t = t.parent; t != null; t = t.parent)
			if (t == root)
				return true;
		return false;
	}
}
