/*
 * Plays background music on a looping source and one-shot effects at the camera's position, gated
 * by on/off settings. Force_Awake loads both settings from PlayerPrefs, where a missing key counts
 * as on, mirrors them onto the sound panel's off markers and starts or stops the music. Each
 * effect method returns early when effects are off; any value other than 0 lets it play.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public AudioClip backgroundMusic ;
    public AudioClip foodEatSound ; 
	public AudioClip speedDownFoodEatSound ; 
    public AudioClip dieSound ;
    public AudioClip startSound;
    public AudioClip heavyFoodEatSound;
    public AudioClip coinEatSound;
    public AudioClip buttonClickSound; 
    public AudioSource audioSource_Background ;
    public Transform camera ; 

    public void Force_Awake()
    {
        // These values stay in StaticSet, where every effect method reads isEffectOn on each call.
        StaticSet.isEffectOn = PlayerPrefs.GetInt(StaticSet.IS_EFFECT_ON, 1);
        StaticSet.isMusicOn = PlayerPrefs.GetInt(StaticSet.IS_MUSIC_ON, 1);
        if (StaticSet.isEffectOn == 1)
            Core.panelManager.soundPanel.effectOff.SetActive(false);
        else
            Core.panelManager.soundPanel.effectOff.SetActive(true); 
        if (StaticSet.isMusicOn == 1)
        {
            Core.panelManager.soundPanel.musicOff.SetActive(false);
            Core.soundManager.PlayBGM(); 
        }
        else
        {
            Core.panelManager.soundPanel.musicOff.SetActive(true);
            Core.soundManager.StopBGM(); 
        }
        
    }

    public void StopBGM()
    {
        audioSource_Background.Stop();
    }

    public void PlayBGM()
    {
        // Clip, loop and volume are reassigned on each call, so the music restarts from the
        // beginning at 0.35 volume.
        audioSource_Background.clip = backgroundMusic;
        audioSource_Background.loop = true;
        audioSource_Background.volume = 0.35f; 
        audioSource_Background.Play(); 
    }

    public void PlayFoodEatSound()
    {
		if(StaticSet.IS_LOG)
        	Debug.Log("PlayFoodEatSound");
        if (StaticSet.isEffectOn == 0)
            return;

        // PlayClipAtPoint plays through a temporary source at the camera's position, so effects
        // never touch audioSource_Background and can overlap each other.
        AudioSource.PlayClipAtPoint(foodEatSound, camera.position);  
    }

    public void PlaySpeedDownFoodEatSound()
    {
        if (StaticSet.isEffectOn == 0)
            return;

        AudioSource.PlayClipAtPoint(speedDownFoodEatSound, camera.position);  
    }

    public void PlayDieSound()
    {
        if (StaticSet.isEffectOn == 0)
            return;

        AudioSource.PlayClipAtPoint(dieSound, camera.position); 
    }

    public void PlayStartSound()
    {
        if (StaticSet.isEffectOn == 0)
            return;

        AudioSource.PlayClipAtPoint(startSound, camera.position);
    }
    public void PlayHeavyFoodEatSound()
    {
        if (StaticSet.isEffectOn == 0)
            return;

        AudioSource.PlayClipAtPoint(heavyFoodEatSound, camera.position);
    }
    public void PlayCoinEatSound()
    {
        if (StaticSet.isEffectOn == 0)
            return;

        AudioSource.PlayClipAtPoint(coinEatSound, camera.position);
    }
    public void PlayButtonClickSound()
    {
        if (StaticSet.isEffectOn == 0)
            return;

        AudioSource.PlayClipAtPoint(buttonClickSound, camera.position);
    }
}
