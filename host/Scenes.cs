using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What Unity's scene files would hold: each scene's build index, its controller and the object that
/// carries it, the helper scripts on named objects, the parents, the components that scripts look
/// up, and the size and names of array fields.
/// </summary>
public class SceneInfo
{
	public int index;
	public string controllerObject;
	public Type controller;
	public string endEdit;                       // controller method an InputField's end-edit calls
	public List<string[]> objects = new List<string[]>();                // name, parent
	public List<Tuple<string, Type, bool>> parts = new List<Tuple<string, Type, bool>>(); // object, component, enabled
	public Dictionary<string, string[]> arrays = new Dictionary<string, string[]>();      // field, element names

	public SceneInfo Part(string obj, Type type, bool enabled = true) { parts.Add(Tuple.Create(obj, type, enabled)); return this; }
	public SceneInfo Child(string obj, string parent) { objects.Add(new[] { obj, parent }); return this; }
	public SceneInfo Array(string field, string[] names) { arrays[field] = names; return this; }

	/// Names such as "Portraits0".."Portraits11".
	public static string[] Numbered(string prefix, int count, int from = 0)
	{
		string[] names = new string[count];
		for (int i = 0; i < count; i++) names[i] = prefix + (i + from);
		return names;
	}

	public static readonly Dictionary<string, SceneInfo> All = new Dictionary<string, SceneInfo> {
		{ "Main_Menu", new SceneInfo { index = 0, controllerObject = "_MainMenuController", controller = typeof(MainMenuControllerScript) } },
		{ "New", new SceneInfo { index = 1, controllerObject = "_NewMenuController", controller = typeof(NewMenuControllerScript), endEdit = "GetNameFromInputField" }
			.Array("portraits", Numbered("Portraits", 12)).Part("Portrait", typeof(MeshRenderer)) },
		{ "New2Race", new SceneInfo { index = 2, controllerObject = "_New2RaceMenuController", controller = typeof(New2RaceMenuControllerScript) } },
		{ "New3Stats", new SceneInfo { index = 3, controllerObject = "_New3StatsMenuController", controller = typeof(New3StatsMenuControllerScript) } },
		{ "New4Guilds", new SceneInfo { index = 4, controllerObject = "_New4GuildsMenuController", controller = typeof(New4GuildsMenuControllerScript) } },
		{ "Load", LoadScene() },
		{ "Credits", new SceneInfo { index = 7, controllerObject = "_CreditsMenuController", controller = typeof(CreditsMenuControllerScript) } },
		{ "Settings", new SceneInfo { index = 8, controllerObject = "_SettingsMenuController", controller = typeof(SettingsMenuControllerScript) } },
	};

	static SceneInfo LoadScene()
	{
		SceneInfo s = new SceneInfo { index = 5, controllerObject = "_LoadMenuController", controller = typeof(LoadMenuControllerScript) }
			.Array("portraits", Numbered("Portraits", 12)).Array("partyBars", new[] { "party1Bar", "party2Bar", "party3Bar" })
			.Part("_LoadMenuController", typeof(BoxCollider2D));
		for (int p = 1; p <= 3; p++) {
			s.Part("party" + p + "Bar", typeof(LoadMenuPartySelection)).Part("party" + p + "Bar", typeof(BoxCollider2D));
			for (int c = 1; c <= 4; c++)
				s.Part("Party" + p + "Portrait" + c, typeof(MeshRenderer)).Part("Party" + p + "Portrait" + c, typeof(LoadMenuCharSelection), false);
		}
		return s;
	}
}
