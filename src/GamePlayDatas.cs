/*
 * Static state for one round, shared by every gameplay script: the tile grid, the snake head and
 * tail, one list per food kind, speeds, timers, score and the continue count. Spawners add to the
 * food lists and the overlap checks read them. Values persist between rounds until SetGamePlayData
 * or SetDemoGame reset them.
 */
using UnityEngine;
using System.Collections.Generic;

public class GamePlayDatas : MonoBehaviour {

	public static Tile[,] 							tileArr = new Tile[GameplayDefines.length_i,GameplayDefines.length_j];
	public static Snake								snake;
	public static List<SnakeTail>					snakeTailList = new List<SnakeTail>();
	
	public static List<Food>						foodList = new List<Food>();
	public static List<SpeedDownFood>				speedDownFoodList = new List<SpeedDownFood>();
	public static List<HeavyFood>					heavyFoodList = new List<HeavyFood>();
	public static List<CoinFood>					coinFoodList = new List<CoinFood>();
	
	public static float								maxSnakeSpeed;
	public static float								snakeSpeed;
	public static float								foodDespawnTime;
	public static float								foodRespawnTime;
	
	public static int								score;
	public static int								eatenFoodCount;
	public static int								tempTailCount;
	
	public static float								textShowingTimeCount;
	public static bool								isTextShowingTimeCounting;
	
	/// <summary>
	/// Continues used in this game; SetGame resets it and ContinueGame increments it.
	/// </summary>
	public static int 								adsCount;
}
