// The start: loads the "Title" scene, runs the game's frames (60 a second) and reads commands, one a line, from standard input.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Program {
	public static void Main(){
		Scenes.Register();
		Engine.LoadScene("Title");
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (!Play.Do(line)) break;
		}
	}
}

// the commands: wait, tap, open, close, hit, push, focus, screen, quit
public static class Play {
	public static bool Do(string line){
		string[] w = line.Trim().Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return true;
		Console.WriteLine("> " + line.Trim());
		switch (w[0]) {
		case "quit":
			return false;
		case "wait":
			Engine.Run(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture));
			return true;
		case "screen":
			Console.Write(Screen());
			return true;
		case "tap":
			GameObject target = Find(w[1]);
			int n;
			if (w.Length < 4) target.SendMessage(w[2]);
			else if (int.TryParse(w[3], out n)) target.SendMessage(w[2], n);
			else target.SendMessage(w[2], w[3]);
			break;
		case "open":
			Find(w[1]).SetActive(true);
			break;
		case "close":
			Find(w[1]).SetActive(false);
			break;
		case "hit":
			Player.i.gameObject.SendMessage("OnTriggerEnter", Find("Obstacle").GetComponent<BoxCollider>());
			break;
		case "push":
			Dictionary<string, object> data = new Dictionary<string, object>();
			data[w[1]] = w[2];
			GameThrive.Deliver("push", data);
			break;
		case "focus":
			List<GameObject> told = new List<GameObject>();
			foreach (MonoBehaviour m in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()) {
				if (told.Contains(m.gameObject)) continue;
				told.Add(m.gameObject);
				m.gameObject.SendMessage("OnApplicationFocus", w[1] == "on", SendMessageOptions.DontRequireReceiver);
			}
			break;
		default:
			Console.WriteLine("unknown command: " + w[0]);
			return true;
		}
		// a press happens inside a frame
		Engine.Step();
		return true;
	}

	// an object of the scenes by name (a copy made from a prefab answers to its prefab's name too), active ones first
	public static GameObject Find(string name){
		GameObject found = null;
		foreach (GameObject root in Scenes.roots) {
			if (root == null) continue;
			found = Find(root.transform, name, true);
			if (found != null) return found;
		}
		foreach (GameObject root in Scenes.roots) {
			if (root == null) continue;
			found = Find(root.transform, name, false);
			if (found != null) return found;
		}
		throw new ArgumentException("no object named " + name);
	}

	static GameObject Find(Transform t, string name, bool active){
		if ((!active || t.gameObject.activeInHierarchy) && (t.gameObject.name == name || t.gameObject.name == name + "(Clone)")) return t.gameObject;
		foreach (Transform child in t) {
			GameObject found = Find(child, name, active);
			if (found != null) return found;
		}
		return null;
	}

	// what a player sees: the active panels and popups, and the text of every active label
	public static string Screen(){
		StringBuilder s = new StringBuilder();
		foreach (GameObject root in Scenes.roots) {
			if (root != null && root.activeInHierarchy) Screen(root.transform, s);
		}
		return s.ToString();
	}

	static void Screen(Transform t, StringBuilder s){
		string name = t.gameObject.name.Replace("(Clone)", "");
		if (name.EndsWith("Panel") || name.EndsWith("Pannel") || name.EndsWith("Popup") || name == "Shop") s.AppendLine("[" + name + "]");
		UILabel label = t.GetComponent<UILabel>();
		if (label != null && !string.IsNullOrEmpty(label.text)) s.AppendLine("  " + name + ": " + label.text);
		foreach (Transform child in t) {
			if (child.gameObject.activeInHierarchy) Screen(child, s);
		}
	}
}
