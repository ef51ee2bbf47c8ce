/*
 * Grid math and cell-occupancy queries shared by the spawners and gameplay. Cell (i, j) maps to a
 * local position with j along x and i along y, centred on the grid, and GetIndexByImplicitPos
 * reverses that mapping. The overlap checks compare one cell with each food list, each tail
 * segment and the snake head, and stop at the first match.
 */
using UnityEngine;

public class GameUtiles : MonoBehaviour {

	public GameUtiles ()
	{
	}
	public static Vector3					GetLocalPosByIndex(int i, int j)
	{
		Vector3							t_pos = Vector3.zero;
		// Cells are tileSize (30) units apart and centred on the grid middle; with length_j 20, j=0
		// gives x=-300 and j=10 gives x=0.
		t_pos.x = (j-GameplayDefines.length_j/2) * GameplayDefines.tileSize;
		// Rows follow the same rule; integer division floors half an odd length, e.g. length_i 15
		// centres on row 7.
		t_pos.y = (i-GameplayDefines.length_i/2) * GameplayDefines.tileSize;

		return t_pos;
	}
	public static Index						GetIndexByImplicitPos(float x, float y)
	{
		Index							index = new Index();
		// The cast truncates toward zero, so exact cell positions map back exactly. Positions just
		// left of or below the grid round up into it, e.g. -0.5 becomes 0. No range check is made.
		index.i = (int)(y/GameplayDefines.tileSize + GameplayDefines.length_i/2);
		index.j = (int)(x/GameplayDefines.tileSize + GameplayDefines.length_j/2);
		return index;
	}
	
	/// <summary>
	/// Foods are checked before the snake, and the first hit returns at once.
	/// </summary>
	public static bool						CheckOverlap(int _start_index_i, int _start_index_j)
	{
		//Collision Test
		if (CheckFoodOverlap(_start_index_i, _start_index_j) != null)
			return true;
		if (CheckSpeedDownFoodOverlap(_start_index_i, _start_index_j) != null)
			return true;
		if (CheckHeavyFoodOverlap(_start_index_i, _start_index_j) != null)
			return true;
		if (CheckCoinFoodOverlap(_start_index_i, _start_index_j) != null)
			return true;
		if (CheckSnakeSetOverlap(_start_index_i, _start_index_j))
			return true;
		return false;
	}
	
	public static bool						CheckSnakeSetOverlap(int _start_index_i, int _start_index_j)
	{
		if (CheckSnakeTailOverlap(_start_index_i, _start_index_j))
			return true;
		if (CheckSnakeOverlap(_start_index_i, _start_index_j))
			return true;
		return false;
	}
	/// <summary>
	/// GamePlayDatas.snake must be assigned before any overlap check, or this throws.
	/// </summary>
	public static bool						CheckSnakeOverlap(int _start_index_i, int _start_index_j)
	{
		if (CheckOverlap_Logic(_start_index_i, _start_index_j, GamePlayDatas.snake.index_i, GamePlayDatas.snake.index_j))
			return true;
		return false;
	}
	public static bool						CheckSnakeTailOverlap(int _start_index_i, int _start_index_j)
	{
		// A linear scan over every segment, so its cost grows with the tail's length.
		for (int i=0; i<GamePlayDatas.snakeTailList.Count; i++)
		{
			if (CheckOverlap_Logic(_start_index_i, _start_index_j, GamePlayDatas.snakeTailList[i].index_i, GamePlayDatas.snakeTailList[i].index_j))
				return true;
		}
		return false;
	}
	/// <summary>
	/// Returns the matching item rather than a bool; null means no plain food occupies the cell.
	/// </summary>
	public static Food						CheckFoodOverlap(int _start_index_i, int _start_index_j)
	{
		for (int i=0; i<GamePlayDatas.foodList.Count; i++)
		{
			if (CheckOverlap_Logic(_start_index_i, _start_index_j, GamePlayDatas.foodList[i].index_i, GamePlayDatas.foodList[i].index_j))
				return GamePlayDatas.foodList[i];
		}
		return null;
	}
	/// <summary>
	/// Returns the first speed-down food on the cell, or null when there is none.
	/// </summary>
	public static SpeedDownFood				CheckSpeedDownFoodOverlap(int _start_index_i, int _start_index_j)
	{
		for (int i=0; i<GamePlayDatas.speedDownFoodList.Count; i++)
		{
			if (CheckOverlap_Logic(_start_index_i, _start_index_j, GamePlayDatas.speedDownFoodList[i].index_i, GamePlayDatas.speedDownFoodList[i].index_j))
				return GamePlayDatas.speedDownFoodList[i];
		}
		return null;
	}
	/// <summary>
	/// Returns the first heavy food on the cell, or null when there is none.
	/// </summary>
	public static HeavyFood					CheckHeavyFoodOverlap(int _start_index_i, int _start_index_j)
	{
		for (int i=0; i<GamePlayDatas.heavyFoodList.Count; i++)
		{
			if (CheckOverlap_Logic(_start_index_i, _start_index_j, GamePlayDatas.heavyFoodList[i].index_i, GamePlayDatas.heavyFoodList[i].index_j))
				return GamePlayDatas.heavyFoodList[i];
		}
		return null;
	}
	/// <summary>
	/// Returns the first coin food on the cell, or null when there is none.
	/// </summary>
	public static CoinFood					CheckCoinFoodOverlap(int _start_index_i, int _start_index_j)
	{
		for (int i=0; i<GamePlayDatas.coinFoodList.Count; i++)
		{
			if (CheckOverlap_Logic(_start_index_i, _start_index_j, GamePlayDatas.coinFoodList[i].index_i, GamePlayDatas.coinFoodList[i].index_j))
				return GamePlayDatas.coinFoodList[i];
		}
		return null;
	}
	public static bool						CheckOverlap_Logic(int _src_index_i, int _src_index_j, int _dest_index_i, int _dest_index_j)
	{
		// Plain equality on both indices; out-of-grid cells simply never match anything on the
		// board.
		if (_dest_index_i == _src_index_i && _dest_index_j == _src_index_j)
		{
			if (StaticSet.IS_LOG) UnityEngine.Debug.Log("CheckOverlap_Logic / true");
			return true;
		}
		return false;
	}
}
