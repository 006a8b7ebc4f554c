/*
 * While Return is held, it loads the "main menu" scene through AutoFade.
 */
using UnityEngine;

public class NewScene7 : MonoBehaviour {

	void Start()
	{
		
	}
	
	void Update()
	{
		if (Input.GetKey(KeyCode.Return))
		{
		AutoFade.LoadLevel("main menu" ,2,1,Color.black);
		}
	}
}
