using UnityEngine;
using PathologicalGames;

/// <summary>
/// The snake's head. While the game is in PLAY or DEMO it steps one cell in its direction every
/// 1 / snakeSpeed seconds of scaled time, and the tail follows. While playing it eats what lies on
/// its new cell and dies on its own tail; in the demo it only moves.
/// </summary>
public class Snake : BasicObject {
	public enum Direction{
		Up,
		Down,
		Left,
		Right,
	}
	public Direction						direction;
	/// <summary>
	/// The direction of the last step; turning against it would run back onto the cell it came from.
	/// </summary>
	public Direction						movedDirection;
	public int								prev_index_i;
	public int								prev_index_j;
	public float							implicitPos_x;
	public float							implicitPos_y;
	private float							moveTimeCount;

	public void							SetImplicitPosByLocalPos()
	{
		implicitPos_x = transform.localPosition.x;
		implicitPos_y = transform.localPosition.y;
	}
	/// <summary>
	/// Heads up, away from the tail that SnakeSetter lays below the head.
	/// </summary>
	public void							SetInitSnakeData()
	{
		direction = Direction.Up;
		movedDirection = Direction.Up;
		moveTimeCount = 0;
	}
	public void							ChangeDir(Direction dir)
	{
		if (dir == GetOppositeDir(movedDirection))
			return;
		direction = dir;
	}
	/// <summary>
	/// Turns to one of the two sides of the last step.
	/// </summary>
	public void							ChangeDirRandomly()
	{
		bool								isFirstSide = Random.Range(0, 2) == 0;
		if (movedDirection == Direction.Up || movedDirection == Direction.Down)
			ChangeDir(isFirstSide ? Direction.Left : Direction.Right);
		else
			ChangeDir(isFirstSide ? Direction.Up : Direction.Down);
	}
	private Direction					GetOppositeDir(Direction dir)
	{
		switch (dir)
		{
		case Direction.Up:
			return Direction.Down;
		case Direction.Down:
			return Direction.Up;
		case Direction.Left:
			return Direction.Right;
		default:
			return Direction.Left;
		}
	}

	private void						Update()
	{
		GameFlowManager.GAME_STATE			state = Core.gameFlowManager.currentGameState;
		if (state != GameFlowManager.GAME_STATE.PLAY && state != GameFlowManager.GAME_STATE.DEMO)
			return;
		moveTimeCount += Time.deltaTime;
		if (moveTimeCount < 1f / GamePlayDatas.snakeSpeed)
			return;
		moveTimeCount -= 1f / GamePlayDatas.snakeSpeed;
		Move();
		if (state == GameFlowManager.GAME_STATE.PLAY)
			CheckCell();
	}

	private void						Move()
	{
		prev_index_i = index_i;
		prev_index_j = index_j;
		movedDirection = direction;
		if (direction == Direction.Up)
			implicitPos_y += GameplayDefines.tileSize;
		else if (direction == Direction.Down)
			implicitPos_y -= GameplayDefines.tileSize;
		else if (direction == Direction.Left)
			implicitPos_x -= GameplayDefines.tileSize;
		else
			implicitPos_x += GameplayDefines.tileSize;
		// Past an edge the snake comes in on the opposite edge.
		Index								index = GameUtiles.GetIndexByImplicitPos(implicitPos_x, implicitPos_y);
		index_i = (index.i + GameplayDefines.length_i) % GameplayDefines.length_i;
		index_j = (index.j + GameplayDefines.length_j) % GameplayDefines.length_j;
		SetLocalPosByIndex();
		SetImplicitPosByLocalPos();

		// Each segment takes the cell of the one before it; the first takes the head's previous cell.
		for (int i=GamePlayDatas.snakeTailList.Count-1; i>=0; i--)
		{
			SnakeTail						snakeTail = GamePlayDatas.snakeTailList[i];
			snakeTail.index_i = i > 0 ? GamePlayDatas.snakeTailList[i-1].index_i : prev_index_i;
			snakeTail.index_j = i > 0 ? GamePlayDatas.snakeTailList[i-1].index_j : prev_index_j;
			snakeTail.SetLocalPosByIndex();
		}
	}

	private void						CheckCell()
	{
		if (GameUtiles.CheckSnakeTailOverlap(index_i, index_j))
		{
			// EndGameTemporarily sets STOP at once, so the snake stops here and the game ends once.
			Core.gameFlowManager.EndGameTemporarily();
			return;
		}
		Food								food = GameUtiles.CheckFoodOverlap(index_i, index_j);
		if (food != null)
		{
			food.DespawnItSelf();
			GamePlayDatas.foodList.Remove(food);
			Core.soundManager.PlayFoodEatSound();
			Grow(1);
			GamePlayDatas.eatenFoodCount ++;
			if (GamePlayDatas.eatenFoodCount % GameplayDefines.speedUpFoodCount == 0 && GamePlayDatas.snakeSpeed < GamePlayDatas.maxSnakeSpeed)
			{
				GamePlayDatas.snakeSpeed = Mathf.Min(GamePlayDatas.snakeSpeed + 1, GamePlayDatas.maxSnakeSpeed);
				ShowEventText("SPEED UP");
			}
		}
		SpeedDownFood						speedDownFood = GameUtiles.CheckSpeedDownFoodOverlap(index_i, index_j);
		if (speedDownFood != null)
		{
			speedDownFood.DespawnItSelf();
			GamePlayDatas.speedDownFoodList.Remove(speedDownFood);
			Core.soundManager.PlaySpeedDownFoodEatSound();
			GamePlayDatas.snakeSpeed = Mathf.Max(GamePlayDatas.snakeSpeed - GameplayDefines.speedDownAmount, GameplayDefines.startSnakeSpeed);
			ShowEventText("SPEED DOWN");
		}
		HeavyFood							heavyFood = GameUtiles.CheckHeavyFoodOverlap(index_i, index_j);
		if (heavyFood != null)
		{
			heavyFood.DespawnItSelf();
			GamePlayDatas.heavyFoodList.Remove(heavyFood);
			Core.soundManager.PlayHeavyFoodEatSound();
			Grow(GameplayDefines.heavyFoodTailCount);
		}
		CoinFood							coinFood = GameUtiles.CheckCoinFoodOverlap(index_i, index_j);
		if (coinFood != null)
		{
			coinFood.DespawnItSelf();
			GamePlayDatas.coinFoodList.Remove(coinFood);
			Core.soundManager.PlayCoinEatSound();
			Core.coinManager.AddCoin(1);
		}
		Core.panelManager.inGamePanel.scoreData_Text.text = GamePlayDatas.score.ToString();
		Core.panelManager.inGamePanel.speedData_Text.text = ((int)GamePlayDatas.snakeSpeed).ToString();
	}

	/// <summary>
	/// New segments come at the last segment's cell and spread out as the snake moves; the score
	/// grows with the snake.
	/// </summary>
	private void						Grow(int count)
	{
		for (int i=0; i<count; i++)
		{
			BasicObject						last = GamePlayDatas.snakeTailList.Count > 0 ? GamePlayDatas.snakeTailList[GamePlayDatas.snakeTailList.Count-1] : this;
			SnakeTail						snakeTail = PoolManager.Pools["PoolManager"].Spawn("SnakeTail").GetComponent<SnakeTail>();
			snakeTail.transform.parent = Core.snakeSetter.canvas_Snake;
			snakeTail.index_i = last.index_i;
			snakeTail.index_j = last.index_j;
			snakeTail.SetLocalPosByIndex();
			GamePlayDatas.snakeTailList.Add(snakeTail);
		}
		GamePlayDatas.score += count;
	}

	private void						ShowEventText(string text)
	{
		Core.panelManager.inGamePanel.event_Text.text = text;
		GamePlayDatas.textShowingTimeCount = 0;
		GamePlayDatas.isTextShowingTimeCounting = true;
	}
}
