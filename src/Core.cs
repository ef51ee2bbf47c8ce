/*
 * Static registry that lets every script reach the scene's manager components without its own
 * lookups. Each field is resolved by GameObject name and component type when Core's statics are
 * first initialized, so every named object must be active in the scene by then. Nothing here
 * refreshes them afterwards.
 */
using UnityEngine;

public class Core : MonoBehaviour {
	/// <summary>
	/// A missing or inactive object makes the chained GetComponent throw, which fails the whole
	/// static initialization of Core.
	/// </summary>
	public static							MapSetter mapSetter = GameObject.Find("MapSetter").GetComponent<MapSetter>();
	public static							SnakeSetter snakeSetter = GameObject.Find("SnakeSetter").GetComponent<SnakeSetter>();
	public static							FoodSetter foodSetter = GameObject.Find("FoodSetter").GetComponent<FoodSetter>();
	public static							GameFlowManager gameFlowManager = GameObject.Find("GameFlowManager").GetComponent<GameFlowManager>();
	public static							SnakeController snakeController = GameObject.Find("SnakeController").GetComponent<SnakeController>();
	public static							PanelManager panelManager = GameObject.Find("PanelManager").GetComponent<PanelManager>();
	public static							SoundManager soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
	public static							UnityAdsManager unityAdsManager = GameObject.Find("UnityAdsManager").GetComponent<UnityAdsManager>();
	public static							GameServiceManager gameServiceManager = GameObject.Find("GameServiceManager").GetComponent<GameServiceManager>();
	public static							CoinManager coinManager = GameObject.Find("CoinManager").GetComponent<CoinManager>();
	public static							DiffusionManager diffusionManager = GameObject.Find("DiffusionManager").GetComponent<DiffusionManager>();
}
