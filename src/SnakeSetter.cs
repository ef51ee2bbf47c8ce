/*
 * Places a fresh snake on the grid through the pool: the head always starts at cell (15, 10) and
 * the tail segments run toward lower i in the same row. SetSnake lays the standard starting tail,
 * while SetSnakeInCaseOfContinue rebuilds the head and a tail of GamePlayDatas.tempTailCount
 * segments. Both despawn the old head and tail before spawning, and every new piece is parented to
 * canvas_Snake and tracked in GamePlayDatas.
 */
using UnityEngine;
using PathologicalGames;

public class SnakeSetter : MonoBehaviour {

    public Transform canvas_Snake;
     
    public void SetSnake()
    {
        int __start_index_i = 15;
        int __start_index_j = 10; 

        DespawnSnake();
        SpawnSnake(__start_index_i, __start_index_j);
        DespawnSnakeTail();
        SpawnSnakeTail(__start_index_i, __start_index_j);
    }
    public void SetSnakeInCaseOfContinue()
    {
        int __start_index_i = 15;
        int __start_index_j = 10; 

        DespawnSnake();
        SpawnSnake(__start_index_i, __start_index_j);
        DespawnSnakeTail();
        SpawnSnakeTailInCaseOfContinue(__start_index_i, __start_index_j);
    }

    public void DespawnSnake()
    {
        // Clearing the reference after despawning makes a second call do nothing.
        if (GamePlayDatas.snake != null)
        {
            PoolManager.Pools["PoolManager"].Despawn(GamePlayDatas.snake.transform);
            GamePlayDatas.snake = null;
        }
    }
    public void DespawnSnakeTail()
    {
        // Null entries are skipped; the list is emptied either way so the spawn methods start from
        // zero segments.
        for (int __i = 0; __i < GamePlayDatas.snakeTailList.Count; __i++)
        {
            if(GamePlayDatas.snakeTailList[__i] != null)
            {
                PoolManager.Pools["PoolManager"].Despawn(GamePlayDatas.snakeTailList[__i].transform);
            }
        }
        GamePlayDatas.snakeTailList.Clear();
    }

    /// <summary>
    /// Lays startTailCount (5) segments in a row below the head. With head i = 15 this gives
    /// i = 14, 13, 12, 11, 10, all at j = 10.
    /// </summary>
    void SpawnSnakeTail(int _start_index_i, int _start_index_j)
    {
        for (int __i = 0; __i < GameplayDefines.startTailCount; __i++)
        {
            SnakeTail __snakeTail = PoolManager.Pools["PoolManager"].Spawn("SnakeTail").GetComponent<SnakeTail>();
            __snakeTail.transform.parent = canvas_Snake;
            __snakeTail.index_i = _start_index_i - 1 - __i; 
            __snakeTail.index_j = _start_index_j;
            __snakeTail.transform.localPosition = GameUtiles.GetLocalPosByIndex(__snakeTail.index_i, __snakeTail.index_j);
            GamePlayDatas.snakeTailList.Add(__snakeTail);
        }
    }
    void SpawnSnakeTailInCaseOfContinue(int _start_index_i, int _start_index_j)
    {
        for (int __i = 0; __i < GamePlayDatas.tempTailCount; __i++)
        {
            SnakeTail __snakeTail = PoolManager.Pools["PoolManager"].Spawn("SnakeTail").GetComponent<SnakeTail>();
            __snakeTail.transform.parent = canvas_Snake;
            // The first startTailCount segments fill a row as in SpawnSnakeTail; every extra one
            // is stacked on the cell just past that row. With 5 and tempTailCount 8, segments get
            // i = 14 down to 10, then three at i = 9.
            if(__i < GameplayDefines.startTailCount)
            {
                __snakeTail.index_i = _start_index_i - 1 - __i;
                __snakeTail.index_j = _start_index_j;
            }
            else
            {
                __snakeTail.index_i = _start_index_i - 1 - GameplayDefines.startTailCount; 
                __snakeTail.index_j = _start_index_j;
            }
            __snakeTail.transform.localPosition = GameUtiles.GetLocalPosByIndex(__snakeTail.index_i, __snakeTail.index_j);
            GamePlayDatas.snakeTailList.Add(__snakeTail);
        }
    }
    void SpawnSnake(int _start_index_i, int _start_index_j)
    {
        Snake __snake = PoolManager.Pools["PoolManager"].Spawn("Snake").GetComponent<Snake>();
        __snake.transform.parent = canvas_Snake;
        // Previous and current indices start equal, both at the start cell.
        __snake.prev_index_i = __snake.index_i = _start_index_i;
        __snake.prev_index_j = __snake.index_j = _start_index_j;
        __snake.transform.localPosition = GameUtiles.GetLocalPosByIndex(_start_index_i, _start_index_j);
        __snake.SetImplicitPosByLocalPos();
        __snake.SetInitSnakeData(); 
        // The controller is pointed at the new head so drag input steers it instead of the
        // despawned one.
        GameObject.Find("SnakeController").GetComponent<SnakeController>().snake = __snake;
        GamePlayDatas.snake = __snake;
    }

}
