/*
 * While Return is held, it loads the "wrath" scene through AutoFade.
 */
using UnityEngine;

public class NewScene6 : MonoBehaviour {

	void Start()
	{
		
	}
	
	void Update()
	{
		if (Input.GetKey(KeyCode.Return))
		{
		AutoFade.LoadLevel("wrath" ,2,1,Color.black);
		}
	}
}
