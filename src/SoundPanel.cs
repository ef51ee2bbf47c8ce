using UnityEngine;

public class SoundPanel : MonoBehaviour {
    public GameObject effectOff;
    public GameObject musicOff;

    /// <summary>
    /// Switches the effect sounds off or on, saves the choice and shows the off icon while they are
    /// off.
    /// </summary>
    void OnClickEffect()
    {
		if(StaticSet.IS_LOG)
        	Debug.Log("OnClickEffect");
        if (StaticSet.isEffectOn == 1)
        {
            StaticSet.isEffectOn = 0;
            effectOff.SetActive(true);
        }
        else
        {
            StaticSet.isEffectOn = 1;
            effectOff.SetActive(false);
        }
        PlayerPrefs.SetInt(StaticSet.IS_EFFECT_ON, StaticSet.isEffectOn);
        Core.soundManager.PlayButtonClickSound();
    }

    /// <summary>
    /// Switches the music off or on, saves the choice, shows the off icon while it is off and stops
    /// or starts the music.
    /// </summary>
    void OnClickMusic()
    {
		if(StaticSet.IS_LOG)
        	Debug.Log("OnClickMusic");
        Core.soundManager.PlayButtonClickSound();
        if (StaticSet.isMusicOn == 1)
        {
            StaticSet.isMusicOn = 0;
            musicOff.SetActive(true);
            Core.soundManager.StopBGM();
        }
        else
        {
            StaticSet.isMusicOn = 1;
            musicOff.SetActive(false);
            Core.soundManager.PlayBGM();
        }
        PlayerPrefs.SetInt(StaticSet.IS_MUSIC_ON, StaticSet.isMusicOn);
    }
}
