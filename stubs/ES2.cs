// Small working replacement for Easy Save 2: "file?tag=name" values stored for real in a text file under Application.persistentDataPath, one line per tag: tag<TAB>type<TAB>value (arrays comma-separated, \ escapes).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class ES2 {
	public static bool Exists(string identifier){
		string file, tag;
		Split(identifier, out file, out tag);
		if(tag == null) return File.Exists(PathOf(file));
		return Read(file).ContainsKey(tag);
	}

	public static void Save<T>(T param, string identifier){
		string file, tag;
		Split(identifier, out file, out tag);
		string value;
		System.Array array = param as System.Array;
		if(array != null){
			List<string> cells = new List<string>();
			foreach(object o in array) cells.Add(Escape(System.Convert.ToString(o, CultureInfo.InvariantCulture)));
			value = string.Join(",", cells.ToArray());
		} else {
			value = Escape(System.Convert.ToString(param, CultureInfo.InvariantCulture));
		}
		Dictionary<string, string> tags = Read(file);
		tags[tag] = typeof(T).Name + "\t" + value;
		StringBuilder sb = new StringBuilder();
		foreach(KeyValuePair<string, string> kv in tags) sb.Append(kv.Key).Append('\t').Append(kv.Value).Append('\n');
		string path = PathOf(file);
		Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
		File.WriteAllText(path, sb.ToString());
	}

	public static T Load<T>(string identifier){
		return Parse<T>(Unescape(Value(identifier)));
	}

	public static T[] LoadArray<T>(string identifier){
		string value = Value(identifier);
		if(value.Length == 0) return new T[0];
		string[] cells = value.Split(',');
		T[] result = new T[cells.Length];
		for(int n = 0; n < cells.Length; n++) result[n] = Parse<T>(Unescape(cells[n]));
		return result;
	}

	// the stored value text of a tag; a missing one throws, as ES2 does
	static string Value(string identifier){
		string file, tag;
		Split(identifier, out file, out tag);
		string line;
		if(!Read(file).TryGetValue(tag, out line)) throw new System.Exception("ES2: no tag \"" + tag + "\" in " + file);
		return line.Substring(line.IndexOf('\t') + 1);
	}

	static T Parse<T>(string s){
		// Loading goes through Convert.ChangeType, so here only types it can build from a string
		// load, such as numbers, bool and string; Easy Save 2 itself also reads Unity types such
		// as Vector3.
		return (T)System.Convert.ChangeType(s, typeof(T), CultureInfo.InvariantCulture);
	}

	static void Split(string identifier, out string file, out string tag){
		int q = identifier.IndexOf("?tag=");
		file = q < 0 ? identifier : identifier.Substring(0, q);
		tag = q < 0 ? null : identifier.Substring(q + 5);
	}

	static string PathOf(string file){
		return Path.Combine(Application.persistentDataPath, file);
	}

	// tag -> "type<TAB>value", in file order
	static Dictionary<string, string> Read(string file){
		Dictionary<string, string> tags = new Dictionary<string, string>();
		string path = PathOf(file);
		if(!File.Exists(path)) return tags;
		foreach(string line in File.ReadAllLines(path)){
			int t = line.IndexOf('\t');
			if(t > 0) tags[line.Substring(0, t)] = line.Substring(t + 1);
		}
		return tags;
	}

	static string Escape(string s){
		return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r").Replace(",", "\\c");
	}

	static string Unescape(string s){
		StringBuilder sb = new StringBuilder();
		for(int n = 0; n < s.Length; n++){
			char c = s[n];
			if(c == '\\' && n + 1 < s.Length){
				n++;
				c = s[n] == 't' ? '\t' : s[n] == 'n' ? '\n' : s[n] == 'r' ? '\r' : s[n] == 'c' ? ',' : s[n];
			}
			sb.Append(c);
		}
		return sb.ToString();
	}
}
