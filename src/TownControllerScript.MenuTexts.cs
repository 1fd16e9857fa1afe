/*
 * Refreshes the town screen's menus for one character at a time. LoadInto3DTexts fills each menu
 * that is open: the character sheet, the shop's sell buttons, the gear slots and the bank page. It
 * then always redraws the carried-inventory strip. LoadSelectedCharStats is the entry point when a
 * portrait is clicked: it tints that portrait, stores the zero-based index in charNumber and
 * re-renders, and in the morgue it also shows the gold total. DoMorgueStuff marks dead portraits
 * and selects the first dead character, and StatsAreOkay checks a character's attributes against a
 * guild's minimums. All of them read the shared players array, howManyChars and each character's
 * scroll and selection counters.
 */
using UnityEngine;
using UnityEngine.UI;


public partial class TownControllerScript : MonoBehaviour
{

	/// <summary>
	/// Draws character charNr, a zero-based index into players. Each menu block runs only when its
	/// GameObject is active, so calling this with closed menus touches nothing but the inventory
	/// strip and its arrows at the end, which run on every call.
	/// </summary>
	private void LoadInto3DTexts(int charNr)
	{		
		
		
		if (charactersMenu.activeSelf == true)
		{
			// The kick button appears only when the party has more than one character. It is
			// toggled only when its state must change, and its label is switched together with it.
			if (howManyChars > 1)
			{
				if (kickButton.activeSelf == false)
				{
					kickButton.SetActive(true);
					kickButtonText.gameObject.SetActive(true);
				}
			}
			else if (kickButton.activeSelf == true)
			{
				kickButton.SetActive(false);
				kickButtonText.gameObject.SetActive(false);
			}
			nameStats.text = "Name: " + players[charNr].Name;
			// Any Sex value other than exactly "M" is shown as Female.
			if (players[charNr].Sex == "M")
			{
				sexStats.text = "Sex: Male";
			}
			else
			{
				sexStats.text = "Sex: Female";
			}
			alignmentStats.text = "Alignment: " + players[charNr].Alignment;
			// Age is stored in days, and integer division gives whole years: 7300 shows 20 and
			// 7299 shows 19.
			ageStats.text = "Age: " + (players[charNr].Age / 365).ToString();
			raceStats.text = "Race: " + players[charNr].PlayerRace;
			strengthStats.text = "Strength: " + players[charNr].Strength;
			intelligenceStats.text = "Intelligence: " + players[charNr].Intelligence;
			wisdomStats.text = "Wisdom: " + players[charNr].Wisdom;
			constitutionStats.text = "Constitution: " + players[charNr].Constitution;
			charismaStats.text = "Charisma: " + players[charNr].Charisma;
			dexterityStats.text = "Dexterity: " + players[charNr].Dexterity;
			lifeStats.text = "Life: " + players[charNr].CurrentLife + " / " + players[charNr].Life;
            
			// Base damage is scaled by Strength / 10, so Strength 10 leaves it unchanged. With
			// DamageMin 4 and Strength 15, 4 * 1.5 = 6; with DamageMax 1 and Strength 2, 0.2
			// rounds to 0.
			int minDamageLowStrength = Mathf.RoundToInt(players[charNr].DamageMin * (players[charNr].Strength * 0.1f));
			int maxDamageLowStrength = Mathf.RoundToInt(players[charNr].DamageMax * (players[charNr].Strength * 0.1f));
			// Both ends are clamped to at least 1, so weak characters never show 0 damage.
			if (minDamageLowStrength <= 0)
			{
				minDamageLowStrength = 1;
				
			}
			if (maxDamageLowStrength <= 0)
			{
				maxDamageLowStrength = 1;

			}

            damageStats.text = "Damage: " + minDamageLowStrength.ToString() + " - " + maxDamageLowStrength.ToString();
			armorStats.text = "Armor: " + players[charNr].Armor.ToString();
			// Integer arithmetic truncates, so small armour values show 0%. For example, Armor 25
			// at highest guild level 2 gives 80*25 = 2000, then 2000 / 200 = 10%.
			int damageReceived = 80 * players[charNr].Armor / (100 * HighestGuildLevel(charNr));
			
			

			// The percentage is an int, so it never shows decimals.
			armorReductionStats.text = damageReceived.ToString() + "% dmg reduction";
			// Only the character's default guild is shown here. DefaultGuild must be a valid index
			// into Guilds.
			guild1Stats.text = players[charNr].Guilds[players[charNr].DefaultGuild].Name;
			level1Stats.text = "Level " + players[charNr].Guilds[players[charNr].DefaultGuild].Level.ToString();
			// A positive PinnedXP switches the line from plain XP progress to pinned-XP progress.
			if (players[charNr].Guilds[players[charNr].DefaultGuild].PinnedXP > 0)
			{
				int nextLevel = players[charNr].Guilds[players[charNr].DefaultGuild].Level + 1;
				// The XP for the next level is 88.09021 * n² * GuildExperianceModifier + 45.45454
				// * (2n - 1) - 0.264, where n = Level + 1. Example with both modifiers 1 and Level
				// 1: n = 2 gives 352.36 + 136.36 - 0.264 = 488.46.
				float experienceForNext = 88.09021f * Mathf.Pow(nextLevel,2f) * players[charNr].GuildExperianceModifier + 45.45454f * ( nextLevel *2-1) - 0.264f;
				// The race modifier scales the whole value, then the XP already needed for the
				// current level is subtracted. Continuing the example with XpNeededToLevelUp 300:
				// 488.46 - 300 = 188.46, which rounds to 188, so xpAdjust = 187.
				experienceForNext = experienceForNext * players[charNr].RaceExperianceModifier - players[charNr].Guilds[players[charNr].DefaultGuild].XpNeededToLevelUp;
				int xpAdjust = Mathf.RoundToInt(experienceForNext) - 1;

							

				// Once PinnedXP reaches xpAdjust (187 in the example), the label reads "Pinned!"
				// instead of a count.
				if (players[charNr].Guilds[players[charNr].DefaultGuild].PinnedXP >= xpAdjust)
				{
					xp1Stats.text = "Pinned!";
					
				}
				else
				{
					xp1Stats.text = "PinnedXp: " + players[charNr].Guilds[players[charNr].DefaultGuild].PinnedXP.ToString() + " / " + xpAdjust.ToString();
				}
			}
			else
			{
				xp1Stats.text = "XP " + players[charNr].Guilds[players[charNr].DefaultGuild].CurrentXP.ToString() + " / " + players[charNr].Guilds[players[charNr].DefaultGuild].XpNeededToLevelUp.ToString();
			}
			// The skills submenu is redrawn only when it is open, so it follows the new character.
			if (skillsSubMenu.activeSelf == true)
			{
				LoadSkillsSubMenu(charNr, 0);
			}
		}

		// With nothing carried (InventoryContor 0 or less), both sell buttons and their labels are
		// hidden.
		if (shopMenu.activeSelf == true)
		{
			if (players[charNr].InventoryContor <= 0)
			{
				sellAllButton.SetActive(false);
				sellAllText.gameObject.SetActive(false);
				sellButton.SetActive(false);
				sellText.gameObject.SetActive(false);
			}
			else
			{
				sellAllButton.SetActive(true);
				sellAllText.gameObject.SetActive(true);
				sellButton.SetActive(true);
				sellText.gameObject.SetActive(true);
			}
			// The item info comes from the shop's own selection, not from charNr, so
			// shopInventoryCurrentlySelected must index a valid shopInventory entry.
			ShopLoadItemInfoInMessageBox(shopInventory[shopInventoryCurrentlySelected]);
			
		}
		
		// Each equipment slot follows the same rule. An item ID of 0 or less counts as empty and
		// hides that slot's image; otherwise the image is shown with the sprite from armors at the
		// item's Picture index. equipedArmors and EqupedItems are both indexed by the ItemType
		// value.
		if (gearSubMenu.activeSelf == true)
		{
			// The info box is switched on here, but the inventory-strip code below switches it off
			// again when the carried inventory is empty.
			inventoryInfoBox.SetActive(true);
			if (players[charNr].EqupedItems[(int)ItemType.Hat].ID <= 0)
			{
				equipedArmors[(int)ItemType.Hat].gameObject.SetActive(false);
			}
			else
			{
				equipedArmors[(int)ItemType.Hat].gameObject.SetActive(true);
				equipedArmors[(int)ItemType.Hat].sprite = armors[players[charNr].EqupedItems[(int)ItemType.Hat].Picture];
			}

			if (players[charNr].EqupedItems[(int)ItemType.Weapon].ID <= 0)
			{
				equipedArmors[(int)ItemType.Weapon].gameObject.SetActive(false);
			}
			else
			{
				equipedArmors[(int)ItemType.Weapon].gameObject.SetActive(true);
				equipedArmors[(int)ItemType.Weapon].sprite = armors[players[charNr].EqupedItems[(int)ItemType.Weapon].Picture];
			}

			if (players[charNr].EqupedItems[(int)ItemType.Shield].ID <= 0)
			{
				equipedArmors[(int)ItemType.Shield].gameObject.SetActive(false);
			}
			else
			{
				equipedArmors[(int)ItemType.Shield].gameObject.SetActive(true);
				equipedArmors[(int)ItemType.Shield].sprite = armors[players[charNr].EqupedItems[(int)ItemType.Shield].Picture];
			}

			if (players[charNr].EqupedItems[(int)ItemType.Armor].ID <= 0)
			{
				equipedArmors[(int)ItemType.Armor].gameObject.SetActive(false);


			}

			else
			{
				equipedArmors[(int)ItemType.Armor].gameObject.SetActive(true);
				equipedArmors[(int)ItemType.Armor].sprite = armors[players[charNr].EqupedItems[(int)ItemType.Armor].Picture];
			}

			if (players[charNr].EqupedItems[(int)ItemType.Boots].ID <= 0)
			{
				equipedArmors[(int)ItemType.Boots].gameObject.SetActive(false);
			}

			else
			{
				equipedArmors[(int)ItemType.Boots].gameObject.SetActive(true);
				equipedArmors[(int)ItemType.Boots].sprite = armors[players[charNr].EqupedItems[(int)ItemType.Boots].Picture];
			}
			if (players[charNr].EqupedItems[(int)ItemType.Ring].ID <= 0)
			{
				equipedArmors[(int)ItemType.Ring].gameObject.SetActive(false);
			}

			else
			{
				equipedArmors[(int)ItemType.Ring].gameObject.SetActive(true);
				equipedArmors[(int)ItemType.Ring].sprite = armors[players[charNr].EqupedItems[(int)ItemType.Ring].Picture];
			}

			if (players[charNr].EqupedItems[(int)ItemType.Cape].ID <= 0)
			{
				equipedArmors[(int)ItemType.Cape].gameObject.SetActive(false);
			}

			else
			{
				equipedArmors[(int)ItemType.Cape].gameObject.SetActive(true);
				equipedArmors[(int)ItemType.Cape].sprite = armors[players[charNr].EqupedItems[(int)ItemType.Cape].Picture];
			}
			if (players[charNr].EqupedItems[(int)ItemType.Necklace].ID <= 0)
			{
				equipedArmors[(int)ItemType.Necklace].gameObject.SetActive(false);
			}

			else
			{
				equipedArmors[(int)ItemType.Necklace].gameObject.SetActive(true);
				equipedArmors[(int)ItemType.Necklace].sprite = armors[players[charNr].EqupedItems[(int)ItemType.Necklace].Picture];
			}
			if (players[charNr].EqupedItems[(int)ItemType.Legs].ID <= 0)
			{
				equipedArmors[(int)ItemType.Legs].gameObject.SetActive(false);
			}

			else
			{
				equipedArmors[(int)ItemType.Legs].gameObject.SetActive(true);
				equipedArmors[(int)ItemType.Legs].sprite = armors[players[charNr].EqupedItems[(int)ItemType.Legs].Picture];
			}
			if (players[charNr].EqupedItems[(int)ItemType.Hands].ID <= 0)
			{
				equipedArmors[(int)ItemType.Hands].gameObject.SetActive(false);
			}

			else
			{
				equipedArmors[(int)ItemType.Hands].gameObject.SetActive(true);
				equipedArmors[(int)ItemType.Hands].sprite = armors[players[charNr].EqupedItems[(int)ItemType.Hands].Picture];
			}
			if (players[charNr].EqupedItems[(int)ItemType.Ring2].ID <= 0)
			{
				equipedArmors[(int)ItemType.Ring2].gameObject.SetActive(false);
			}

			else
			{
				equipedArmors[(int)ItemType.Ring2].gameObject.SetActive(true);
				equipedArmors[(int)ItemType.Ring2].sprite = armors[players[charNr].EqupedItems[(int)ItemType.Ring2].Picture];
			}
			
		}

		if (bankMenu.activeSelf == true)
		{
			// The (int) casts show both gold amounts as whole numbers.
			bankGoldText.text = ((int)players[charNr].BankGold).ToString();
			bankPlayerGoltText.text = ((int)players[charNr].Gold).ToString();
			// The bank shows a window of six items starting at BankInventoryScrolledContor. Slot i
			// gets the sprite of item scrolled + i only when that item exists. Slots past the end
			// keep their old sprite, and the hiding steps below cover them.
			for (int i = 0; i < 6; i++)
			{
				if (players[charNr].BankInventoryScrolledContor + i < players[charNr].BankInventoryContor)
				{
					bankInventoryItemIcons[i].sprite = armors[players[charNr].bankInventory[players[charNr].BankInventoryScrolledContor + i].Picture];
				}
			}
            // Every slot is shown first and then trailing slots are hidden, so a slot hidden on an
            // earlier page comes back. Example: 8 items scrolled to 4 hides slots 5 and 4, because
            // 8 < 10 and 8 < 9, while 8 < 8 fails, so slots 0–3 show items 4–7.
            bankInventoryItemIcons[0].gameObject.SetActive(true);
            bankInventoryItemIcons[1].gameObject.SetActive(true);
            bankInventoryItemIcons[2].gameObject.SetActive(true);
            bankInventoryItemIcons[3].gameObject.SetActive(true);
            bankInventoryItemIcons[4].gameObject.SetActive(true);
            bankInventoryItemIcons[5].gameObject.SetActive(true);
			if (players[charNr].BankInventoryContor < players[charNr].BankInventoryScrolledContor + 6)
			{
				bankInventoryItemIcons[5].gameObject.SetActive(false);
				if (players[charNr].BankInventoryContor < players[charNr].BankInventoryScrolledContor + 5)
				{
					bankInventoryItemIcons[4].gameObject.SetActive(false);

				}
				if (players[charNr].BankInventoryContor < players[charNr].BankInventoryScrolledContor + 4)
				{
					bankInventoryItemIcons[3].gameObject.SetActive(false);

				}
				if (players[charNr].BankInventoryContor < players[charNr].BankInventoryScrolledContor + 3)
				{
					bankInventoryItemIcons[2].gameObject.SetActive(false);

				}
				if (players[charNr].BankInventoryContor < players[charNr].BankInventoryScrolledContor + 2)
				{
					bankInventoryItemIcons[1].gameObject.SetActive(false);

				}
				// An empty window hides slot 0 and the bank info box.
				if (players[charNr].BankInventoryContor < players[charNr].BankInventoryScrolledContor + 1)
				{
					bankInventoryItemIcons[0].gameObject.SetActive(false);
					bankInventoryInfoBox.SetActive(false);
				}
			}
			// The info box sits over the selected item's icon at slot selected - scrolled, in
			// front at z = -2. The selected index must lie within the six visible items, or the
			// icon lookup goes out of range.
			if (players[charNr].BankInventoryContor > 0)
			{
				bankInventoryInfoBox.transform.position = new Vector3(
                       bankInventoryItemIcons[players[charNr].BankInventoryCurrentlySelected - players[charNr].BankInventoryScrolledContor].transform.position.x,
                       bankInventoryItemIcons[players[charNr].BankInventoryCurrentlySelected - players[charNr].BankInventoryScrolledContor].transform.position.y,
                       -2);
				bankInventoryInfoBox.SetActive(true);
			}

			// Both arrows start hidden and appear only when there are more than six items.
			// Example: 10 items scrolled to 4 shows the left arrow but not the right, since 4 + 6
			// < 10 is false.
			bankArrowLeft.SetActive(false);
			bankArrowRight.SetActive(false);
			if (players[charNr].BankInventoryContor > 6)
			{
				if (players[charNr].BankInventoryScrolledContor + 6 < players[charNr].BankInventoryContor)
				{
					bankArrowRight.SetActive(true);

				}
				if (players[charNr].BankInventoryScrolledContor > 0)
				{
					bankArrowLeft.SetActive(true);
				}


			}
		}
		
		// This runs on every call, whatever menu is open.
		LoadSpritesWithArrows(charNr);

        // The carried inventory uses the same six-slot window as the bank, keyed on
        // InventoryScrolledContor. Every slot is shown first and then trailing slots are hidden.
        inventoryItemIcons[0].gameObject.SetActive(true);
        inventoryItemIcons[1].gameObject.SetActive(true);
        inventoryItemIcons[2].gameObject.SetActive(true);
        inventoryItemIcons[3].gameObject.SetActive(true);
        inventoryItemIcons[4].gameObject.SetActive(true);
        inventoryItemIcons[5].gameObject.SetActive(true);
		if (players[charNr].InventoryContor < players[charNr].InventoryScrolledContor + 6)
		{
            inventoryItemIcons[5].gameObject.SetActive(false);
			if (players[charNr].InventoryContor < players[charNr].InventoryScrolledContor + 5)
			{
                inventoryItemIcons[4].gameObject.SetActive(false);
                
			}
			if (players[charNr].InventoryContor < players[charNr].InventoryScrolledContor + 4)
			{
                inventoryItemIcons[3].gameObject.SetActive(false);
                
			}
			if (players[charNr].InventoryContor < players[charNr].InventoryScrolledContor + 3)
			{
                inventoryItemIcons[2].gameObject.SetActive(false);
                
			}
			if (players[charNr].InventoryContor < players[charNr].InventoryScrolledContor + 2)
			{
                inventoryItemIcons[1].gameObject.SetActive(false);
                
			}
			// An empty window also hides the inventory info box, including the one the gear block
			// switched on above.
			if (players[charNr].InventoryContor < players[charNr].InventoryScrolledContor + 1)
			{
                inventoryItemIcons[0].gameObject.SetActive(false);
				inventoryInfoBox.SetActive(false);
			}
		}

		// The arrow rules match the bank: arrows appear only with more than six items, right when
		// items remain past the window and left when scrolled past the start.
		inventoryArrowLeft.SetActive(false);
		inventoryArrowRight.SetActive(false);
		if (players[charNr].InventoryContor > 6)
		{
			if (players[charNr].InventoryScrolledContor + 6 < players[charNr].InventoryContor)
			{
				inventoryArrowRight.SetActive(true);
				
			}
			if(players[charNr].InventoryScrolledContor > 0)
			{
				inventoryArrowLeft.SetActive(true);
			}


		}
		// The info box follows the selected icon at z = -1. InventoryCurrentlySelected must lie
		// within the visible window for the icon index to be valid.
		if (players[charNr].InventoryContor > 0)
		{
			inventoryInfoBox.transform.position = new Vector3(
                   inventoryItemIcons[players[charNr].InventoryCurrentlySelected - players[charNr].InventoryScrolledContor].transform.position.x,
                   inventoryItemIcons[players[charNr].InventoryCurrentlySelected - players[charNr].InventoryScrolledContor].transform.position.y,
                   -1);
			inventoryInfoBox.SetActive(true);
		}

		

	}

	/// <summary>
	/// Takes portraitSelected as 1 to 4 and maps it to charNumber 0 to 3; any other value changes
	/// nothing. Each case resets every child sprite of all four portraits to white, then tints the
	/// chosen one orange, so each child needs a SpriteRenderer. The portraits are passed in, so the
	/// morgue can reuse this with its own portraits.
	/// </summary>
	private void LoadSelectedCharStats(int portraitSelected, Transform portrait1, Transform portrait2, Transform portrait3, Transform portrait4)
	{
		switch (portraitSelected)
		{
			case 1:

				foreach (Transform child in portrait1)
				{
					child.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
				}
				foreach (Transform child in portrait2)
				{
					child.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
				}
				foreach (Transform child in portrait3)
				{
					child.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
				}
				foreach (Transform child in portrait4)
				{
					child.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
				}
				foreach (Transform child in portrait1)
				{
					child.GetComponent<SpriteRenderer>().color = new Color32(255, 126, 0, 255);
				}

				// charNumber is set before the redraw so that other code reading it sees the same
				// character that is now displayed.
				charNumber = 0;
				// The redraw runs only when one of the menus it fills is open.
				if (charactersMenu.activeSelf == true || shopMenu.activeSelf == true || bankMenu.activeSelf == true)
				{
					LoadInto3DTexts(charNumber);
				}
				// In the morgue, any earlier not-enough-gold message is cleared and the gold shown
				// is carried gold plus bank gold.
				if (morgueMenu.activeSelf == true)
				{
					if(notEnoughGoldGoldText.gameObject.activeSelf == true)
					{
						notEnoughGoldGoldText.gameObject.SetActive(false);
					}
					totalGoldText.text = "Gold: " + (players[charNumber].Gold + players[charNumber].BankGold).ToString();
					// A combined total under 1000 turns the text red. For example, 600 carried
					// plus 300 banked gives 900, which shows red; 1000 or more shows the gold
					// colour.
					if (players[charNumber].Gold + players[charNumber].BankGold < 1000)
					{
						totalGoldText.color = Color.red;
					}
					else
					{
						totalGoldText.color = new Color32(253, 204, 120, 255);
					}
					// This decides whether the low-level text is shown for the newly selected
					// character.
					CalculateAllLevelsForNoCostRessurection(charNumber);
				}
				break;
			// Same steps as case 1, for the second portrait and players[1].
			case 2:
				foreach (Transform child in portrait1)
				{
					child.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
				}
				foreach (Transform child in portrait2)
				{
					child.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
				}
				foreach (Transform child in portrait3)
				{
					child.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
				}
				foreach (Transform child in portrait4)
				{
					child.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
				}
				foreach (Transform child in portrait2)
				{
					child.GetComponent<SpriteRenderer>().color = new Color32(255, 126, 0, 255);
				}

				charNumber = 1;
				if (charactersMenu.activeSelf == true || shopMenu.activeSelf == true || bankMenu.activeSelf == true)
				{
					LoadInto3DTexts(charNumber);
				}
				if (morgueMenu.activeSelf == true)
				{
					if (notEnoughGoldGoldText.gameObject.activeSelf == true)
					{
						notEnoughGoldGoldText.gameObject.SetActive(false);
					}
					totalGoldText.text = "Gold: " + (players[charNumber].Gold + players[charNumber].BankGold).ToString();
					if (players[charNumber].Gold + players[charNumber].BankGold < 1000)
					{
						totalGoldText.color = Color.red;
					}
					else
					{
						totalGoldText.color = new Color32(253, 204, 120, 255);
					}
					CalculateAllLevelsForNoCostRessurection(charNumber);
				}
				break;
			// Same steps as case 1, for the third portrait and players[2].
			case 3:
				foreach (Transform child in portrait1)
				{
					child.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
				}
				foreach (Transform child in portrait2)
				{
					child.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
				}
				foreach (Transform child in portrait3)
				{
					child.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
				}
				foreach (Transform child in portrait4)
				{
					child.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
				}
				foreach (Transform child in portrait3)
				{
					child.GetComponent<SpriteRenderer>().color = new Color32(255, 126, 0, 255);
				}

				charNumber = 2;
				if (charactersMenu.activeSelf == true || shopMenu.activeSelf == true || bankMenu.activeSelf == true)
				{
					LoadInto3DTexts(charNumber);
				}
				if (morgueMenu.activeSelf == true)
				{
					if (notEnoughGoldGoldText.gameObject.activeSelf == true)
					{
						notEnoughGoldGoldText.gameObject.SetActive(false);
					}
					totalGoldText.text = "Gold: " + (players[charNumber].Gold + players[charNumber].BankGold).ToString();
					if (players[charNumber].Gold + players[charNumber].BankGold < 1000)
					{
						totalGoldText.color = Color.red;
					}
					else
					{
						totalGoldText.color = new Color32(253, 204, 120, 255);
					}
					CalculateAllLevelsForNoCostRessurection(charNumber);
				}
				break;
			// Same steps as case 1, for the fourth portrait and players[3].
			case 4:
				foreach (Transform child in portrait1)
				{
					child.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
				}
				foreach (Transform child in portrait2)
				{
					child.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
				}
				foreach (Transform child in portrait3)
				{
					child.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
				}
				foreach (Transform child in portrait4)
				{
					child.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
				}
				foreach (Transform child in portrait4)
				{
					child.GetComponent<SpriteRenderer>().color = new Color32(255, 126, 0, 255);
				}

				charNumber = 3;
				if (charactersMenu.activeSelf == true || shopMenu.activeSelf == true || bankMenu.activeSelf == true)
				{
					LoadInto3DTexts(charNumber);
				}
				if (morgueMenu.activeSelf == true)
				{
					if (notEnoughGoldGoldText.gameObject.activeSelf == true)
					{
						notEnoughGoldGoldText.gameObject.SetActive(false);
					}
					totalGoldText.text = "Gold: " + (players[charNumber].Gold + players[charNumber].BankGold).ToString();
					if (players[charNumber].Gold + players[charNumber].BankGold < 1000)
					{
						totalGoldText.color = Color.red;
					}
					else
					{
						totalGoldText.color = new Color32(253, 204, 120, 255);
					}
					CalculateAllLevelsForNoCostRessurection(charNumber);
				}
				break;
		}

	}

	/// <summary>
	/// Adds up the character's levels across all guilds and stops as soon as the sum passes 23.
	/// lowLevelNoGoldText is shown only when the total stays at 23 or below. Example: levels 10, 8
	/// and 5 sum to 23 and show the text, while one more level makes 24 and hides it. A character
	/// with no guilds totals 0 and also shows it.
	/// </summary>
	private void CalculateAllLevelsForNoCostRessurection(int chNr)
	{
		bool isLowLevel = true;
		int totalLevel = 0;
		for (int i = 0; i < players[chNr].Guilds.Length; i++)
		{
			totalLevel = totalLevel + players[chNr].Guilds[i].Level;
			
			if (totalLevel > 23)
			{
				isLowLevel = false;
				break;
			}
		}
		if (isLowLevel == true)
		{
			lowLevelNoGoldText.gameObject.SetActive(true);
		}else
		{
			lowLevelNoGoldText.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Scans the party in order and switches on the morgue portrait of each character whose
	/// CurrentLife is 0 or below. The local i records the one-based portrait number of the first
	/// dead character, or 0 if none is dead. players[0] is always checked; the others are checked
	/// only when howManyChars includes them.
	/// </summary>
	private void DoMorgueStuff()
	{
		int i = 0;
		ActivateDeadTextOnPortraits(32);
		// Put which portraits are dead text on.
		if (players[0].CurrentLife <= 0)
		{
			portraitMorgue1.gameObject.SetActive(true);
			i = 1;
		}
		if (howManyChars >=2)
		{
			if (players[1].CurrentLife <= 0)
			{
				portraitMorgue2.gameObject.SetActive(true);
				// Only the first dead character found is kept. If characters 2 and 3 are dead, i
				// becomes 2.
				if (i == 0)
				{
					i = 2;
				}
			}
		}
		if (howManyChars >= 3)
		{
			if (players[2].CurrentLife <= 0)
			{
				portraitMorgue3.gameObject.SetActive(true);
				if (i == 0)
				{
					i = 3;
				}
			}
		}
		if (howManyChars >= 4)
		{
			if (players[3].CurrentLife <= 0)
			{
				portraitMorgue4.gameObject.SetActive(true);
				if (i == 0)
				{
					i = 4;
				}
			}
		}
		// Put money, cost of ressurection, ressurection button
		if (i > 0)
		{
			totalGoldText.gameObject.SetActive(true);
			// Selects the first dead character through the morgue portraits. This sets charNumber
			// and highlights that portrait.
			LoadSelectedCharStats(i, portraitMorgue1.transform, portraitMorgue2.transform, portraitMorgue3.transform, portraitMorgue4.transform);
			costOfRessurectionText.gameObject.SetActive(true);
			ressurectionButton.gameObject.SetActive(true);
			ressurectionButtonText.gameObject.SetActive(true);
			// i - 1 turns the one-based portrait number back into the players index.
			CalculateAllLevelsForNoCostRessurection(i - 1);

		}else
		{
			// With nobody dead, only the message is shown and the gold total is hidden.
			noOneIsDeadText.gameObject.SetActive(true);
			totalGoldText.gameObject.SetActive(false);
		}

	
	}

	/// <summary>
	/// Returns false if any of the six attributes is strictly below the named guild's minimum, so
	/// equal values pass. The string switch is case-sensitive, and a name matching no case skips
	/// every check and returns true.
	/// </summary>
	private bool StatsAreOkay(string guildNameSentHere, int charSentHere)
	{
		bool statsOk = true;
		switch(guildNameSentHere)
		{
			case "Nomad":
				if (players[charSentHere].Strength < Nomad.strengthMinimum || 
				    players[charSentHere].Intelligence < Nomad.intelligenceMinimum || 
				    players[charSentHere].Wisdom < Nomad.wisdomMinimum || 
				    players[charSentHere].Constitution < Nomad.constitutionMinimum || 
				    players[charSentHere].Charisma < Nomad.charismaMinimum || 
				    players[charSentHere].Dexterity < Nomad.dexterityMinimum)
				{
					statsOk = false;
				}
				break;
			case "Warrior":
				if (players[charSentHere].Strength < Warrior.strengthMinimum ||
					players[charSentHere].Intelligence < Warrior.intelligenceMinimum ||
					players[charSentHere].Wisdom < Warrior.wisdomMinimum ||
					players[charSentHere].Constitution < Warrior.constitutionMinimum ||
					players[charSentHere].Charisma < Warrior.charismaMinimum ||
					players[charSentHere].Dexterity < Warrior.dexterityMinimum)
				{
					statsOk = false;
				}
				break;
			case "Paladin":
				if (players[charSentHere].Strength < Paladin.strengthMinimum ||
					players[charSentHere].Intelligence < Paladin.intelligenceMinimum ||
					players[charSentHere].Wisdom < Paladin.wisdomMinimum ||
					players[charSentHere].Constitution < Paladin.constitutionMinimum ||
					players[charSentHere].Charisma < Paladin.charismaMinimum ||
					players[charSentHere].Dexterity < Paladin.dexterityMinimum)
				{
					statsOk = false;
				}
				break;
			case "Ninja":
				if (players[charSentHere].Strength < Ninja.strengthMinimum ||
					players[charSentHere].Intelligence < Ninja.intelligenceMinimum ||
					players[charSentHere].Wisdom < Ninja.wisdomMinimum ||
					players[charSentHere].Constitution < Ninja.constitutionMinimum ||
					players[charSentHere].Charisma < Ninja.charismaMinimum ||
					players[charSentHere].Dexterity < Ninja.dexterityMinimum)
				{
					statsOk = false;
				}
				break;
			case "Druid":
				if (players[charSentHere].Strength < Druid.strengthMinimum ||
					players[charSentHere].Intelligence < Druid.intelligenceMinimum ||
					players[charSentHere].Wisdom < Druid.wisdomMinimum ||
					players[charSentHere].Constitution < Druid.constitutionMinimum ||
					players[charSentHere].Charisma < Druid.charismaMinimum ||
					players[charSentHere].Dexterity < Druid.dexterityMinimum)
				{
					statsOk = false;
				}
				break;
			case "Seeker":
				if (players[charSentHere].Strength < Seeker.strengthMinimum ||
					players[charSentHere].Intelligence < Seeker.intelligenceMinimum ||
					players[charSentHere].Wisdom < Seeker.wisdomMinimum ||
					players[charSentHere].Constitution < Seeker.constitutionMinimum ||
					players[charSentHere].Charisma < Seeker.charismaMinimum ||
					players[charSentHere].Dexterity < Seeker.dexterityMinimum)
				{
					statsOk = false;
				}
				break;
			case "Thief":
				if (players[charSentHere].Strength < Thief.strengthMinimum ||
					players[charSentHere].Intelligence < Thief.intelligenceMinimum ||
					players[charSentHere].Wisdom < Thief.wisdomMinimum ||
					players[charSentHere].Constitution < Thief.constitutionMinimum ||
					players[charSentHere].Charisma < Thief.charismaMinimum ||
					players[charSentHere].Dexterity < Thief.dexterityMinimum)
				{
					statsOk = false;
				}
				break;
			case "Barbarian":
				if (players[charSentHere].Strength < Barbarian.strengthMinimum ||
					players[charSentHere].Intelligence < Barbarian.intelligenceMinimum ||
					players[charSentHere].Wisdom < Barbarian.wisdomMinimum ||
					players[charSentHere].Constitution < Barbarian.constitutionMinimum ||
					players[charSentHere].Charisma < Barbarian.charismaMinimum ||
					players[charSentHere].Dexterity < Barbarian.dexterityMinimum)
				{
					statsOk = false;
				}
				break;
			case "Mage":
				if (players[charSentHere].Strength < Mage.strengthMinimum ||
					players[charSentHere].Intelligence < Mage.intelligenceMinimum ||
					players[charSentHere].Wisdom < Mage.wisdomMinimum ||
					players[charSentHere].Constitution < Mage.constitutionMinimum ||
					players[charSentHere].Charisma < Mage.charismaMinimum ||
					players[charSentHere].Dexterity < Mage.dexterityMinimum)
				{
					statsOk = false;
				}
				break;
			case "Shaman":
				if (players[charSentHere].Strength < Shaman.strengthMinimum ||
					players[charSentHere].Intelligence < Shaman.intelligenceMinimum ||
					players[charSentHere].Wisdom < Shaman.wisdomMinimum ||
					players[charSentHere].Constitution < Shaman.constitutionMinimum ||
					players[charSentHere].Charisma < Shaman.charismaMinimum ||
					players[charSentHere].Dexterity < Shaman.dexterityMinimum)
				{
					statsOk = false;
				}
				break;
			case "Warlock":
				if (players[charSentHere].Strength < Warlock.strengthMinimum ||
					players[charSentHere].Intelligence < Warlock.intelligenceMinimum ||
					players[charSentHere].Wisdom < Warlock.wisdomMinimum ||
					players[charSentHere].Constitution < Warlock.constitutionMinimum ||
					players[charSentHere].Charisma < Warlock.charismaMinimum ||
					players[charSentHere].Dexterity < Warlock.dexterityMinimum)
				{
					statsOk = false;
				}
				break;
			case "Priest":
				if (players[charSentHere].Strength < Priest.strengthMinimum ||
					players[charSentHere].Intelligence < Priest.intelligenceMinimum ||
					players[charSentHere].Wisdom < Priest.wisdomMinimum ||
					players[charSentHere].Constitution < Priest.constitutionMinimum ||
					players[charSentHere].Charisma < Priest.charismaMinimum ||
					players[charSentHere].Dexterity < Priest.dexterityMinimum)
				{
					statsOk = false;
				}
				break;
		}
	
		return statsOk;
	}
}
