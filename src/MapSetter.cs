using UnityEngine;
using PathologicalGames;

public class MapSetter : MonoBehaviour {

	public Transform						canvas_Tile;

	/// <summary>
	/// Spawns a tile for each empty cell of tileArr; cells already filled are kept, so it can run at
	/// every game.
	/// </summary>
	public void							SetMap()
	{
		for (int i=0; i<GameplayDefines.length_i; i++)
		{
			for (int j=0; j<GameplayDefines.length_j; j++)
			{
				if (GamePlayDatas.tileArr[i, j] != null)
					continue;
				Tile							tile = PoolManager.Pools["PoolManager"].Spawn("Tile").GetComponent<Tile>();
				tile.transform.parent = canvas_Tile;
				tile.transform.localPosition = GameUtiles.GetLocalPosByIndex(i, j);
				GamePlayDatas.tileArr[i, j] = tile;
			}
		}
	}
}
