/*
 * Spawns the four food kinds onto random free grid cells on timed loops, and clears them between
 * rounds. SetFoodMaking first despawns every tracked item, then starts one loop per kind, each
 * tagged with the current GameFlowManager.coroutineIndex. A loop ends once that index has changed,
 * so callers increment the index before calling, which retires the previous round's loops. Each
 * spawned item is parented under canvas_Food, starts its own despawn timer and is added to its
 * GamePlayDatas list, which the overlap checks and the despawn methods read.
 */
using UnityEngine;
using System.Collections;

public class FoodSetter : MonoBehaviour {

	public Transform						canvas_Food;

	public void							SetFoodMaking()
	{
		// Clearing first means a new round never starts with food left over from the last one.
		DespawnFoods();
		DespawnSpeedDownFoods();
		DespawnHeavyFoods();
		DespawnCoinFoods();
		
		// The string overload is used so the generation number can be passed in; an older loop
		// notices the mismatch after its current wait and exits.
		StartCoroutine("SetFoodMaking_Coroutine", Core.gameFlowManager.coroutineIndex);
		StartCoroutine("SetSpeedDownFoodMaking_Coroutine", Core.gameFlowManager.coroutineIndex);
		StartCoroutine("SetHeavyFoodMaking_Coroutine", Core.gameFlowManager.coroutineIndex);
		StartCoroutine("SetCoinFoodMaking_Coroutine", Core.gameFlowManager.coroutineIndex);
	}
	private IEnumerator					SetCoinFoodMaking_Coroutine(int coroutineIndex)
	{
		// The second check after the wait keeps a stale loop from spawning one last item after a
		// restart or a demo reset.
		while(Core.gameFlowManager.coroutineIndex == coroutineIndex) {
			// Each wait is drawn afresh, between 5 and 10 seconds.
			float									ran = Random.Range(5.0f, 10.0f);
			yield return new WaitForSeconds(ran);
			if (StaticSet.IS_LOG) UnityEngine.Debug.Log("SetCoinFoodMaking_Coroutine / Core.gameFlowManager.coroutineIndex / " + Core.gameFlowManager.coroutineIndex + "// coroutineIndex / " + coroutineIndex);
			if (Core.gameFlowManager.coroutineIndex == coroutineIndex)
				SpawnCoinFood();
		}
	}
	private IEnumerator					SetHeavyFoodMaking_Coroutine(int coroutineIndex)
	{
		while(Core.gameFlowManager.coroutineIndex == coroutineIndex) {
			// The interval is derived; e.g. a respawn time of 2 with a multiple of 3 gives one
			// attempt every 6 seconds.
			yield return new WaitForSeconds(GamePlayDatas.foodRespawnTime * GameplayDefines.heavyFoodRespawnMultiple);
			if (StaticSet.IS_LOG) UnityEngine.Debug.Log("SetHeavyFoodMaking_Coroutine / Core.gameFlowManager.coroutineIndex / " + Core.gameFlowManager.coroutineIndex + "// coroutineIndex / " + coroutineIndex);
			if (Core.gameFlowManager.coroutineIndex == coroutineIndex)
				SpawnHeavyFood();
		}
	}
	private IEnumerator					SetSpeedDownFoodMaking_Coroutine(int coroutineIndex)
	{
		while(Core.gameFlowManager.coroutineIndex == coroutineIndex) {
			// Speed-down food tries far less often, once every 15 to 25 seconds.
			float									ran = Random.Range(15.0f, 25.0f);
			yield return new WaitForSeconds(ran);
			if (StaticSet.IS_LOG) UnityEngine.Debug.Log("SetSpeedDownFoodMaking_Coroutine / Core.gameFlowManager.coroutineIndex / " + Core.gameFlowManager.coroutineIndex + "// coroutineIndex / " + coroutineIndex);
			if (Core.gameFlowManager.coroutineIndex == coroutineIndex)
				SpawnSpeedDownFood();
		}
	}
	private IEnumerator					SetFoodMaking_Coroutine(int coroutineIndex)
	{
		while(Core.gameFlowManager.coroutineIndex == coroutineIndex) {
			// Uses foodRespawnTime as stored in GamePlayDatas, which SetGamePlayData resets at
			// each new game.
			yield return new WaitForSeconds(GamePlayDatas.foodRespawnTime);
			if (StaticSet.IS_LOG) UnityEngine.Debug.Log("SetFoodMaking_Coroutine / Core.gameFlowManager.coroutineIndex / " + Core.gameFlowManager.coroutineIndex + "// coroutineIndex / " + coroutineIndex);
			if (Core.gameFlowManager.coroutineIndex == coroutineIndex)
				SpawnFood();
		}
	}
	public void							DespawnHeavyFoods()
	{
		// Items that expired on their own have already removed themselves from the list, so only
		// the live ones are despawned here.
		for (int i=0; i<GamePlayDatas.heavyFoodList.Count; i++)
			PathologicalGames.PoolManager.Pools["PoolManager"].Despawn(GamePlayDatas.heavyFoodList[i].transform);
		// The list is emptied after the loop so that the indices stay valid while it iterates.
		GamePlayDatas.heavyFoodList.Clear();
	}
	public void							DespawnCoinFoods()
	{
		// Same pattern as DespawnHeavyFoods, for coin food.
		for (int i=0; i<GamePlayDatas.coinFoodList.Count; i++)
			PathologicalGames.PoolManager.Pools["PoolManager"].Despawn(GamePlayDatas.coinFoodList[i].transform);
		GamePlayDatas.coinFoodList.Clear();
	}
	public void							DespawnSpeedDownFoods()
	{
		// Same pattern as DespawnHeavyFoods, for speed-down food.
		for (int i=0; i<GamePlayDatas.speedDownFoodList.Count; i++)
			PathologicalGames.PoolManager.Pools["PoolManager"].Despawn(GamePlayDatas.speedDownFoodList[i].transform);
		GamePlayDatas.speedDownFoodList.Clear();
	}
	public void							DespawnFoods()
	{
		// Same pattern as DespawnHeavyFoods, for plain food.
		for (int i=0; i<GamePlayDatas.foodList.Count; i++)
			PathologicalGames.PoolManager.Pools["PoolManager"].Despawn(GamePlayDatas.foodList[i].transform);
		GamePlayDatas.foodList.Clear();
	}
	private void						SpawnCoinFood()
	{
		// Integer Random.Range excludes its upper bound, so the indices stay within 0 to length
		// minus 1.
		int									food_index_i = Random.Range(0, GameplayDefines.length_i);
		int									food_index_j = Random.Range(0, GameplayDefines.length_j);
		// Only one try per tick: an occupied cell skips this spawn instead of retrying, so a
		// crowded board gets fewer spawns.
		if (GameUtiles.CheckOverlap(food_index_i, food_index_j))
			return;
		CoinFood							food = PathologicalGames.PoolManager.Pools["PoolManager"].Spawn("CoinFood").GetComponent<CoinFood>();
		// The parent must be set before localPosition, because the grid position is relative to
		// canvas_Food.
		food.transform.parent = canvas_Food;
		food.index_i = food_index_i;
		food.index_j = food_index_j;
		food.transform.localPosition = GameUtiles.GetLocalPosByIndex(food.index_i, food.index_j);
		// Starting the timer before tracking is harmless, since the timer's removal runs only
		// after its wait.
		food.SetDespawnTimer();
		GamePlayDatas.coinFoodList.Add(food);
	}
	private void						SpawnHeavyFood()
	{
		int									food_index_i = Random.Range(0, GameplayDefines.length_i);
		int									food_index_j = Random.Range(0, GameplayDefines.length_j);
		// Any occupant blocks the cell, whether food of any kind, a tail segment or the snake
		// head.
		if (GameUtiles.CheckOverlap(food_index_i, food_index_j))
			return;
		HeavyFood							food = PathologicalGames.PoolManager.Pools["PoolManager"].Spawn("HeavyFood").GetComponent<HeavyFood>();
		food.transform.parent = canvas_Food;
		food.index_i = food_index_i;
		food.index_j = food_index_j;
		// Grid coordinates come from GetLocalPosByIndex, so the item lines up with the snake's
		// cells.
		food.transform.localPosition = GameUtiles.GetLocalPosByIndex(food.index_i, food.index_j);
		food.SetDespawnTimer();
		GamePlayDatas.heavyFoodList.Add(food);
	}
	private void						SpawnSpeedDownFood()
	{
		int									food_index_i = Random.Range(0, GameplayDefines.length_i);
		int									food_index_j = Random.Range(0, GameplayDefines.length_j);
		// A blocked cell simply drops this spawn until the next timer tick.
		if (GameUtiles.CheckOverlap(food_index_i, food_index_j))
			return;
		SpeedDownFood						food = PathologicalGames.PoolManager.Pools["PoolManager"].Spawn("SpeedDownFood").GetComponent<SpeedDownFood>();
		food.transform.parent = canvas_Food;
		food.index_i = food_index_i;
		food.index_j = food_index_j;
		food.transform.localPosition = GameUtiles.GetLocalPosByIndex(food.index_i, food.index_j);
		food.SetDespawnTimer();
		// Tracked so that the overlap checks and DespawnSpeedDownFoods can find it.
		GamePlayDatas.speedDownFoodList.Add(food);
	}
	private void						SpawnFood()
	{
		int									food_index_i = Random.Range(0, GameplayDefines.length_i);
		int									food_index_j = Random.Range(0, GameplayDefines.length_j);
		// Plain food has no retry either, so a full board produces nothing.
		if (GameUtiles.CheckOverlap(food_index_i, food_index_j))
			return;
		Food								food = PathologicalGames.PoolManager.Pools["PoolManager"].Spawn("Food").GetComponent<Food>();
		food.transform.parent = canvas_Food;
		food.index_i = food_index_i;
		food.index_j = food_index_j;
		food.transform.localPosition = GameUtiles.GetLocalPosByIndex(food.index_i, food.index_j);
		food.SetDespawnTimer();
		// Tracked so that the overlap checks and DespawnFoods can find it.
		GamePlayDatas.foodList.Add(food);
	}
}
