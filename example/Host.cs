// Example host: does the Unity engine's part for the scripts in src/. It builds each scene's objects,
// fills their serialized fields, calls Awake and passes one tap a line from standard input to the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Host {
	private static readonly string[] keypads = { "tastiera10", "tastiera2", "tastiera8", "tastiera16", "tastiera20", "principale" };

	//what each scene holds: scripts (Awake runs in this order), input fields, texts, dropdowns, canvases
	private static readonly Dictionary<string, (string[] scripts, string[] fields, string[] texts, string[] dropdowns, string[] canvases)> scenes = new() {
		["Menu"] = (["Cambia_Scena"], [], [], [], []),
		["Converter"] = (["Cambia_Scena", "Char_Converter", "Operation", "Converter", "Canvas_Manager"], ["base10", "base2", "base8", "base16", "base20"], [], [], keypads),
		["Operations"] = (["Cambia_Scena", "Char_Converter", "Converter", "Operation", "Canvas_Manager"], ["primo", "secondo"], ["tot"], ["selectBase", "selectOperation"], keypads),
	};

	//the active scene's objects, by name
	public readonly Dictionary<string, GameObject> objects = new();

	public Host() {
		SceneManager.LoadScene("Menu");
		Build();
	}

	//builds the active scene, as Unity does when it loads one
	private void Build() {
		var scene = scenes[SceneManager.GetActiveScene().name];
		objects.Clear();
		foreach(string n in scene.scripts) Add(n).AddComponent(typeof(Cambia_Scena).Assembly.GetType(n));
		foreach(string n in scene.fields) {
			GameObject o = Add(n);
			o.AddComponent<InputField>().textComponent = o.AddComponent<Text>();
		}
		foreach(string n in scene.texts) Add(n).AddComponent<Text>();
		foreach(string n in scene.dropdowns) Add(n).AddComponent<Dropdown>();
		foreach(string n in scene.canvases) {
			GameObject o = Add(n);
			o.AddComponent<Canvas>();
			o.AddComponent<CanvasGroup>().alpha = 0;
		}
		//serialized fields first, then Awake
		var scripts = scene.scripts.Select(n => objects[n].GetComponent<MonoBehaviour>()).ToList();
		foreach(MonoBehaviour s in scripts)
			foreach(FieldInfo f in s.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if(f.IsDefined(typeof(SerializeField)) && objects.TryGetValue(f.Name, out GameObject o))
					f.SetValue(s, Find(o, f.FieldType));
		foreach(MonoBehaviour s in scripts)
			s.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(s, null);
	}

	private GameObject Add(string name) => objects[name] = new GameObject();

	private static object Find(GameObject o, Type type) =>
		type == typeof(GameObject) ? o : o.GetComponents<Component>().First(type.IsInstanceOfType);

	private object Argument(string text, Type type) =>
		type == typeof(string) ? text : type == typeof(int) ? int.Parse(text) : Find(Object(text), type);

	private GameObject Object(string name) =>
		objects.TryGetValue(name, out GameObject o) ? o : throw new ArgumentException("no object " + name);

	//a tap: "object.member [argument]" calls a public method, or sets a property
	public void Tap(string line) {
		string[] words = line.Split(' ', 2);
		string[] target = words[0].Split('.', 2);
		string argument = words.Length > 1 ? words[1] : null;
		string member = target.Length > 1 ? target[1] : "";
		Scene before = SceneManager.GetActiveScene();
		foreach(Component c in Object(target[0]).GetComponents<Component>()) {
			MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == member && x.GetParameters().Length == (argument == null ? 0 : 1));
			PropertyInfo p = argument == null ? null : c.GetType().GetProperty(member);
			if(m != null) m.Invoke(c, argument == null ? null : new[] { Argument(argument, m.GetParameters()[0].ParameterType) });
			else if(p != null) p.SetValue(c, Argument(argument, p.PropertyType));
			else continue;
			//a scene loaded by the tap replaces the objects once it is handled
			if(SceneManager.GetActiveScene() != before) Build();
			return;
		}
		throw new ArgumentException("no member " + member + " on " + target[0]);
	}

	//the active scene's name and what its screen shows
	public string Screen() {
		string shown = SceneManager.GetActiveScene().name + ":";
		foreach(var (n, o) in objects) {
			if(o.GetComponent<InputField>() is InputField f) shown += " " + n + "=" + f.text;
			else if(o.GetComponent<Text>() is Text t) shown += " " + n + "=" + t.text;
			else if(o.GetComponent<Dropdown>() is Dropdown d) shown += " " + n + "=" + d.value;
			else if(o.GetComponent<CanvasGroup>()?.alpha == 1) shown += " [" + n + "]";
		}
		return shown;
	}

	public static void Main() {
		Host host = new Host();
		Console.WriteLine(host.Screen());
		string line;
		while((line = Console.ReadLine()) != null) {
			try {
				host.Tap(line);
			} catch(Exception e) {
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
			Console.WriteLine(host.Screen());
		}
	}
}
