/*
 * Turns the snake from pointer drags during play and, in demo mode, changes its direction at
 * random every four seconds. Update keeps beginPos as the pointer's world position on the previous
 * frame, so each frame's drag is compared with the sensitivity and its larger axis picks the
 * direction. The snake field is replaced by SnakeSetter whenever a new head is spawned.
 */
using UnityEngine;
using System.Collections;

public class SnakeController : MonoBehaviour
{
    public Snake snake;
    public Camera camera;
    Vector3 beginPos = new Vector3();
    Vector3 curPos = new Vector3();

    public void SetSnakeMoveInCaseOfDemoPlay()
    {
        if(StaticSet.IS_LOG)
            Debug.Log("SetSnakeMoveInCaseOfDemoPlay");
        StartCoroutine(SetSnakeMoveInCaseOfDemoPlay_Coroutine());
    }

    IEnumerator SetSnakeMoveInCaseOfDemoPlay_Coroutine()
    {
        while (Core.gameFlowManager.currentGameState == GameFlowManager.GAME_STATE.DEMO)
        {
            yield return new WaitForSeconds(4f); 

            // The state is checked again after the wait because the game may have left demo mode
            // during those four seconds.
            if (Core.gameFlowManager.currentGameState == GameFlowManager.GAME_STATE.DEMO)
                snake.ChangeDirRandomly();
        }

        StopCoroutine(SetSnakeMoveInCaseOfDemoPlay_Coroutine()); 
    }

    void Update()
    {
        if (snake == null)
            return;

        if (Core.gameFlowManager.currentGameState != GameFlowManager.GAME_STATE.PLAY)
            return;

        if(Input.GetMouseButtonDown(0))
        {
			if(StaticSet.IS_LOG)
            	Debug.Log("Touch Down");
            beginPos = camera.ScreenToWorldPoint(Input.mousePosition);
        }

        if(Input.GetMouseButton(0))
        {
            //limitation of movement speed.
            curPos = camera.ScreenToWorldPoint(Input.mousePosition);
            Vector2 v = curPos - beginPos;
            // The drag since the last frame is divided by deltaTime, giving its speed, before comparing
            // with the sensitivity, so a direction change needs a drag fast enough at any frame rate;
            // while time is stopped (pause) no drag turns the snake.
            if (Time.deltaTime > 0f && (Mathf.Abs(v.x / Time.deltaTime) > GameplayDefines.snakeControlSensitivity || Mathf.Abs(v.y / Time.deltaTime) > GameplayDefines.snakeControlSensitivity))
            {
                // Equal parts pick the horizontal axis, and a zero part counts as positive: a drag
                // of (0.3, -0.5) turns Down, while (0.4, 0.4) turns Right.
                if(Mathf.Abs(v.x) >= Mathf.Abs(v.y))
                {
                    if(v.x >= 0f)
                    {
                        snake.ChangeDir(Snake.Direction.Right);
                    }
                    else
                    {
                        snake.ChangeDir(Snake.Direction.Left);
                    }
                }
                else
                {
                    if(v.y >= 0f)
                    {
                        snake.ChangeDir(Snake.Direction.Up);
                    }
                    else
                    {
                        snake.ChangeDir(Snake.Direction.Down);
                    }
                }
            }

            // Resetting beginPos every frame keeps v a per-frame delta rather than the total since
            // the touch began.
            beginPos = curPos;
        }

        if (Input.GetMouseButtonUp(0))
        {
			if(StaticSet.IS_LOG)
            	Debug.Log("Touch Up");
        }
    }
}
