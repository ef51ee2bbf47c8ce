/*
 * Plain food item that, once its timer starts, despawns after foodDespawnTime seconds and drops
 * itself from foodList.
 */
using UnityEngine;
using System.Collections;

public class Food : BasicObject {

	public void							SetDespawnTimer()
	{
		StartCoroutine(SetDespawnTimer_Coroutine());
	}
	private IEnumerator					SetDespawnTimer_Coroutine()
	{
		yield return new WaitForSeconds(GamePlayDatas.foodDespawnTime);
		PathologicalGames.PoolManager.Pools["PoolManager"].Despawn(gameObject.transform);
		GamePlayDatas.foodList.Remove(this);
	}
}
