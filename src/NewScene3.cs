/*
 * While Return is held, it loads the "Envy" scene through AutoFade.
 */
using UnityEngine;

public class NewScene3 : MonoBehaviour {

	void Start()
	{
		
	}
	
	void Update()
	{
		if (Input.GetKey(KeyCode.Return))
		{
		AutoFade.LoadLevel("Envy" ,2,1,Color.black);
		}
	}
}
