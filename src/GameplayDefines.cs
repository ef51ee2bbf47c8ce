using UnityEngine;

public class GameplayDefines : MonoBehaviour {
	/// <summary>
	/// The board is length_i rows by length_j columns of tileSize units; the snake starts at (15, 10).
	/// </summary>
	public static readonly int						length_i = 20;
	public static readonly int						length_j = 20;
	public static readonly float					tileSize = 30f;
	public static readonly int						startTailCount = 5;

	/// <summary>
	/// Speeds are in cells a second.
	/// </summary>
	public static readonly float					startSnakeSpeed = 5f;
	public static readonly float					startMaxSnakeSpeed = 15f;
	public static readonly int						speedUpFoodCount = 3;
	public static readonly float					speedDownAmount = 3f;
	public static readonly int						heavyFoodTailCount = 3;

	public static readonly float					startFoodRespawnTime = 2f;
	public static readonly float					startFoodDespawnTime = 10f;
	public static readonly float					heavyFoodRespawnMultiple = 4f;

	/// <summary>
	/// The continue price table holds four continues: counts 0 to maxAdsCount.
	/// </summary>
	public static readonly int						maxAdsCount = 3;
	public static readonly float					textShowingTime = 1.5f;
	/// <summary>
	/// A drag turns the snake when its speed since the last frame, in units a second, passes this:
	/// 60 units a frame at 60 frames a second.
	/// </summary>
	public static readonly float					snakeControlSensitivity = 3600f;
}
