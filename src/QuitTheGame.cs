/*
 * Quits the application. The string parameter is not read.
 */
using UnityEngine;

public class QuitTheGame : MonoBehaviour
{
	public void ChangeTheScene (string sceneToChangeQuit)
	{
		Application.Quit();
	}
}
