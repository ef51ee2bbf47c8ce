/*
 * Coin pickup that, once its timer starts, despawns after foodDespawnTime seconds and drops itself
 * from coinFoodList.
 */
using UnityEngine;
using System.Collections;

public class CoinFood : BasicObject {

	public void							SetDespawnTimer()
	{
		StartCoroutine(SetDespawnTimer_Coroutine());
	}
	private IEnumerator					SetDespawnTimer_Coroutine()
	{
		yield return new WaitForSeconds(GamePlayDatas.foodDespawnTime);
		PathologicalGames.PoolManager.Pools["PoolManager"].Despawn(gameObject.transform);
		GamePlayDatas.coinFoodList.Remove(this);
	}
}
