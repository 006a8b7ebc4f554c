using UnityEngine;
using System.Collections;

/// <summary>
/// Fades the screen to a colour, loads a scene, then fades back in. The fading object survives the
/// load and removes itself at the end; a call while a fade is under way is ignored.
/// </summary>
public class AutoFade : MonoBehaviour
{
	private static AutoFade fading;
	private Texture2D texture;
	private Color colour;
	private float alpha;

	public static void LoadLevel(string levelName, float fadeOutTime, float fadeInTime, Color color)
	{
		Begin(fadeOutTime, fadeInTime, color, () => Application.LoadLevel(levelName));
	}

	public static void LoadLevel(int levelIndex, float fadeOutTime, float fadeInTime, Color color)
	{
		Begin(fadeOutTime, fadeInTime, color, () => Application.LoadLevel(levelIndex));
	}

	static void Begin(float fadeOutTime, float fadeInTime, Color color, System.Action load)
	{
		// The title screens call this on every frame while Return is held: only the first call fades.
		if (fading)
		{
			return;
		}
		GameObject fader = new GameObject("AutoFade");
		DontDestroyOnLoad(fader);
		fading = fader.AddComponent(typeof(AutoFade)) as AutoFade;
		fading.colour = color;
		fading.texture = new Texture2D(1, 1);
		fading.texture.SetPixel(0, 0, Color.white);
		fading.texture.Apply();
		fading.StartCoroutine(fading.Fade(fadeOutTime, fadeInTime, load));
	}

	IEnumerator Fade(float fadeOutTime, float fadeInTime, System.Action load)
	{
		while (alpha < 1)
		{
			alpha = Mathf.Clamp(alpha + Time.deltaTime / fadeOutTime, 0, 1);
			yield return null;
		}
		load();
		while (alpha > 0)
		{
			alpha = Mathf.Clamp(alpha - Time.deltaTime / fadeInTime, 0, 1);
			yield return null;
		}
		Destroy(gameObject);
	}

	void OnGUI()
	{
		// The white texture is tinted with the colour at the current alpha over the whole screen.
		GUI.color = new Color(colour.r, colour.g, colour.b, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture);
	}
}
