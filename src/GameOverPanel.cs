/*
 * Fills in the game-over screen from GamePlayDatas and PlayerPrefs and handles its buttons.
 * Force_Start shows the score, the stored best score and a continue price that rises with
 * GamePlayDatas.adsCount, and lays out the buttons by whether adsCount is past maxAdsCount.
 * OnClickUseCoin applies the same price table, spending coins and continuing only on success.
 */
using UnityEngine;
using System.Collections;

public class GameOverPanel : MonoBehaviour {
    public tk2dTextMesh scoreData_Text;
    public tk2dTextMesh bestScoreData_Text;
	public GameObject btn_ContinueInGameOver; 
	public GameObject btn_useCoin; 
    public GameObject btn_home;
    public GameObject btn_regame;
    public GameObject btn_share;
	public tk2dTextMesh text_useCoin; 
    public GameObject screenShot;

    public void Force_Start()
    {
		if (StaticSet.IS_LOG)
        	Debug.Log("GameOverPanel start");
		//Init Anchor
		GameObject.Find ("BtnsManager").GetComponent<BtnsManager> ().InitGameOverPanelBtns (); 
		
        //Set score text
        scoreData_Text.text = GamePlayDatas.score.ToString();
        // Reads key "_best_score" with 0 when nothing is saved; this panel never writes it.
        bestScoreData_Text.text = PlayerPrefs.GetInt("_best_score", 0).ToString(); 

		// Price by adsCount: 0 costs 10, 1 costs 20, 2 costs 30, 3 costs 50, anything else shows
		// 0. OnClickUseCoin repeats this table, so both must change together.
		string _s_useCoin = string.Empty; 
		switch (GamePlayDatas.adsCount)
		{
		case 0:
			_s_useCoin = "10"; 	
			break; 
		case 1:
			_s_useCoin = "20"; 
			break; 
		case 2:
			_s_useCoin = "30"; 
			break; 
		case 3:
			_s_useCoin = "50"; 
			break; 
		default:
			_s_useCoin = "0"; 
			break; 
		}
		text_useCoin.text = _s_useCoin; 
		//use coin btn or contiue btn check 
		if (GamePlayDatas.adsCount > GameplayDefines.maxAdsCount)
        {
			// Both continue options are hidden, and home, regame and share sit in one row at x
			// -120, 0 and 120.
			btn_useCoin.SetActive (false);
			btn_ContinueInGameOver.SetActive (false);
			btn_home.GetComponent<tk2dCameraAnchor> ().AnchorOffsetPixels = new Vector2 (-120f, 0f);
			btn_regame.GetComponent<tk2dCameraAnchor> ().AnchorOffsetPixels = new Vector2 (0f, 0f);
			btn_share.GetComponent<tk2dCameraAnchor> ().AnchorOffsetPixels = new Vector2 (120f, 0f);
		}
		else
		{
			btn_useCoin.SetActive (true);
			btn_ContinueInGameOver.SetActive (true);
			// With the continue options kept, the same row is shifted 200 pixels down.
			btn_home.GetComponent<tk2dCameraAnchor> ().AnchorOffsetPixels = new Vector2 (-120f, -200f);
			btn_regame.GetComponent<tk2dCameraAnchor> ().AnchorOffsetPixels = new Vector2 (0f, -200f);
			btn_share.GetComponent<tk2dCameraAnchor> ().AnchorOffsetPixels = new Vector2 (120f, -200f);
		}
        
        // Whichever branch ran, all five buttons and the screenshot's parent end up inactive here;
        // only the anchor offsets chosen above carry over.
        btn_useCoin.SetActive(false);
        btn_ContinueInGameOver.SetActive(false);
        btn_home.SetActive(false);
        btn_regame.SetActive(false);
        btn_share.SetActive(false); 
        screenShot.transform.parent.gameObject.SetActive(false); 
    }

    IEnumerator LoadScreenShot_Coroutine()
    {
        string filePath = System.IO.Path.Combine(Application.persistentDataPath, "SPScreenshot.png");
        if(StaticSet.IS_LOG)
            Debug.Log("Force_Start / filePath // " + filePath ); 
        if (System.IO.File.Exists(filePath))
        {
            byte[] bytes = System.IO.File.ReadAllBytes(filePath);
            // LoadImage resizes the texture to the decoded image, so 200 by 200 is only a starting
            // size.
            Texture2D tex = new Texture2D(200, 200);
            tex.LoadImage(bytes);
            if(StaticSet.IS_LOG)
                Debug.Log("Force_Start / tex.name // " + tex.name); 

            // The crop is a square 80% of the width, 10% in from the left and 25% up from the
            // bottom; ratio fits it to 300 units, so a 1000-pixel-wide shot gives width 800, ratio
            // 0.375 and scale 11.25.
            float width = tex.width * 0.8f;
            float ratio = 300f / width; 

            Sprite _sprite = Sprite.Create(tex, new Rect(tex.width * 0.1f, tex.height * 0.25f, width , width ), new Vector2(0.5f, 0.5f));
            screenShot.GetComponent<SpriteRenderer>().sprite = _sprite;
            screenShot.transform.localScale = new Vector3(30f * ratio , 30f * ratio, 1f);
        }
        else
            yield return null;
    }

    /// <summary>
    /// Android shares the file through SPAndroidShare with the Android store link, iPhone through
    /// the diffusion manager with the iOS link; other platforms do nothing.
    /// </summary>
    void OnClickShare()
    {
		if(StaticSet.IS_LOG)
        	Debug.Log("OnClickShare");
        string filePath = System.IO.Path.Combine(Application.persistentDataPath, "SPScreenshot.png");
		string _scoreInfo = GamePlayDatas.score.ToString();
		if(StaticSet.IS_LOG)
        	Debug.Log("OnClickShare / filePath // " + filePath);
        if (Application.platform == RuntimePlatform.Android)
        {
            StuckPixel.SPAndroidShare.ShareFile(filePath, "Snake Classic !", "Enjoy SANKE CLASSIC with me! My snake is " + _scoreInfo + " meters long!    http://play.google.com/store/apps/details?id=com.fire.snake");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            //Go TO IOS Share
            Core.diffusionManager.Share("Enjoy SANKE CLASSIC with me! My snake is " + _scoreInfo + " meters long!", filePath, "http://itunes.apple.com/app/snake-classic/id1050488488?mt=8");
        }
    }

    void OnClickRegameInGameOver()
    {
		if(StaticSet.IS_LOG)
        	Debug.Log("OnClickRegameInGameOver");
		if (Time.timeScale == 0)
		{
			float t_TimeScale = Time.timeScale;
			Time.timeScale = 1f; 
			Core.soundManager.PlayButtonClickSound();
			Time.timeScale = t_TimeScale;  
		}
		else
			Core.soundManager.PlayButtonClickSound();
        Core.gameFlowManager.EndGame();
        Core.gameFlowManager.SetGame(); 
    }

	void OnClickUseCoin()
	{
		if (Time.timeScale == 0)
		{
			float t_TimeScale = Time.timeScale;
			Time.timeScale = 1f; 
			Core.soundManager.PlayButtonClickSound();
			Time.timeScale = t_TimeScale;  
		}
		else
			Core.soundManager.PlayButtonClickSound();
		int _int_usingCoin = 0; 
		switch (GamePlayDatas.adsCount)
		{
		case 0:
			_int_usingCoin = 10; 	
			break; 
		case 1:
			_int_usingCoin = 20; 
			break; 
		case 2:
			_int_usingCoin = 30; 
			break; 
		case 3:
			_int_usingCoin = 50; 
			break; 
		default:
			_int_usingCoin = 0; 
			break; 
		}
		if(StaticSet.IS_LOG)
			Debug.Log("OnClickUseCoin / usingCoin // " + _int_usingCoin); 
		// Only a true result from SubtractCoin continues the game; otherwise the panel stays as it
		// is.
		if (Core.coinManager.SubtractCoin(_int_usingCoin))
		{
			Core.gameFlowManager.ContinueGame (); 
		}
	}

}
