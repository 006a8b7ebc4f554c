/*
 * Any collision loads the next scene in build order through AutoFade.
 */
using UnityEngine;

public class LoadLevels : MonoBehaviour {

	void OnCollisionEnter2D () 
	{  
	AutoFade.LoadLevel(Application.loadedLevel+1 ,2,1,Color.black);
		
	
	}
}
