// Stand-in for the Unity engine's textures, immediate-mode GUI and audio. Nothing is drawn and no
// sound card is used: GUI.Button answers the host's click, and sounds are printed.
using System;
using System.Globalization;

namespace UnityEngine {

	public class Texture : Object { }

	public class Texture2D : Texture {
		readonly Color[] pixels;
		readonly int width;
		public Texture2D(int width, int height) { this.width = width; pixels = new Color[width * height]; }
		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		public void Apply() { }
	}

	public class RectOffset {
		public int left, right, top, bottom;
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset overflow = new RectOffset(0, 0, 0, 0);
		/// <summary>A style named by a string; this GUI has no skin to look it up in.</summary>
		public static implicit operator GUIStyle(string name) { return new GUIStyle(); }
	}

	public class GUIContent {
		public string text = string.Empty;
		public static GUIContent none { get { return new GUIContent(); } }
	}

	public static class GUI {
		public static void DrawTexture(Rect position, Texture image) { }
		public static void Box(Rect position, GUIContent content, GUIStyle style) { }
		/// <summary>True when this frame's click fell inside the rect.</summary>
		public static bool Button(Rect position, string text, GUIStyle style) {
			return Engine.guiClick.HasValue && position.Contains(Engine.guiClick.Value);
		}
	}

	public class AudioClip : Object {
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		bool playing;
		float startedAt;

		/// <summary>True while it loops, or until the clip's length has passed in real time.</summary>
		public bool isPlaying {
			get { return playing && clip != null && (loop || Time.realtimeSinceStartup - startedAt < clip.length); }
		}

		public void Play() {
			playing = true;
			startedAt = Time.realtimeSinceStartup;
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "sound: {0} plays {1} at volume {2}", gameObject.name, clip.name, volume));
		}

		public void Stop() {
			playing = false;
			Console.WriteLine("sound: " + gameObject.name + " stops");
		}
	}
}
