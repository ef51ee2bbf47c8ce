/*
 * Global settings: the switch that every debug log checks, PlayerPrefs key names, and the effect
 * and music flags.
 */
using UnityEngine;

public class StaticSet : MonoBehaviour {
	public static readonly bool			 				IS_LOG = false;

	public static readonly string	 				IS_EFFECT_ON = "IS_EFFECT_ON";
	public static readonly string	 				IS_MUSIC_ON = "IS_MUSIC_ON";
	public static int								isEffectOn = 1;
	public static int								isMusicOn = 1;
	
	public static readonly string	 				IS_REVIEWED_FOR_REWARD = "IS_REVIEWED_FOR_REWARD";

	/// <summary>
	/// The key under which CoinManager stores the balance.
	/// </summary>
	public static readonly string	 				COIN = "COIN";
}
