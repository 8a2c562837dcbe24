// Stand-in for the Unity engine (plain stand-in, not a rebuild): value types, Mathf, Random, and the small components.
namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b){
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b){
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d){
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator *(float d, Vector3 a){
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b) : this(r, g, b, 1f){
		}

		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1f, 1f, 1f); } }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height){
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public static int Min(int a, int b){ return a < b ? a : b; }

		// Halves go to the even number, as in Unity.
		public static int RoundToInt(float f){
			return (int)System.Math.Round(f);
		}
	}

	// One generator; tests reseed it through seed.
	public static class Random {
		static System.Random rng = new System.Random();

		public static int seed {
			set { rng = new System.Random(value); }
		}

		// max excluded.
		public static int Range(int min, int max){
			return max <= min ? min : rng.Next(min, max);
		}
	}

	public class Camera : Behaviour {
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	// Application.LoadLevelAsync's answer: progress over 120 frames, then the scene loads.
	public class AsyncOperation {
		internal string scene;
		internal int frames;
		internal float p;
		internal bool done;

		public bool isDone { get { return done; } }
		public float progress { get { return p; } }
	}

	public sealed class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	// No network behind it: done at once, and the texture stays as it is.
	public sealed class WWW {
		public WWW(string url){
		}

		public void LoadImageIntoTexture(Texture2D tex){
		}
	}
}
