// Stand-in for the Unity engine (not Unity's code): sound, sprites, the camera and the immediate GUI.
// Nothing is rendered or heard: a sound is marked playing, and what the GUI draws is kept on Host.
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Camera : Behaviour
	{
		public int cullingMask = -1;
		public float orthographicSize = 5;

		// The camera of the object tagged "MainCamera".
		public static Camera main => Host.scene.Where(go => go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault();

		// For an orthographic camera: the screen's height spans twice orthographicSize.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = orthographicSize * 2 / Screen.height;
			Vector3 p = transform.position;
			return new Vector3(p.x + (position.x - Screen.width / 2f) * unit, p.y + (position.y - Screen.height / 2f) * unit, p.z + position.z);
		}
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { }
		public void SetPixel(int x, int y, Color color) { }
		public void Apply() { }
	}

	public class GUIStyle { }

	public class GUIText : Behaviour { }

	public static class GUI
	{
		public static Color color = Color.white;
		public static void DrawTexture(Rect position, Texture2D image) => Host.textures.Add((position, color));
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void Label(string text) => Host.drawn.Add(text);

		// True in the frame the host clicks the button with this text.
		public static bool Button(string text)
		{
			Host.drawn.Add(text);
			return text == Host.button;
		}
	}
}
