/*
 * While Return is held, it loads the "Pride" scene through AutoFade.
 */
using UnityEngine;

public class NewScene5 : MonoBehaviour {

	void Start()
	{
		
	}
	
	void Update()
	{
		if (Input.GetKey(KeyCode.Return))
		{
		AutoFade.LoadLevel("Pride" ,2,1,Color.black);
		}
	}
}
