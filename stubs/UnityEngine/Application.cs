// Stand-in for the Unity engine (plain stand-in, not a rebuild): Application, Time, Screen, Debug, GUI, Event, Input, Handheld.
using System.Globalization;
using System.IO;

namespace UnityEngine {
	public enum SystemLanguage { English, Korean, Unknown }

	public static class Application {
		// From the process's UI culture, read on each access.
		public static SystemLanguage systemLanguage {
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ko" ? SystemLanguage.Korean : SystemLanguage.English; }
		}

		// GAME_DATA if set, else ./save made absolute.
		public static string persistentDataPath {
			get {
				string dir = System.Environment.GetEnvironmentVariable("GAME_DATA");
				return string.IsNullOrEmpty(dir) ? Path.GetFullPath("./save") : dir;
			}
		}

		public static int targetFrameRate { get; set; }

		// The last scene loaded.
		public static string loadedLevelName {
			get { return level; }
			internal set { level = value; }
		}
		static string level = "";

		public static AsyncOperation LoadLevelAsync(string levelName){
			return Engine.LoadAsync(levelName);
		}
	}

	public static class Time {
		public static float timeScale = 1f;

		public static float deltaTime { get { return (float)Engine.dt; } }
		public static float time { get { return (float)Engine.time; } }
	}

	public static class Screen {
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Debug {
		public static void Log(object message){
			Engine.print(Text(message));
		}

		public static void LogError(object message){
			Engine.print("Error: " + Text(message));
		}

		public static void LogWarning(object message){
			Engine.print("Warning: " + Text(message));
		}

		static string Text(object message){
			return message == null ? "Null" : message.ToString();
		}
	}

	// No renderer: drawing shows nothing.
	public static class GUI {
		public static Color color { get; set; }

		public static void DrawTexture(Rect position, Texture image){
		}
	}

	// The event an OnGUI call handles: each frame a layout, then a repaint.
	public class Event {
		public static Event current { get; internal set; }
		public EventType type { get; internal set; }
	}

	public enum EventType { Repaint, Layout }

	public static class Input {
		public static bool multiTouchEnabled { get; set; }
	}

	public static class Handheld {
		// Hook for tests: how many times Vibrate was called.
		public static int vibrations;

		public static void Vibrate(){
			vibrations++;
			Engine.print("vibrate");
		}
	}
}
