/*
 * While Return is held, it loads the "Sloth" scene through AutoFade.
 */
using UnityEngine;

public class NewScene2 : MonoBehaviour {

	void Start()
	{
		
	}
	
	void Update()
	{
		if (Input.GetKey(KeyCode.Return))
		{
			AutoFade.LoadLevel("Sloth" ,2,1,Color.black);
		}
	}
}
