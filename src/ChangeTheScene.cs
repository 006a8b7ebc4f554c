/*
 * Loads the scene whose name is passed in through AutoFade.LoadLevel, with black as its color
 * argument.
 */
using UnityEngine;

public class ChangeTheScene : MonoBehaviour
{
	public void ChangeToScene(string sceneToChangeTo)
	{
			AutoFade.LoadLevel(sceneToChangeTo ,2,1,Color.black);
	}
}
