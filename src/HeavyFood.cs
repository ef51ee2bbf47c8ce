using UnityEngine;
using System.Collections;
using PathologicalGames;

public class HeavyFood : BasicObject {

	/// <summary>
	/// Removes this food after foodDespawnTime seconds, both from the pool and from heavyFoodList.
	/// </summary>
	public void SetDespawnTimer()
	{
		StartCoroutine(SetDespawnTimer_Coroutine());
	}

	IEnumerator SetDespawnTimer_Coroutine()
	{
		yield return new WaitForSeconds(GamePlayDatas.foodDespawnTime);
		PoolManager.Pools["PoolManager"].Despawn(gameObject.transform);
		GamePlayDatas.heavyFoodList.Remove(this);
	}

}
