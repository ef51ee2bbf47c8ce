/*
 * Starts Unity Ads at Awake and offers two rewarded video requests, each with its own result
 * callback. OnBtnUnityAds leads to continuing the game on a finished view or to a new game
 * otherwise; OnBtnUnityAds_Add20Coin grants 20 coins. Both show nothing if no ad is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements; 

public class UnityAdsManager : MonoBehaviour {

    ShowOptions _ShowOpt = new ShowOptions();
	ShowOptions _ShowOpt_Add20Coin = new ShowOptions(); 

    private string android_id = "YOUR_ANDROID_GAME_ID";
    private string ios_id = "YOUR_IOS_GAME_ID";

	void Awake()
	{
        // Test mode is off in every branch, and platforms other than iOS use the Android id.
        if (Application.platform == RuntimePlatform.Android)
        {
            Advertisement.Initialize(android_id, false);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Advertisement.Initialize(ios_id, false);
        }
        else
        {
            Advertisement.Initialize(android_id, false);
        }

        // Callbacks are attached here once and reused for every Show call.
        _ShowOpt.resultCallback = OnAdsShowResultCallBack;
		_ShowOpt_Add20Coin.resultCallback = OnAddCoin20ResultCallBack; 
	}

	void OnAddCoin20ResultCallBack(ShowResult result)
	{
        // Finished and Skipped both pay 20 coins; Failed pays nothing.
        if (result == ShowResult.Finished)
        {
            Core.coinManager.AddCoin(20); 
        }
        else if (result == ShowResult.Skipped)
        {
            Core.coinManager.AddCoin(20); 
        }
        else if (result == ShowResult.Failed)
        {
            //nothing special
        }
	}

    /// <summary>
    /// Finished continues the game. Skipped, Failed and any other result end it and set up a fresh
    /// game instead.
    /// </summary>
    void OnAdsShowResultCallBack(ShowResult result)
    {
        if(result == ShowResult.Finished)
        {
			if(StaticSet.IS_LOG)
            	Debug.Log("Finished : CONTINUE");
            Core.gameFlowManager.ContinueGame();
        }
        else if(result == ShowResult.Skipped)
        {
			if(StaticSet.IS_LOG)
            	Debug.Log("Skipped : START");
            Core.gameFlowManager.EndGame();
            Core.gameFlowManager.SetGame();
        }
        else if(result == ShowResult.Failed)
        {
			if(StaticSet.IS_LOG)
            	Debug.Log("Failed : START");
            Core.gameFlowManager.EndGame();
            Core.gameFlowManager.SetGame();
        }
        else
        {
			if(StaticSet.IS_LOG)
            	Debug.Log("Else : START"); 
            Core.gameFlowManager.EndGame();
            Core.gameFlowManager.SetGame();
        }
    }
	public void OnBtnUnityAds_Add20Coin()
	{
		// When no ad is ready the click is ignored and no callback fires.
		if (Advertisement.IsReady())
		{
			Advertisement.Show("rewardedVideoZone", _ShowOpt_Add20Coin); 
		}
	}
    public void OnBtnUnityAds()
    {
        if (Advertisement.IsReady())
        {
            // The outcome arrives in OnAdsShowResultCallBack, which decides between continuing and
            // restarting.
            Advertisement.Show("rewardedVideoZone", _ShowOpt);
        }
    }
}
