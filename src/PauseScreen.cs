/*
 * Escape toggles pause by setting Time.timeScale to 0 or 1. While paused, it draws an IMGUI menu
 * to resume, load scene 0, reload the current scene or quit.
 */
using UnityEngine;

public class PauseScreen: MonoBehaviour 
{
	private bool paused;
	
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			// togglePause decides from the current timeScale, not from paused, and returns the new
			// state. paused stays in step only if no other code changes timeScale.
			paused = togglePause();
		}
	}
	
	void OnGUI() 
	{
		if (paused) 
		{
			// The menu uses a fixed pixel rectangle that does not follow the screen size.
			GUILayout.BeginArea (new Rect (700, 350, 400, 400));
			GUILayout.Label ("Paused");
			
			if (GUILayout.Button ("Resume"))
			{
			paused = togglePause();
			}
			
			if (GUILayout.Button ("Restart game"))
			{
				// Unpauses first, so timeScale is back at 1 when the new scene runs.
				paused = togglePause();
				Application.LoadLevel (0);
			}
			
			if (GUILayout.Button ("Restart level"))
			{
				paused = togglePause();	
						
				AutoFade.LoadLevel(Application.loadedLevel, 2, 1, Color.black);
				

			}
			
			if (GUILayout.Button ("Quit"))
			{
			Application.Quit();
				paused = togglePause();
			}
			GUILayout.EndArea();
		}		
	}
	
	bool togglePause()
	{
		if (Time.timeScale == 0.0f) 
		{
			Time.timeScale = 1;
			return false;
		}
		
		else
		{
			Time.timeScale = 0;
			return true;
		}
	}
}
