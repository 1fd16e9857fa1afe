/*
 * Describes each scene as data for GameHost.LoadScene. A SceneInfo holds the build index, the
 * controller type and its object, parent links, components to add, element names for array fields,
 * object names for single fields, and objects to deactivate. Each builder method adds to one of
 * these collections and returns the same instance, so entries chain. All is built from such chains
 * and from the helpers Common, TownScene, DungeonScene and LoadScene. The host looks a scene up in
 * All by name and applies parents, then parts, then field names, then hidden objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What Unity's scene files would hold: each scene's build index, its controller and the object that
/// carries it, the helper scripts on named objects, the parents, the components that scripts look
/// up, the size and names of array fields, the objects that fields name and those that start hidden.
/// </summary>
public class SceneInfo
{
	/// <summary>
	/// Passed to every object's OnLevelWasLoaded when the scene loads.
	/// </summary>
	public int index;
	public string controllerObject;
	public Type controller;
	/// <summary>
	/// Left null when the scene has no end-edit handler, and the "type" command then calls nothing.
	/// </summary>
	public string endEdit;                       // controller method an InputField's end-edit calls
	public List<string[]> objects = new List<string[]>();                // name, parent
	public List<Tuple<string, Type, bool>> parts = new List<Tuple<string, Type, bool>>(); // object, component, enabled
	public Dictionary<string, string[]> arrays = new Dictionary<string, string[]>();      // field, element names
	public Dictionary<string, string> names = new Dictionary<string, string>();           // field, object it names
	public List<string> hidden = new List<string>();                                       // objects the scene starts inactive

	/// <summary>
	/// Duplicate entries are allowed. The host reuses a component already on the object, so a
	/// repeat only re-applies the enabled flag.
	/// </summary>
	public SceneInfo Part(string obj, Type type, bool enabled = true) { parts.Add(Tuple.Create(obj, type, enabled)); return this; }
	public SceneInfo Child(string obj, string parent) { objects.Add(new[] { obj, parent }); return this; }
	/// <summary>
	/// A later call for the same field replaces the earlier element list instead of appending to
	/// it.
	/// </summary>
	public SceneInfo Array(string field, string[] names) { arrays[field] = names; return this; }
	/// <summary>
	/// A later call for the same field replaces the earlier object name.
	/// </summary>
	public SceneInfo Name(string field, string obj) { names[field] = obj; return this; }
	/// <summary>
	/// Appends; every name must exist by the time the host deactivates it.
	/// </summary>
	public SceneInfo Hidden(params string[] objs) { hidden.AddRange(objs); return this; }
	/// Fields whose objects the clicks name after the field, with "Quad" on the end.
	public SceneInfo Quads(params string[] fields) { foreach (string f in fields) Name(f, char.ToUpperInvariant(f[0]) + f.Substring(1) + "Quad"); return this; }
	/// The same component on each object.
	public SceneInfo Parts(Type type, params string[] objs) { foreach (string o in objs) Part(o, type); return this; }
	/// Each object under the parent.
	public SceneInfo Children(string parent, params string[] objs) { foreach (string o in objs) Child(o, parent); return this; }

	/// Names such as "Portraits0".."Portraits11".
	public static string[] Numbered(string prefix, int count, int from = 0)
	{
		// For example, Numbered("InventoryItem", 6, 1) gives InventoryItem1 to InventoryItem6. A
		// count of 0 gives an empty array.
		string[] names = new string[count];
		for (int i = 0; i < count; i++) names[i] = prefix + (i + from);
		return names;
	}

	/// <summary>
	/// Field names in guild-number order. Through Quads, "nomad" names the object "NomadQuad".
	/// </summary>
	static readonly string[] guilds = { "nomad", "warrior", "paladin", "ninja", "druid", "seeker", "thief", "barbarian", "mage", "shaman", "warlock", "priest" };
	/// <summary>
	/// Eleven slot objects in the same order as ItemType, HeadItem for Hat through ShieldItem for
	/// Shield. They serve both as the equipedArmors array and as child names.
	/// </summary>
	static readonly string[] equipedArmors = { "HeadItem", "ChestItem", "LegsItem", "FeetItem", "HandsItem", "CloakItem", "Ring1Item", "Ring2Item", "AmuletItem", "WeaponItem", "ShieldItem" };

	/// <summary>
	/// Static initializers run in textual order, so guilds and equipedArmors must stay above this
	/// table, which reads them. Indices are not in insertion order: Load is 5, Town 6, Credits 7,
	/// Settings 8 and Dungeon 9.
	/// </summary>
	public static readonly Dictionary<string, SceneInfo> All = new Dictionary<string, SceneInfo> {
		{ "Main_Menu", new SceneInfo { index = 0, controllerObject = "_MainMenuController", controller = typeof(MainMenuControllerScript) } },
		{ "New", new SceneInfo { index = 1, controllerObject = "_NewMenuController", controller = typeof(NewMenuControllerScript), endEdit = "GetNameFromInputField" }
			.Array("portraits", Numbered("Portraits", 12)).Part("Portrait", typeof(MeshRenderer))
			.Quads("male", "female", "good", "neutral", "evil").Name("helpButton", "HelpQuad") },
		{ "New2Race", new SceneInfo { index = 2, controllerObject = "_New2RaceMenuController", controller = typeof(New2RaceMenuControllerScript) }
			.Name("human", "1HumanQuad").Name("elf", "2ElfQuad").Name("giant", "3GiantQuad").Name("gnome", "4GnomeQuad").Name("dwarf", "5DwarfQuad")
			.Name("ogre", "6OgreQuad").Name("morloch", "7MorlochQuad").Name("osiri", "8OsiriQuad").Name("troll", "9TrollQuad") },
		{ "New3Stats", new SceneInfo { index = 3, controllerObject = "_New3StatsMenuController", controller = typeof(New3StatsMenuControllerScript) }
			.Quads("strengthMinus", "strengthPlus", "intelligenceMinus", "intelligencePlus", "wisdomMinus", "wisdomPlus",
				"constitutionMinus", "constitutionPlus", "charismaMinus", "charismaPlus", "dexterityMinus", "dexterityPlus") },
		{ "New4Guilds", new SceneInfo { index = 4, controllerObject = "_New4GuildsMenuController", controller = typeof(New4GuildsMenuControllerScript) }
			.Quads(guilds).Quads("addNewChar").Name("yesButton", "YesConfirmationButton").Name("noButton", "NoConfirmationButton").Name("okWarningButton", "OKWarningButton") },
		{ "Load", LoadScene() },
		{ "Credits", new SceneInfo { index = 7, controllerObject = "_CreditsMenuController", controller = typeof(CreditsMenuControllerScript) } },
		{ "Town", TownScene() },
		{ "Dungeon", DungeonScene() },
		{ "Settings", new SceneInfo { index = 8, controllerObject = "_SettingsMenuController", controller = typeof(SettingsMenuControllerScript) }
			.Name("resetButton", "ResetQuad") },
	};

	/// Art, the equipment slots and the objects both the town and the dungeon have.
	static SceneInfo Common(SceneInfo s)
	{
		// Town and dungeon share these: the art arrays, the eleven slot objects, and
		// InventoryItem1 to InventoryItem6, each a child of InventoryBox carrying InventoryItems.
		// MovingItemPrefab matches the host's startsInactive pattern, so it starts inactive.
		return s.Array("portraits", Numbered("Portraits", 12)).Array("armors", Numbered("Armors", 13)).Array("skillsMaterials", Numbered("SkillsMaterials", 12))
			.Array("equipedArmors", equipedArmors).Array("inventoryItemIcons", Numbered("InventoryItem", 6, 1))
			.Children("InventoryBox", Numbered("InventoryItem", 6, 1)).Parts(typeof(InventoryItems), Numbered("InventoryItem", 6, 1))
			.Part("InventoryBox", typeof(InventoryBoxScrolling)).Part("EquipedOrSoldFloatingText", typeof(TextMesh))
			.Part("MovingItemPrefab", typeof(SpriteRenderer)).Part("MovingItemPrefab", typeof(movingItemController));
	}

	static SceneInfo TownScene()
	{
		// Bank and shop each mirror the inventory with six icons, and SkillsBox holds five fixed
		// and five learned-skill slots. The kick-confirmation fields name the same
		// YesConfirmationButton and NoConfirmationButton objects as in New4Guilds.
		SceneInfo s = Common(new SceneInfo { index = 6, controllerObject = "_TownController", controller = typeof(TownControllerScript) })
			.Array("bankInventoryItemIcons", Numbered("InventoryBankItem", 6, 1)).Array("shopInventoryItemIcons", Numbered("InventoryShopItem", 6, 1))
			.Array("skillsFixedIcons", Numbered("SkillFixed", 5, 1)).Array("skillsAllIcons", Numbered("SkillAll", 5, 1))
			.Array("statsRequiredInfoText", Numbered("StatsRequiredInfoText", 6)).Array("statsGiveInfoText", Numbered("StatsGiveInfoText", 6))
			.Array("shopStatsRequiredInfoText", Numbered("ShopStatsRequiredInfoText", 6)).Array("shopStatsGiveInfoText", Numbered("ShopStatsGiveInfoText", 6))
			.Children("CharactersMenu", "GearSubMenu", "SkillsSubMenu").Children("GearSubMenu", "InventoryBox", "InventoryInfoBox", "InfoMessageBox")
			.Child("Info3DText", "InventoryInfoBox").Child("BankInfo3DText", "BankInventoryInfoBox")
			.Children("GearSubMenu", equipedArmors).Children("BankMenu", "InventoryBankBox").Children("ShopMenu", "InventoryShopBox")
			.Children("InventoryBankBox", Numbered("InventoryBankItem", 6, 1)).Children("InventoryShopBox", Numbered("InventoryShopItem", 6, 1))
			.Children("SkillsSubMenu", "SkillsBox").Children("SkillsBox", Numbered("SkillFixed", 5, 1)).Children("SkillsBox", Numbered("SkillAll", 5, 1))
			.Parts(typeof(InventoryItems), Numbered("InventoryBankItem", 6, 1)).Parts(typeof(InventoryItems), Numbered("InventoryShopItem", 6, 1))
			.Parts(typeof(SkillClickInTown), Numbered("SkillFixed", 5, 1)).Parts(typeof(SkillClickInTown), Numbered("SkillAll", 5, 1))
			.Part("InventoryBankBox", typeof(BankInventoryBoxScrolling)).Part("InventoryShopBox", typeof(ShopInventoryBoxScrolling))
			.Part("SkillsBox", typeof(SkillsBoxScrolling)).Quads(guilds)
			.Name("bankDeposit", "DepositButton").Name("bankPartyDeposit", "PartyDepositButton").Name("bankWithdraw", "WithdrawButton")
			.Name("infoOKButton", "ItemInfoOKButton").Name("newSkillOkButton", "NewSkillOKButton").Name("changeButton", "ChangeGuildButton")
			.Name("yesKickConfirmationButton", "YesConfirmationButton").Name("noKickConfirmationButton", "NoConfirmationButton")
			.Name("ressurectionButton", "RessurectButton").Name("ressurectionFailedButton", "RessurectFailedButton")
			.Hidden("RessurectButton", "RessurectionButtonText", "CostOfRessurectionText");
		// Adds MeshRenderer to PortraitCharacter1 to PortraitCharacter4, PortraitBank1 to
		// PortraitBank4, and so on: twenty objects over five menus.
		foreach (string menu in new[] { "Character", "Bank", "Shop", "Guilds", "Morgue" })
			s.Parts(typeof(MeshRenderer), Numbered("Portrait" + menu, 4, 1));
		return s;
	}

	static SceneInfo DungeonScene()
	{
		// mainCamera names "Main Camera", which the host creates before filling fields, so the
		// field gets that camera rather than a new object.
		SceneInfo s = Common(new SceneInfo { index = 9, controllerObject = "_DungeonController", controller = typeof(DungeonControllerScript) })
			.Array("skillBarIcons", Numbered("Skill", 5, 1)).Array("fixedSkillIcons", Numbered("SkillFixed", 5, 1))
			.Children("PortraitMenu", "InventoryBox", "InventoryInfoBox", "InfoMessageBox", "SkillSelected").Child("Info3DText", "InventoryInfoBox").Children("PortraitMenu", equipedArmors)
			.Children("PortraitMenu", Numbered("SkillFixed", 5, 1)).Parts(typeof(SkillClickInDungeon), Numbered("SkillFixed", 5, 1))
			.Parts(typeof(SkillBarController), Numbered("Skill", 5, 1)).Parts(typeof(DragObjects), Numbered("PortraitStats", 4, 1))
			.Parts(typeof(MeshRenderer), Numbered("PortraitStats", 4, 1)).Part("MainPortrait", typeof(MeshRenderer))
			.Part("MainPortrait", typeof(ChangeMainCharBySlideing)).Name("mainCamera", "Main Camera");
		// Each portraitKParent names PortraitStatsK. Combat portraits 2 to 4 each get five
		// SkillBarController children, such as Skill3CombatPortrait2 under CombatPortrait2;
		// portrait 1 gets none because of the continue.
		for (int k = 1; k <= 4; k++) {
			s.Name("portrait" + k + "Parent", "PortraitStats" + k);
			if (k == 1) continue;
			for (int i = 1; i <= 5; i++)
				s.Child("Skill" + i + "CombatPortrait" + k, "CombatPortrait" + k).Part("Skill" + i + "CombatPortrait" + k, typeof(SkillBarController));
		}
		return s;
	}

	static SceneInfo LoadScene()
	{
		// The controller's own object also gets a BoxCollider2D. The add and cancel buttons and
		// their texts start hidden.
		SceneInfo s = new SceneInfo { index = 5, controllerObject = "_LoadMenuController", controller = typeof(LoadMenuControllerScript) }
			.Array("portraits", Numbered("Portraits", 12)).Array("partyBars", new[] { "party1Bar", "party2Bar", "party3Bar" })
			.Part("_LoadMenuController", typeof(BoxCollider2D)).Name("deleteNoButton", "NoButton").Name("deleteYesButton", "YesButton")
			.Hidden("AddButton", "AddButtonText", "CancelButton", "CancelButtonText");
		// The lowercase "party1Bar" to "party3Bar" names must match the partyBars array entries so
		// both refer to the same objects. Each of the twelve portraits, Party1Portrait1 to
		// Party3Portrait4, gets a disabled LoadMenuCharSelection.
		for (int p = 1; p <= 3; p++) {
			s.Part("party" + p + "Bar", typeof(LoadMenuPartySelection)).Part("party" + p + "Bar", typeof(BoxCollider2D));
			for (int c = 1; c <= 4; c++)
				s.Part("Party" + p + "Portrait" + c, typeof(MeshRenderer)).Part("Party" + p + "Portrait" + c, typeof(LoadMenuCharSelection), false);
		}
		return s;
	}
}
