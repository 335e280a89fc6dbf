// A stand-in for the Unity engine, not Unity: its static services and the immediate-mode GUI,
// which writes each control as a line of the frame's screen text and answers the host's clicks.
using System;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Fixed at one sixtieth here, while Unity's deltaTime is the measured length of the last
		/// frame.
		/// </summary>
		public static float deltaTime => 1f / 60;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1024 by 768 in this stub; Unity reports the real screen or window size.
		/// </summary>
		public static int width => 1024;
		public static int height => 768;
		public static int sleepTimeout;
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings
	{
		public static QualityLevel currentLevel;
	}

	public static class RenderSettings
	{
		static Color ambient, fog;
		static Material sky;

		public static Color ambientLight { get => ambient; set => EngineHost.Log ("ambientLight " + (ambient = value)); }
		public static Material skybox { get => sky; set => EngineHost.Log ("skybox " + (sky = value)?.name); }
		public static Color fogColor { get => fog; set => EngineHost.Log ("fogColor " + (fog = value)); }
	}

	public static class Resources
	{
		public static Object Load (string path) => EngineHost.assets.TryGetValue (path, out Object asset) ? asset : null;
	}

	public static class Application
	{
		/// <summary>Replaces the scene at the end of the frame.</summary>
		public static void LoadLevel (string name) => EngineHost.levelToLoad = name;
	}

	public static class Debug
	{
		public static void Log (object message) => EngineHost.Log (message?.ToString ());
	}

	public class Event
	{
		public static Event current { get; } = new Event ();
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;

		public static void DrawTexture (Rect position, Texture image) => EngineHost.Show (image.name + " at alpha " + color.a.ToString ("0.00"));
	}

	public static class GUILayout
	{
		/// <summary>
		/// Layout areas and groups do nothing here; Unity positions controls within them, while
		/// this stub only lists lines.
		/// </summary>
		public static void BeginArea (Rect screenRect)
		{
		}

		public static void EndArea ()
		{
		}

		public static void BeginVertical ()
		{
		}

		public static void EndVertical ()
		{
		}

		public static void Label (string text) => EngineHost.Show (text);
		public static void Label (string text, GUIStyle style) => EngineHost.Show (text);

		public static string TextArea (string text)
		{
			EngineHost.Show (text);
			return text;
		}

		public static bool Button (string text)
		{
			EngineHost.Show ("[" + text + "]");
			return EngineHost.Clicked (text);
		}

		public static bool Toggle (bool value, string text)
		{
			value ^= EngineHost.Clicked (text);
			EngineHost.Show ((value ? "[x] " : "[ ] ") + text);
			return value;
		}

		public static int SelectionGrid (int selected, string[] texts, int xCount, GUIStyle style)
		{
			int clicked = Array.FindIndex (texts, EngineHost.Clicked);
			if (clicked >= 0)
				selected = clicked;
			for (int j = 0; j < texts.Length; j++)
				EngineHost.Show ((j == selected ? "(o) " : "( ) ") + texts[j]);
			return selected;
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent (Type requiredComponent)
		{
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}
}
