/*
 * Stands in for the Unity player in a text-driven run. The constructor loads saved preferences,
 * clears leftover engine state and loads Main_Menu. LoadScene builds a scene from its SceneInfo
 * entry and fills, by name, the public reference fields of the controller and then of every other
 * script. Command splits one typed line into simulated mouse, key or field input and steps frames
 * through Run. Each Frame prints the script errors collected during the step and acts on any quit
 * or scene request that scripts left in Engine's shared state. Everything printed accumulates in
 * output, and Command returns only the part appended during that call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: loads scenes from the table in Scenes.cs, fills their fields, runs frames and
/// carries out typed commands, writing what happens to its output.
/// </summary>
public class GameHost
{
	/// <summary>
	/// Grows for the host's whole life. Command returns only the slice it appended, so the
	/// constructor's own lines are read separately, straight from this builder.
	/// </summary>
	public readonly StringBuilder output = new StringBuilder();
	/// <summary>
	/// Set by each successful LoadScene. The "call" and "type" commands invoke methods on whatever
	/// controller is current.
	/// </summary>
	public MonoBehaviour controller;
	/// <summary>
	/// Set only inside Quit. Run stops stepping frames once it is true, and the command loop in
	/// Program stops reading.
	/// </summary>
	public bool quit;

	/// <summary>
	/// Make creates matching names inactive, and Show lists them under "open" when they are active.
	/// For example, "InfoMessageBox" and "MovingItemPrefab" start inactive, while "InventoryBox"
	/// does not.
	/// </summary>
	static readonly Regex startsInactive = new Regex("(Clicked|MessageBox|Menu|Panel|SubMenu|NotAvailable)$|^[Mm]ovingItem");
	/// <summary>
	/// FillFields supplies only fields, or arrays, of these types. Fill creates a new instance for
	/// each of the last three, while the others are found or created as scene objects.
	/// </summary>
	static readonly Type[] filled = { typeof(GameObject), typeof(Transform), typeof(RectTransform), typeof(TextMesh), typeof(Text),
		typeof(SpriteRenderer), typeof(Slider), typeof(Toggle), typeof(InputField), typeof(Camera), typeof(Sprite), typeof(Material), typeof(AudioClip) };

	public GameHost(string dataFolder)
	{
		PreviewLabs.PlayerPrefs.FilePath = Path.Combine(dataFolder, "PlayerPrefs.txt");
		PreviewLabs.PlayerPrefs.Load();
		// Works on a snapshot of Engine.objects, so destroying objects does not disturb the
		// enumeration. The shared clock, pending scene, quit flag and sound log are then reset
		// before the first scene loads.
		foreach (GameObject go in Engine.objects.ToArray()) UnityEngine.Object.Destroy(go);
		Engine.time = 0;
		Engine.pendingLevel = null;
		Engine.quitRequested = false;
		Engine.sounds.Clear();
		LoadScene("Main_Menu");
	}

	/// <summary>
	/// Every line ends in '\n', so output from Command always splits cleanly into lines.
	/// </summary>
	void Print(string line) { output.Append(line).Append('\n'); }

	/// Any object of that name, active or not.
	public static GameObject Named(string name)
	{
		// Returns the first match in list order, or null when none matches. A later object with
		// the same name is never returned.
		return Engine.objects.FirstOrDefault(o => o.name == name);
	}

	/// <summary>
	/// Finds or creates. Only a newly created object takes its active state from startsInactive; an
	/// existing one keeps its state. Several scene entries that name the same object therefore
	/// share one instance.
	/// </summary>
	static GameObject Make(string name)
	{
		GameObject go = Named(name);
		if (go) return go;
		go = new GameObject(name);
		go.SetActive(!startsInactive.IsMatch(name));
		return go;
	}

	/// <summary>
	/// Reuses a component of type T that is already present, so repeated calls on one object never
	/// stack duplicates.
	/// </summary>
	static T Part<T>(GameObject go) where T : Component
	{
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	/// A scene object or asset for one field value, named after the field.
	static object Fill(Type type, string name)
	{
		// Assets are not attached to scene objects. Each call creates a new instance carrying the
		// requested name, so two fields that name the same asset get separate instances.
		if (type == typeof(Sprite) || type == typeof(Material) || type == typeof(AudioClip)) {
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		// Other types are found or created on the object of that name, and any component already
		// there is reused.
		GameObject go = Make(name);
		if (type == typeof(GameObject)) return go;
		if (type == typeof(Transform)) return go.transform;
		return go.GetComponent(type) ?? go.AddComponent(type);
	}

	/// <summary>
	/// Turns "helpButton" into "HelpButton", the object name used when a scene gives no explicit
	/// name.
	/// </summary>
	static string Capital(string field) { return char.ToUpperInvariant(field[0]) + field.Substring(1); }

	/// Every public reference field still unset, and saved with the scene, gets an object named after it.
	static void FillFields(MonoBehaviour script, SceneInfo scene)
	{
		// A field that is already set, whether by the script's own initializer or by an earlier
		// pass, is kept. [NonSerialized] fields are skipped.
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			if (f.GetValue(script) != null || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
			// An array is filled only when scene.arrays lists its element names; otherwise it
			// stays null. A single field takes its name from scene.names when listed, else the
			// capitalised field name. For example, helpButton in New gets "HelpQuad", and male
			// gets "MaleQuad" through Quads.
			if (f.FieldType.IsArray && filled.Contains(f.FieldType.GetElementType())) {
				if (!scene.arrays.TryGetValue(f.Name, out string[] names)) continue;
				Array values = Array.CreateInstance(f.FieldType.GetElementType(), names.Length);
				for (int i = 0; i < names.Length; i++) values.SetValue(Fill(f.FieldType.GetElementType(), names[i]), i);
				f.SetValue(script, values);
			}
			else if (filled.Contains(f.FieldType)) f.SetValue(script, Fill(f.FieldType, scene.names.TryGetValue(f.Name, out string n) ? n : Capital(f.Name)));
		}
	}

	public void LoadScene(string name)
	{
		// An unknown name prints a note and leaves the current scene, its objects and the
		// controller as they were.
		if (!SceneInfo.All.TryGetValue(name, out SceneInfo scene)) {
			Print("scene " + name + " is not built yet; staying in " + Engine.loadedLevelName);
			return;
		}
		Engine.Unload();
		Engine.loading = true;
		Engine.loadedLevelName = name;
		// Each load creates a fresh Main Camera. Music is made only when none exists, so one kept
		// from an earlier scene is reused, not doubled.
		new GameObject("Main Camera", typeof(Camera), typeof(CameraResolutionController));
		if (!Named("Music")) new GameObject("Music", typeof(AudioSource), typeof(DontDestroy));
		// The controller is added first, so later Make calls for the same object name reuse that
		// object.
		controller = (MonoBehaviour)Make(scene.controllerObject).AddComponent(scene.controller);
		// Each entry is a name/parent pair, and both ends are made if missing. Parents can
		// therefore be listed before or after their own parents.
		foreach (string[] o in scene.objects) Make(o[0]).transform.parent = Make(o[1]).transform;
		foreach (Tuple<string, Type, bool> p in scene.parts) {
			// A component already on the object is reused. The enabled flag applies only to
			// Behaviours; for example, LoadMenuCharSelection on Party1Portrait1 starts disabled.
			Component c = Make(p.Item1).GetComponent(p.Item2) ?? Make(p.Item1).AddComponent(p.Item2);
			if (c is Behaviour b) b.enabled = p.Item3;
		}
		FillFields(controller, scene);
		// The snapshot is taken after the controller is filled, so scripts on objects created for
		// its fields are filled too. Objects created while filling these scripts are not
		// revisited.
		foreach (GameObject go in Engine.objects.ToArray())
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				if (mb != controller) FillFields(mb, scene);
		// Named returns null for a name that does not exist yet, so each hidden name must be
		// created by this point or the call throws.
		foreach (string h in scene.hidden) Named(h).SetActive(false);
		Engine.loading = false;
		// AwakePending is called only after every field is filled and the hidden objects are
		// deactivated.
		Engine.AwakePending();
		foreach (GameObject go in Engine.objects.ToArray()) Engine.SendTo(go, "OnLevelWasLoaded", scene.index);
		Print("scene: " + name);
	}

	/// Runs frames for that many seconds, loading a scene that a script asked for after its frame.
	public void Run(float seconds)
	{
		// Steps by Engine.step until the time is reached or quit is set. The 1e-4 margin absorbs
		// float drift. With a step of 0.1, Run(0.5f) gives five frames: after five additions t
		// sits near 0.5, and 0.5 < 0.4999 fails.
		for (float t = 0; t < seconds - 1e-4f && !quit; t += Engine.step) Frame();
	}

	void Frame()
	{
		Engine.Frame();
		foreach (Exception e in Engine.errors)
			Print("error: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
		// Errors are printed once and then cleared. pointerTarget is reset, so a press is aimed at
		// only one frame.
		Engine.errors.Clear();
		Engine.pointerTarget = null;
		if (Engine.quitRequested) Quit();
		// The request is cleared before loading. A script that asks for another scene during that
		// load therefore keeps its request for the next frame.
		if (Engine.pendingLevel != null) {
			string level = Engine.pendingLevel;
			Engine.pendingLevel = null;
			LoadScene(level);
		}
	}

	public void Quit()
	{
		// Only the first call sends OnApplicationQuit and flushes preferences. Later calls, such
		// as a quit command after a script already quit, do nothing.
		if (quit) return;
		foreach (GameObject go in Engine.objects.ToArray()) Engine.SendTo(go, "OnApplicationQuit");
		PreviewLabs.PlayerPrefs.Flush();
		quit = true;
		Print("quit");
	}

	GameObject Target(string name)
	{
		GameObject go = Named(name);
		// An unknown name yields a new object with a BoxCollider2D rather than an error.
		if (!go) {
			go = new GameObject(name);
			go.AddComponent<BoxCollider2D>();
		}
		return go;
	}

	/// A press on the object: the frame sees the button go down over it.
	void Press(GameObject go)
	{
		// Without a main camera, the pointer goes to the screen origin.
		Engine.mousePosition = Camera.main ? Camera.main.WorldToScreenPoint(go.transform.position) : new Vector3();
		Engine.pointerTarget = go;
		Engine.mouseDown = true;
		// OnMouseDown is sent only when the 2D raycast at the mouse position reports a collider.
		// The following Frame sees mouseDown.
		if (Physics2D.Raycast(Engine.mousePosition, new Vector2()).collider) Engine.SendTo(go, "OnMouseDown");
		Frame();
	}

	void Release(GameObject pressed, GameObject over)
	{
		// The pressed object gets OnMouseUp while over becomes the frame's pointer target, so a
		// drag released elsewhere still ends on the object it started on.
		Engine.pointerTarget = over;
		Engine.mouseUp = true;
		Engine.SendTo(pressed, "OnMouseUp");
		Frame();
	}

	public void Drag(GameObject go, float dx, float dy, GameObject onto)
	{
		Press(go);
		// Ten equal moves; for example, dx 100 moves 10 each step. At step 5, an active onto
		// target's collider, added by Part if absent, is sent with OnTriggerEnter2D.
		const int steps = 10;
		for (int i = 1; i <= steps; i++) {
			Engine.mousePosition = new Vector3(Engine.mousePosition.x + dx / steps, Engine.mousePosition.y + dy / steps, 0);
			Engine.SendTo(go, "OnMouseDrag");
			if (onto && onto.activeInHierarchy && i == steps / 2) Engine.SendTo(go, "OnTriggerEnter2D", Part<BoxCollider2D>(onto));
			Frame();
		}
		Release(go, onto);
	}

	/// One typed command; returns what it printed.
	public string Command(string line)
	{
		int start = output.Length;
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with '#' print nothing.
		if (w.Length == 0 || w[0].StartsWith("#")) return "";
		// Missing words, parse failures and reflection errors all end here as one error line.
		// Invoke wraps script exceptions, so the inner message is printed when present.
		try {
			switch (w[0]) {
			case "click":
				GameObject go = Target(w[1]);
				Press(go); Release(go, go); Run(0.5f);
				break;
			case "dclick":
				go = Target(w[1]);
				// The second press follows 0.06 seconds after the first release.
				Press(go); Release(go, go); Run(0.06f); Press(go); Release(go, go); Run(0.5f);
				break;
			case "drag":
				// Syntax is "drag NAME DX [DY] [onto TARGET]", and DY is read only when the fourth
				// word is not "onto". For example, "drag Sword 30 onto Chest" gives dx 30, dy 0
				// and target Chest.
				int onto = Array.IndexOf(w, "onto");
				float dy = w.Length > 3 && onto != 3 ? Num(w[3]) : 0;
				Drag(Target(w[1]), Num(w[2]), dy, onto > 0 ? Target(w[onto + 1]) : null);
				Run(0.5f);
				break;
			case "key":
				// The word must match a KeyCode member name exactly, or Enum.Parse throws.
				Engine.keyDown = (KeyCode)Enum.Parse(typeof(KeyCode), w[1]);
				Frame(); Run(0.5f);
				break;
			case "type":
				// Words after the object name are rejoined with single spaces, so repeated spaces
				// collapse. The scene's endEdit method, if any, then runs on the controller.
				Named(w[1]).GetComponent<InputField>().text = string.Join(" ", w.Skip(2));
				string endEdit = SceneInfo.All[Engine.loadedLevelName].endEdit;
				if (endEdit != null) Engine.Send(controller, endEdit);
				Run(0.1f);
				break;
			case "set":
				go = Named(w[1]);
				// A Slider takes precedence. Otherwise the object needs a Toggle and a "true" or
				// "false" word.
				if (go.GetComponent<Slider>()) go.GetComponent<Slider>().value = Num(w[2]);
				else go.GetComponent<Toggle>().isOn = bool.Parse(w[2]);
				break;
			case "call":
				// GetMethod finds a public method by name. Each later word is converted to its
				// parameter's type in invariant culture; too few words throws, and extra words are
				// ignored.
				MethodInfo method = controller.GetType().GetMethod(w[1]);
				object[] args = method.GetParameters().Select((p, i) => Convert.ChangeType(w[2 + i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
				method.Invoke(controller, args);
				Run(0.5f);
				break;
			case "wait": Run(Num(w[1])); break;
			case "show": Show(); break;
			case "prefs":
				// The optional word filters keys by prefix. Ordinal sorting keeps the listing
				// stable.
				foreach (string key in PreviewLabs.PlayerPrefs.Keys.Where(k => w.Length < 2 || k.StartsWith(w[1])).OrderBy(k => k, StringComparer.Ordinal))
					Print(PreviewLabs.PlayerPrefs.Line(key));
				break;
			case "quit": Quit(); break;
			default: Print("unknown command: " + w[0]); break;
			}
		} catch (Exception e) {
			Print("error: " + (e.InnerException ?? e).Message);
		}
		// Returns only the text appended since this command began.
		return output.ToString(start, output.Length - start);
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same on every locale.
	/// </summary>
	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	void Show()
	{
		Print("scene: " + Engine.loadedLevelName);
		List<string> open = new List<string>();
		foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy)) {
			// The value is the first of these that is present: text, input text, sprite name,
			// material name, slider value, toggle state.
			string value = go.GetComponent<TextMesh>()?.text ?? go.GetComponent<Text>()?.text ?? go.GetComponent<InputField>()?.text
				?? go.GetComponent<SpriteRenderer>()?.sprite?.name ?? go.GetComponent<Renderer>()?.material?.name
				?? go.GetComponent<Slider>()?.value.ToString(CultureInfo.InvariantCulture) ?? go.GetComponent<Toggle>()?.isOn.ToString();
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
			// A sprite is marked grey when its RGB channels sum below 3; for example, (0.5, 0.5,
			// 0.5) sums to 1.5.
			if (sprite && sprite.sprite && sprite.color.r + sprite.color.g + sprite.color.b < 3) value += " (grey)";
			if (!string.IsNullOrEmpty(value)) Print(go.name + ": " + value.Replace("\n", " / "));
			if (startsInactive.IsMatch(go.name)) open.Add(go.name);
		}
		Print("open: " + string.Join(", ", open));
		Print("sounds: " + string.Join(", ", Engine.sounds));
		// Cleared after showing, so each show reports only the sounds since the previous one.
		Engine.sounds.Clear();
	}
}
