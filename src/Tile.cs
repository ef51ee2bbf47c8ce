/*
 * Tile component whose Start and Update are empty.
 */
using UnityEngine;

public class Tile : MonoBehaviour {

    void Start()
    {
	
    }
	
    void Update()
    {
	
    }

  
}
