// Stand-in for the Unity engine (plain stand-in, not a rebuild): Resources and the asset types (textures, text, clips, materials).
using System.IO;

namespace UnityEngine {
	public static class Resources {
		public static Object Load(string path){
			return Load(path, null);
		}

		// A registered prefab; else a text file from Resources/ beside the build; else a blank
		// placeholder named after the path (an empty texture or a one-second silent clip).
		public static Object Load(string path, System.Type systemTypeInstance){
			System.Type type = systemTypeInstance;
			GameObject prefab;
			if (Engine.prefabs.TryGetValue(path, out prefab))
				return type == null || type.IsInstanceOfType(prefab) ? prefab : null;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".txt");
			if ((type == null || type == typeof(TextAsset)) && File.Exists(file)) {
				TextAsset text = new TextAsset(File.ReadAllText(file));
				text.name = name;
				return text;
			}
			Object blank = null;
			if (type == typeof(Texture) || type == typeof(Texture2D)) blank = new Texture2D(0, 0);
			else if (type == null || type == typeof(AudioClip)) blank = new AudioClip();
			if ((object)blank != null) blank.name = name;
			return blank;
		}

		public static T Load<T>(string path) where T : Object {
			return Load(path, typeof(T)) as T;
		}

		// Nothing to free: the asset stays usable.
		public static void UnloadAsset(Object assetToUnload){
		}

		public static void UnloadUnusedAssets(){
		}
	}

	public class Texture : Object {
		internal int w, h;

		public int width { get { return w; } }
		public int height { get { return h; } }
	}

	public class Texture2D : Texture {
		Color[] pixels;

		public Texture2D(int width, int height){
			w = width;
			h = height;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color){
			pixels[y * w + x] = color;
		}

		// No renderer to upload to.
		public void Apply(){
		}
	}

	public class TextAsset : Object {
		string content;

		internal TextAsset(string text){
			content = text;
		}

		public string text { get { return content; } }
	}

	public class AudioClip : Object {
		internal AudioClip(){
		}

		// Placeholder clips are silent and one second long.
		public float length { get { return 1f; } }
	}

	public class Material : Object {
		internal Material(){
		}

		internal Material(Material source){
			name = source.name;
			mainTexture = source.mainTexture;
		}

		public Texture mainTexture { get; set; }
	}

	public class Renderer : Component {
		internal Material mat;

		// Each renderer has its own material, made when first asked for.
		public Material material {
			get {
				if (mat == null) mat = new Material();
				return mat;
			}
		}
	}
}
