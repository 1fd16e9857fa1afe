/*
 * Holds one party member's state and maps it to and from flat keys in the aliased PlayerPrefs
 * store, the same store GameHost loads and flushes. Identity and base stats use keys such as
 * "Party1_Strength2", with the member number at the end. Everything else uses "Party1_Char2_"
 * followed by a field name, with slot indices for guilds, skills and items. The constructor reads
 * all of these keys. SaveCharacter writes the same keys back, and its flags can leave skills or
 * items untouched. LoadItem and SaveItem share one per-item key layout.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// One party member, read from the "Party{n}_..." keys that party creation writes and written back
/// by SaveCharacter under the same keys.
/// </summary>
public class Player {

	public string Name;
	public string Sex;
	public string Alignment;
	public string PlayerRace;
	public int Portrait;
	public int Age;
	public int MaxAge;
	public float RaceExperianceModifier;

	public int Strength;
	public int Intelligence;
	public int Wisdom;
	public int Constitution;
	public int Charisma;
	public int Dexterity;

	public int Life;
	public int CurrentLife;
	public int DamageMin;
	public int DamageMax;
	public int Armor;
	public int LifeGainedOnLevelUp;
	public float GuildExperianceModifier;
	public float Gold;
	public float BankGold;
	public float Complication;

	/// <summary>
	/// Guild slots by guild number; DefaultGuild is the one the member levels in now.
	/// </summary>
	public Guild[] Guilds = new Guild[12];
	public int DefaultGuild;
	public int StartingGuild;

	/// <summary>
	/// Slots 0-4 are the fixed skills shown in the dungeon, the learned ones follow; an empty skill
	/// has icon 0. SkillsContor is one past the last slot in use.
	/// </summary>
	public Skill[] Skills = new Skill[17];
	public int SkillsContor;

	/// <summary>
	/// Indexed by ItemType; an empty slot holds the "None" item with ID 0.
	/// </summary>
	public Items[] EqupedItems = new Items[11];

	/// <summary>
	/// Only the first InventoryContor slots are read or written; the rest stay null after loading,
	/// unlike the equipment slots.
	/// </summary>
	public Items[] Inventory = new Items[20];
	public int InventoryContor;
	public int InventoryCurrentlySelected;
	public int InventoryScrolledContor;

	/// <summary>
	/// Follows the same rule with BankInventoryContor, over forty slots.
	/// </summary>
	public Items[] bankInventory = new Items[40];
	public int BankInventoryContor;
	public int BankInventoryCurrentlySelected;
	public int BankInventoryScrolledContor;

	/// <summary>
	/// Reads member charNr of party party.
	/// </summary>
	public Player (int party, int charNr) {
		// p prefixes the identity keys, and c prefixes the rest. For party 1 member 2, Name comes
		// from "Party1_Name2" and Life from "Party1_Char2_Life".
		string p = "Party" + party + "_";
		string c = p + "Char" + charNr + "_";
		Name = PlayerPrefs.GetString (p + "Name" + charNr);
		Sex = PlayerPrefs.GetString (p + "Sex" + charNr);
		Alignment = PlayerPrefs.GetString (p + "Alignment" + charNr);
		PlayerRace = PlayerPrefs.GetString (p + "PlayerRace" + charNr);
		Portrait = PlayerPrefs.GetInt (p + "Portrait" + charNr);
		Age = PlayerPrefs.GetInt (p + "Age" + charNr);
		MaxAge = PlayerPrefs.GetInt (p + "MaxAge" + charNr);
		RaceExperianceModifier = PlayerPrefs.GetFloat (p + "RaceModifier" + charNr);
		Strength = PlayerPrefs.GetInt (p + "Strength" + charNr);
		Intelligence = PlayerPrefs.GetInt (p + "Intelligence" + charNr);
		Wisdom = PlayerPrefs.GetInt (p + "Wisdom" + charNr);
		Constitution = PlayerPrefs.GetInt (p + "Constitution" + charNr);
		Charisma = PlayerPrefs.GetInt (p + "Charisma" + charNr);
		Dexterity = PlayerPrefs.GetInt (p + "Dexterity" + charNr);

		Life = PlayerPrefs.GetInt (c + "Life");
		CurrentLife = PlayerPrefs.GetInt (c + "CurrentLife");
		DamageMin = PlayerPrefs.GetInt (c + "DamageMin");
		DamageMax = PlayerPrefs.GetInt (c + "DamageMax");
		Armor = PlayerPrefs.GetInt (c + "Armor");
		LifeGainedOnLevelUp = PlayerPrefs.GetInt (c + "LifeGainedOnLevelUp");
		GuildExperianceModifier = PlayerPrefs.GetFloat (c + "GuildExperianceModifier");
		Gold = PlayerPrefs.GetFloat (c + "Gold");
		BankGold = PlayerPrefs.GetFloat (c + "BankGold");
		Complication = PlayerPrefs.GetFloat (c + "Complication");

		DefaultGuild = PlayerPrefs.GetInt (c + "DefaultGuild");
		StartingGuild = PlayerPrefs.GetInt (c + "StartingGuild");
		// All twelve guild slots are read whatever DefaultGuild is, from keys such as
		// "Party1_Char2_GuildName3", so no slot is left null.
		for (int k = 0; k < Guilds.Length; k++) {
			Guilds[k] = new Guild (PlayerPrefs.GetString (c + "GuildName" + k), PlayerPrefs.GetInt (c + "Level" + k), PlayerPrefs.GetInt (c + "CurrentXP" + k),
			                       PlayerPrefs.GetInt (c + "PinnedXP" + k), PlayerPrefs.GetInt (c + "XpNeededToLevelUp" + k));
		}

		// The count key is "SkillContor". Slots below the count read keys such as
		// "Party1_Char2_Skills0_Icon", plus Rank, which the Skill constructor does not take. Every
		// other slot up to 17 gets an empty skill with icon 0, and a count above 17 is cut off by
		// the loop bound.
		SkillsContor = PlayerPrefs.GetInt (c + "SkillContor");
		for (int l = 0; l < Skills.Length; l++) {
			string s = c + "Skills" + l + "_";
			if (l < SkillsContor) {
				Skills[l] = new Skill (PlayerPrefs.GetInt (s + "Icon"), PlayerPrefs.GetString (s + "Name"), PlayerPrefs.GetFloat (s + "Cd"),
				                       PlayerPrefs.GetInt (s + "StrengthRequired"), PlayerPrefs.GetInt (s + "IntelligenceRequired"), PlayerPrefs.GetInt (s + "WisdomRequired"),
				                       PlayerPrefs.GetInt (s + "ConstitutionRequired"), PlayerPrefs.GetInt (s + "CharismaRequired"), PlayerPrefs.GetInt (s + "DexterityRequired"),
				                       PlayerPrefs.GetFloat (s + "HowMuchDoesItLast"));
				Skills[l].rank = PlayerPrefs.GetInt (s + "Rank");
			}
			else {
				Skills[l] = new Skill (0, "", 0, 0, 0, 0, 0, 0, 0, 0);
			}
		}

		// All eleven equipment slots are read every time, so an unsaved slot gets the None item
		// from LoadItem.
		for (int m = 0; m < EqupedItems.Length; m++) {
			EqupedItems[m] = LoadItem (c + "EquipedItems" + m + "_");
		}
		InventoryContor = PlayerPrefs.GetInt (c + "InventoryContor");
		InventoryCurrentlySelected = PlayerPrefs.GetInt (c + "InventoryCurrentlySelected");
		InventoryScrolledContor = PlayerPrefs.GetInt (c + "InventoryScrolledContor");
		// A stored count above 20 runs past the array and throws.
		for (int w = 0; w < InventoryContor; w++) {
			Inventory[w] = LoadItem (c + "Inventory" + w + "_");
		}
		BankInventoryContor = PlayerPrefs.GetInt (c + "BankInventoryContor");
		BankInventoryCurrentlySelected = PlayerPrefs.GetInt (c + "BankInventoryCurrentlySelected");
		BankInventoryScrolledContor = PlayerPrefs.GetInt (c + "BankInventoryScrolledContor");
		// A stored count above 40 runs past the array and throws.
		for (int q = 0; q < BankInventoryContor; q++) {
			bankInventory[q] = LoadItem (c + "BankInventory" + q + "_");
		}
	}

	/// <summary>
	/// Writes the member as member charNr of party party. The flags choose whether the items and
	/// the skills are written too.
	/// </summary>
	public void SaveCharacter (int party, int charNr, bool saveItems, bool saveSkills) {
		string p = "Party" + party + "_";
		// These must build the same keys as the constructor, or a saved member will not read back.
		string c = p + "Char" + charNr + "_";
		PlayerPrefs.SetString (p + "Name" + charNr, Name);
		PlayerPrefs.SetString (p + "Sex" + charNr, Sex);
		PlayerPrefs.SetString (p + "Alignment" + charNr, Alignment);
		PlayerPrefs.SetString (p + "PlayerRace" + charNr, PlayerRace);
		PlayerPrefs.SetInt (p + "Portrait" + charNr, Portrait);
		PlayerPrefs.SetInt (p + "Age" + charNr, Age);
		PlayerPrefs.SetInt (p + "MaxAge" + charNr, MaxAge);
		PlayerPrefs.SetFloat (p + "RaceModifier" + charNr, RaceExperianceModifier);
		PlayerPrefs.SetInt (p + "Strength" + charNr, Strength);
		PlayerPrefs.SetInt (p + "Intelligence" + charNr, Intelligence);
		PlayerPrefs.SetInt (p + "Wisdom" + charNr, Wisdom);
		PlayerPrefs.SetInt (p + "Constitution" + charNr, Constitution);
		PlayerPrefs.SetInt (p + "Charisma" + charNr, Charisma);
		PlayerPrefs.SetInt (p + "Dexterity" + charNr, Dexterity);

		PlayerPrefs.SetInt (c + "Life", Life);
		PlayerPrefs.SetInt (c + "CurrentLife", CurrentLife);
		PlayerPrefs.SetInt (c + "DamageMin", DamageMin);
		PlayerPrefs.SetInt (c + "DamageMax", DamageMax);
		PlayerPrefs.SetInt (c + "Armor", Armor);
		PlayerPrefs.SetInt (c + "LifeGainedOnLevelUp", LifeGainedOnLevelUp);
		PlayerPrefs.SetFloat (c + "GuildExperianceModifier", GuildExperianceModifier);
		PlayerPrefs.SetFloat (c + "Gold", Gold);
		PlayerPrefs.SetFloat (c + "BankGold", BankGold);
		PlayerPrefs.SetFloat (c + "Complication", Complication);

		PlayerPrefs.SetInt (c + "DefaultGuild", DefaultGuild);
		PlayerPrefs.SetInt (c + "StartingGuild", StartingGuild);
		// Guild slots are written on every save, so all twelve entries must be non-null.
		for (int k = 0; k < Guilds.Length; k++) {
			PlayerPrefs.SetString (c + "GuildName" + k, Guilds[k].Name);
			PlayerPrefs.SetInt (c + "Level" + k, Guilds[k].Level);
			PlayerPrefs.SetInt (c + "CurrentXP" + k, Guilds[k].CurrentXP);
			PlayerPrefs.SetInt (c + "PinnedXP" + k, Guilds[k].PinnedXP);
			PlayerPrefs.SetInt (c + "XpNeededToLevelUp" + k, Guilds[k].XpNeededToLevelUp);
		}

		// Only SkillsContor slots are written. Keys for higher slots left by an earlier, larger
		// save remain in the store, but the constructor ignores them because it reads only up to
		// the stored count.
		if (saveSkills) {
			PlayerPrefs.SetInt (c + "SkillContor", SkillsContor);
			for (int l = 0; l < SkillsContor; l++) {
				string s = c + "Skills" + l + "_";
				PlayerPrefs.SetInt (s + "Icon", Skills[l].icon);
				PlayerPrefs.SetString (s + "Name", Skills[l].name);
				PlayerPrefs.SetInt (s + "Rank", Skills[l].rank);
				PlayerPrefs.SetFloat (s + "Cd", Skills[l].cd);
				PlayerPrefs.SetInt (s + "StrengthRequired", Skills[l].strengthRequired);
				PlayerPrefs.SetInt (s + "IntelligenceRequired", Skills[l].intelligenceRequired);
				PlayerPrefs.SetInt (s + "WisdomRequired", Skills[l].wisdomRequired);
				PlayerPrefs.SetInt (s + "ConstitutionRequired", Skills[l].constitutionRequired);
				PlayerPrefs.SetInt (s + "CharismaRequired", Skills[l].charismaRequired);
				PlayerPrefs.SetInt (s + "DexterityRequired", Skills[l].dexterityRequired);
				PlayerPrefs.SetFloat (s + "HowMuchDoesItLast", Skills[l].howMuchDoesItLast);
			}
		}

		// Equipment is written for all eleven slots. Shrinking an inventory count leaves old keys
		// above it unread, as with skills.
		if (saveItems) {
			for (int m = 0; m < EqupedItems.Length; m++) {
				SaveItem (c + "EquipedItems" + m + "_", EqupedItems[m]);
			}
			PlayerPrefs.SetInt (c + "InventoryContor", InventoryContor);
			PlayerPrefs.SetInt (c + "InventoryCurrentlySelected", InventoryCurrentlySelected);
			PlayerPrefs.SetInt (c + "InventoryScrolledContor", InventoryScrolledContor);
			for (int w = 0; w < InventoryContor; w++) {
				SaveItem (c + "Inventory" + w + "_", Inventory[w]);
			}
			PlayerPrefs.SetInt (c + "BankInventoryContor", BankInventoryContor);
			PlayerPrefs.SetInt (c + "BankInventoryCurrentlySelected", BankInventoryCurrentlySelected);
			PlayerPrefs.SetInt (c + "BankInventoryScrolledContor", BankInventoryScrolledContor);
			for (int q = 0; q < BankInventoryContor; q++) {
				SaveItem (c + "BankInventory" + q + "_", bankInventory[q]);
			}
		}
	}

	/// <summary>
	/// An item stored under key; ID 0, as in a slot never written, is the "None" placeholder.
	/// </summary>
	static Items LoadItem (string key) {
		// An ID of zero or below yields a fresh None item with fixed placeholder values, and any
		// other keys under this prefix are ignored.
		if (PlayerPrefs.GetInt (key + "ID") <= 0) {
			return new Items(0, 0, "None", "None", false, true, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, false, "None", 1, 100);
		}
		// Flags read as true when the stored int is above zero, matching FlagValue's 1 and 0. Key
		// names, including "GuildLeveRequired", must match SaveItem character for character.
		return new Items (PlayerPrefs.GetInt (key + "ID"), PlayerPrefs.GetInt (key + "Picture"), PlayerPrefs.GetString (key + "Name"), PlayerPrefs.GetString (key + "Type"),
		                  PlayerPrefs.GetInt (key + "IsCursed") > 0, PlayerPrefs.GetInt (key + "IsIdentified") > 0,
		                  PlayerPrefs.GetInt (key + "MinimumStrength"), PlayerPrefs.GetInt (key + "MinimumIntelligence"), PlayerPrefs.GetInt (key + "MinimumWisdom"),
		                  PlayerPrefs.GetInt (key + "MinimumConstitution"), PlayerPrefs.GetInt (key + "MinimumCharisma"), PlayerPrefs.GetInt (key + "MinimumDexterity"),
		                  PlayerPrefs.GetInt (key + "GiveStrength"), PlayerPrefs.GetInt (key + "GiveIntelligence"), PlayerPrefs.GetInt (key + "GiveWisdom"),
		                  PlayerPrefs.GetInt (key + "GiveConstitution"), PlayerPrefs.GetInt (key + "GiveCharisma"), PlayerPrefs.GetInt (key + "GiveDexterity"),
		                  PlayerPrefs.GetInt (key + "GiveArmor"), PlayerPrefs.GetInt (key + "GiveMinimumDamage"), PlayerPrefs.GetInt (key + "GiveMaximumDamage"),
		                  PlayerPrefs.GetInt (key + "SeeInvisible") > 0, PlayerPrefs.GetString (key + "GuildNameRequired"), PlayerPrefs.GetInt (key + "GuildLeveRequired"),
		                  PlayerPrefs.GetInt (key + "Price"));
	}

	/// <summary>
	/// A flag as the save keeps it: 1 for true, 0 for false.
	/// </summary>
	static int FlagValue (bool flag) {
		if (flag) {
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Writes every field, None items included, so an empty slot stores ID 0 and reads back as a
	/// fresh None.
	/// </summary>
	static void SaveItem (string key, Items item) {
		PlayerPrefs.SetInt (key + "ID", item.ID);
		PlayerPrefs.SetInt (key + "Picture", item.Picture);
		PlayerPrefs.SetString (key + "Name", item.Name);
		PlayerPrefs.SetString (key + "Type", item.Type);
		PlayerPrefs.SetInt (key + "IsCursed", FlagValue (item.IsCursed));
		PlayerPrefs.SetInt (key + "IsIdentified", FlagValue (item.IsIdentified));
		PlayerPrefs.SetInt (key + "MinimumStrength", item.MinimumStrength);
		PlayerPrefs.SetInt (key + "MinimumIntelligence", item.MinimumIntelligence);
		PlayerPrefs.SetInt (key + "MinimumWisdom", item.MinimumWisdom);
		PlayerPrefs.SetInt (key + "MinimumConstitution", item.MinimumConstitution);
		PlayerPrefs.SetInt (key + "MinimumCharisma", item.MinimumCharisma);
		PlayerPrefs.SetInt (key + "MinimumDexterity", item.MinimumDexterity);
		PlayerPrefs.SetInt (key + "GiveStrength", item.GiveStrength);
		PlayerPrefs.SetInt (key + "GiveIntelligence", item.GiveIntelligence);
		PlayerPrefs.SetInt (key + "GiveWisdom", item.GiveWisdom);
		PlayerPrefs.SetInt (key + "GiveConstitution", item.GiveConstitution);
		PlayerPrefs.SetInt (key + "GiveCharisma", item.GiveCharisma);
		PlayerPrefs.SetInt (key + "GiveDexterity", item.GiveDexterity);
		PlayerPrefs.SetInt (key + "GiveArmor", item.GiveArmor);
		// The damage fields are stored under "GiveMinimumDamage" and "GiveMaximumDamage", the keys
		// LoadItem reads them from.
		PlayerPrefs.SetInt (key + "GiveMinimumDamage", item.MinimumDamage);
		PlayerPrefs.SetInt (key + "GiveMaximumDamage", item.MaximumDamage);
		PlayerPrefs.SetInt (key + "SeeInvisible", FlagValue (item.SeeInvisible));
		PlayerPrefs.SetString (key + "GuildNameRequired", item.GuildNameRequired);
		PlayerPrefs.SetInt (key + "GuildLeveRequired", item.GuildLeveRequired);
		PlayerPrefs.SetInt (key + "Price", item.Price);
	}
}
