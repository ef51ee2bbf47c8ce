/*
 * Holds an empty Force_Start; the plus button click only writes a log line.
 */
using UnityEngine;

public class CoinPanel : MonoBehaviour {

	public void Force_Start()
	{
		// nothing in here
	}

	void OnClickPlus()
	{
		if(StaticSet.IS_LOG)
			Debug.Log ("CoinPanel / OnClickPlus"); 
	}

    
}
