// Small working replacement for NGUI's called members: widgets keep their values (no renderer draws them); AddChild and the Localization table work for real.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;

	// NGUI's alpha is the colour's alpha
	public float alpha {
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget {
	public string text;
}

public class UISprite : UIWidget {
	public string spriteName;
}

public class UITexture : UIWidget {
	public Texture mainTexture;
}

public class UIGrid : MonoBehaviour {
	public void ConstrainWithinPanel(){
		// no renderer, so no panel bounds to keep the rows within
	}
}

public class UIScrollView : MonoBehaviour {
}

public class UIDragScrollView : MonoBehaviour {
	public UIScrollView scrollView;
}

public class UIButtonColor : MonoBehaviour {
	public Color defaultColor;
}

public class UISlider : MonoBehaviour {
	public float value;
}

public static class NGUITools {
	// a copy of the prefab under parent, at the parent's origin
	public static GameObject AddChild(GameObject parent, GameObject prefab){
		GameObject go = Object.Instantiate(prefab) as GameObject;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localScale = Vector3.one;
		return go;
	}
}

public static class Localization {
	public static string language { get; set; }
	static string[] languages = new string[0];
	static Dictionary<string, string[]> table = new Dictionary<string, string[]>();

	// "KEY,Lang1,Lang2..." then one "key,value1,value2..." row per key (plain commas, no quoting)
	public static bool LoadCSV(TextAsset asset, bool merge){
		if(asset == null) return false;
		if(!merge) table.Clear();
		string[] lines = asset.text.Replace("\r", "").Split('\n');
		string[] header = lines[0].Split(',');
		languages = new string[header.Length - 1];
		System.Array.Copy(header, 1, languages, 0, languages.Length);
		for(int n = 1; n < lines.Length; n++){
			if(lines[n].Length == 0) continue;
			string[] cells = lines[n].Split(',');
			string[] values = new string[cells.Length - 1];
			System.Array.Copy(cells, 1, values, 0, values.Length);
			table[cells[0]] = values;
		}
		return true;
	}
}
