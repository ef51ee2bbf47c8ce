/*
 * Loader panel that shows one reward option at a time and handles exit, watch-ad and review
 * clicks. Force_Start prepares the button anchors, then SetRewardBtns reads a PlayerPrefs flag:
 * once the review reward has been taken only the watch-ad button shows; before that the review
 * button appears on about one load in three.
 */
using UnityEngine;

public class LoaderPanel : MonoBehaviour {

    public GameObject watchAds;
    public GameObject reviewForReward;
    public void Force_Start()
    {
		if (StaticSet.IS_LOG)
        	Debug.Log("LoaderPanel start"); 
		//Init Anchor of btns
		GameObject.Find ("BtnsManager").GetComponent<BtnsManager> ().InitLoderPanelBtns (); 
		
        SetRewardBtns();
	}

    void SetRewardBtns()
    {
        int _isReviewed = PlayerPrefs.GetInt(StaticSet.IS_REVIEWED_FOR_REWARD, 0);
		if(StaticSet.IS_LOG)
        	Debug.Log("isReviewed / " + _isReviewed);
        if (_isReviewed == 1)
        {
            watchAds.SetActive(true);
            reviewForReward.SetActive(false);
        }
        else
        {
            // Random.Range with ints excludes the upper bound, so _rand is 0, 1 or 2, and only 0,
            // one chance in three, shows the review button.
            int _rand = Random.Range(0, 3); 
            if (_rand == 0)
            {
                watchAds.SetActive(false);
                reviewForReward.SetActive(true);
            }
            else
            {
                watchAds.SetActive(true);
                reviewForReward.SetActive(false);
            }
        }
    }

    void OnClickExit()
    {
		if(StaticSet.IS_LOG)
        	Debug.Log("OnClickExit");
        Core.soundManager.PlayButtonClickSound();
        GameObject.Find("PanelManager").GetComponent<PanelManager>().LoadPanel(PanelManager.PANEL_TYPE.EXIT);
    }

    void OnClickWatchAds()
    {
		if(StaticSet.IS_LOG)
        	Debug.Log("OnClickWatchAds");
        Core.soundManager.PlayButtonClickSound();
        watchAds.SetActive(false);
        // The 20 coins are granted in UnityAdsManager's result callback, not here.
        Core.unityAdsManager.OnBtnUnityAds_Add20Coin();
    }

    void OnClickReviewForReward()
    {
		if(StaticSet.IS_LOG)
        	Debug.Log("OnClickReviewForReward");
        Core.soundManager.PlayButtonClickSound();
        Core.coinManager.AddCoin(50);

        // Saving 1 makes later SetRewardBtns calls show only the watch-ad button.
        PlayerPrefs.SetInt(StaticSet.IS_REVIEWED_FOR_REWARD, 1);
        reviewForReward.SetActive(false);
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("http://itunes.apple.com/app/snake-classic/id1050488488?mt=8");
        }
        else
        {
            Application.OpenURL("http://play.google.com/store/apps/details?id=com.fire.snake");
        }
    }
}
