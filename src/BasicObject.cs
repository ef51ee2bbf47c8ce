/*
 * Grid object that sets its local position from its i/j cell indices and despawns back into the
 * shared pool.
 */
using UnityEngine;

public class BasicObject : MonoBehaviour {
	public int							index_i;
	public int							index_j;
	
	public void							SetLocalPosByIndex()
	{
		transform.localPosition = GameUtiles.GetLocalPosByIndex(index_i, index_j);
	}
	public void							DespawnItSelf()
	{
		PathologicalGames.PoolManager.Pools["PoolManager"].Despawn(transform);
	}
}
