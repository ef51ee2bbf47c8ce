/*
 * Keeps the coin balance in PlayerPrefs under StaticSet.COIN and mirrors every save to the text
 * mesh. Force_Awake must run before other calls, since it seeds 20 coins on a first run and shows
 * the balance.
 */
using UnityEngine;

public class CoinManager : MonoBehaviour {
	public tk2dTextMesh						textCoin;
	
	public void							Force_Awake()
	{
		CheckFirst_CoinManager();
	}
	
	private void						CheckFirst_CoinManager()
	{
		int									coin = PlayerPrefs.GetInt(StaticSet.COIN, -1);
		// A missing key reads as -1 here, unlike LoadCoin's default of 0, so a first run can be
		// told apart from a balance of zero.
		if (coin == -1)
			coin = 20;
		
		SaveCoin(coin);
	}
	
	public void							AddCoin(int addedCoin)
	{
		int									coin = LoadCoin();
		coin += addedCoin;
		SaveCoin(coin);
	}
	
	public bool							SubtractCoin(int subtractedCoin)
	{
		int									coin = LoadCoin();
		// Refuses the purchase when the balance would go negative; e.g. 5 coins minus 8 returns
		// false and leaves 5.
		if (coin - subtractedCoin < 0)
			return false;
		coin -= subtractedCoin;
		SaveCoin(coin);
		return true;
	}
	
	public void							SaveCoin(int coin)
	{
		PlayerPrefs.SetInt(StaticSet.COIN, coin);
		PrintCoin(coin);
	}
	
	public int							LoadCoin()
	{
		return PlayerPrefs.GetInt(StaticSet.COIN, 0);
	}
	
	private void						PrintCoin(int coin)
	{
		textCoin.text = coin.ToString();
	}
}
