/*
 * While Return is held, it loads the "Main Menu" scene through AutoFade.
 */
using UnityEngine;

public class Mainmenu : MonoBehaviour {

	void Start()
	{
		
	}
	
	void Update()
	{
		if (Input.GetKey(KeyCode.Return))
		{
			AutoFade.LoadLevel("Main Menu" ,2,1,Color.black);

		}
		
	}
}
