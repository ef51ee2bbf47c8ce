/*
 * Tests the single rules behind the journeys: continue prices and refusals, ad outcomes, which
 * cells count as taken, ignored reverse turns, the speed cap, wrapping at the edges and food
 * timers. Each test starts a fresh game with Play and sets up its case through the game's own data
 * lists and the start's commands.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and refusals that the jobs rest on.</summary>
public class Rules : GameTest
{
	[Fact]
	public void ContinuePrice_Rises10_20_30_50ThenNoContinueIsLeftAndTooFewCoinsAreRefused()
	{
		Play();
		// 110 coins pay exactly for the four continues: 10 + 20 + 30 + 50.
		Core.coinManager.SaveCoin(110);
		foreach (int price in new[] { 10, 20, 30, 50 })
		{
			GameOver();
			Assert.Contains("Price: " + price, Run("show"));
			int coins = Core.coinManager.LoadCoin();
			Run("click Btn_UseCoin OnClickUseCoin");
			Assert.Equal(coins - price, Core.coinManager.LoadCoin());
		}
		GameOver();
		// After four continues, neither the coin continue nor the ad continue is offered.
		Assert.False(Shown("Btn_UseCoin") || Shown("Btn_ContinueInGameOver"));
		Play();
		GameOver();
		Core.coinManager.SaveCoin(5);
		Run("click Btn_UseCoin OnClickUseCoin");
		// With 5 coins the continue is refused, so the coins stay the same and the game-over panel
		// stays up.
		Assert.Equal(5, Core.coinManager.LoadCoin());
		Assert.Equal(PanelManager.PANEL_TYPE.GAME_OVER, Panel());
	}

	[Theory]
	[InlineData("skipped")]
	[InlineData("failed")]
	public void ContinueWithAnAd_ASkippedOrFailedAdStartsANewGame(string outcome)
	{
		Play();
		Put(16, 10, GamePlayDatas.foodList);
		Step();
		GameOver();
		Run("ad " + outcome, "click Btn_ContinueInGameOver");
		// The score 6 and five tail pieces are a new game's values, not the 7 reached by eating,
		// and no ad is counted.
		Assert.Equal((6, 0, 5), (GamePlayDatas.score, GamePlayDatas.adsCount, GamePlayDatas.snakeTailList.Count));
		Assert.Equal(PanelManager.PANEL_TYPE.IN_GAME, Panel());
		Assert.Equal(GameFlowManager.GAME_STATE.PLAY, State());
	}

	[Fact]
	public void Overlap_EachFoodKindTheHeadAndTheTailTakeTheirCell()
	{
		Play();
		Put(0, 0, GamePlayDatas.foodList);
		Put(0, 1, GamePlayDatas.speedDownFoodList);
		Put(0, 2, GamePlayDatas.heavyFoodList);
		Put(0, 3, GamePlayDatas.coinFoodList);
		for (int j = 0; j < 4; j++)
			Assert.True(GameUtiles.CheckOverlap(0, j));
		// The head sits on (15,10) and the tail runs down to (10,10), so (9,10) is the first free
		// cell past the tail's end.
		Assert.True(GameUtiles.CheckOverlap(15, 10));
		Assert.True(GameUtiles.CheckOverlap(10, 10));
		Assert.False(GameUtiles.CheckOverlap(0, 4));
		Assert.False(GameUtiles.CheckOverlap(9, 10));
	}

	[Fact]
	public void Turn_BackTheWayItCameIsIgnoredEvenAfterTwoDragsWithinOneStep()
	{
		Play();
		Step();
		// Left turns the snake off its upward path, but down then reverses the last direction it
		// moved, up, so that drag is dropped even though it only reverses the pending left.
		Run("drag left", "drag down");
		Step();
		Assert.Equal(Snake.Direction.Left, GamePlayDatas.snake.movedDirection);
		Assert.Equal(GameFlowManager.GAME_STATE.PLAY, State());
	}

	[Fact]
	public void Speed_RisesEveryFewFoodsButNotPastTheMaximum()
	{
		Play();
		for (int k = 1; k <= GameplayDefines.speedUpFoodCount; k++)
			Put(15 + k, 10, GamePlayDatas.foodList);
		for (int k = 0; k < GameplayDefines.speedUpFoodCount; k++)
			Step();
		Assert.Equal(GameplayDefines.startSnakeSpeed + 1, GamePlayDatas.snakeSpeed);
		Assert.Contains("Event: SPEED UP", Run("show"));
		GamePlayDatas.snakeSpeed = GamePlayDatas.maxSnakeSpeed;
		for (int k = 1; k <= GameplayDefines.speedUpFoodCount; k++)
			Put((15 + GameplayDefines.speedUpFoodCount + k) % GameplayDefines.length_i, 10, GamePlayDatas.foodList);
		for (int k = 0; k < GameplayDefines.speedUpFoodCount; k++)
			Step();
		// Speed stays at the maximum, which is checked against startMaxSnakeSpeed.
		Assert.Equal(GameplayDefines.startMaxSnakeSpeed, GamePlayDatas.snakeSpeed);
		Assert.Equal(6 + 2 * GameplayDefines.speedUpFoodCount, GamePlayDatas.score);
	}

	[Fact]
	public void Wrap_PastAnEdgeTheSnakeComesInOnTheOppositeEdge()
	{
		Play();
		for (int k = 0; k < 5; k++)
			Step();
		// Five steps up from row 15 reach 20, which wraps to row 0 at y = −300, while the nearest
		// tail piece is still on row 19.
		Assert.Equal((0, -300f), (GamePlayDatas.snake.index_i, GamePlayDatas.snake.transform.localPosition.y));
		Assert.Equal(19, GamePlayDatas.snakeTailList[0].index_i);
		Run("drag left");
		for (int k = 0; k < 11; k++)
			Step();
		// Eleven steps left from column 10 pass −1, which wraps to 19 at x = 270.
		Assert.Equal((19, 270f), (GamePlayDatas.snake.index_j, GamePlayDatas.snake.transform.localPosition.x));
	}

	[Fact]
	public void Foods_VanishAfterTheirDespawnTime()
	{
		Play();
		Step();
		BasicObject[] foods = { Put(0, 0, GamePlayDatas.foodList), Put(0, 1, GamePlayDatas.speedDownFoodList), Put(0, 2, GamePlayDatas.heavyFoodList), Put(0, 3, GamePlayDatas.coinFoodList) };
		foreach (BasicObject food in foods)
			food.gameObject.SendMessage("SetDespawnTimer");
		Run("wait " + (GameplayDefines.startFoodDespawnTime - 0.1f));
		Assert.All(foods, food => Assert.True(food.gameObject.activeSelf));
		Run("wait 0.15");
		// About 0.05 seconds past the despawn time, every food is inactive and gone from its list.
		Assert.All(foods, food => Assert.False(food.gameObject.activeSelf));
		Assert.DoesNotContain(foods[0], GamePlayDatas.foodList);
		Assert.DoesNotContain(foods[1], GamePlayDatas.speedDownFoodList);
		Assert.DoesNotContain(foods[2], GamePlayDatas.heavyFoodList);
		Assert.DoesNotContain(foods[3], GamePlayDatas.coinFoodList);
	}
}
