/*
 * While Return is held, it loads the "Level 6" scene through AutoFade.
 */
using UnityEngine;

public class NewScene4 : MonoBehaviour {

	void Start()
	{
		
	}
	
	void Update()
	{
		if (Input.GetKey(KeyCode.Return))
		{
		AutoFade.LoadLevel("Level 6" ,2,1,Color.black);
		}
	}
}
