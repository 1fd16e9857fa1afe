/*
 * Fills the town screen's panels from character and item data: the skills sub-menu, the item info
 * box with a green or red comparison against the equipped gear, the shop's item box with its
 * scroll arrows, and the guild-selection buttons. It also checks guild levels. Most methods read
 * the shared players array, largely through the charNumber field, and write straight to scene
 * objects and text components, so each call overwrites what the previous call displayed.
 * Highlights and comparison texts are hidden or reset first and then re-shown only where the data
 * calls for them.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class TownControllerScript : MonoBehaviour {

	/// <summary>
	/// Rebuilds the skills sub-menu for character charNr. The top row shows the five fixed skills
	/// Skills[0..4], and a five-slot window shows Skills[5 + scroll .. 9 + scroll]. skillslt picks
	/// which fixed slot gets the highlight and fills the name, rank and cooldown texts.
	/// </summary>
	void LoadSkillsSubMenu(int charNr, int skillslt){
		// Every icon and both highlights start hidden, so only slots with a skill are shown again
		// below.
		for(int i = 0; i < skillsFixedIcons.Length; i++){
			if(skillsFixedIcons[i].gameObject.activeSelf) skillsFixedIcons[i].gameObject.SetActive(false);
		}
		for(int i = 0; i < skillsAllIcons.Length; i++){
			if(skillsAllIcons[i].gameObject.activeSelf) skillsAllIcons[i].gameObject.SetActive(false);
		}
		skillsSubMenuFixedSelected.SetActive(false);
		skillsSubMenuAllSelected.SetActive(false);
		// The text block is hidden only when both the first fixed skill and the first skill of the
		// list are empty (icon 0).
		if(players[charNr].Skills[0].icon == 0 && players[charNr].Skills[5].icon == 0){
			skillSubMenuName3DText.gameObject.SetActive(false);
			skillSubMenuRank3DText.gameObject.SetActive(false);
			skillSubMenuDescription3DText.gameObject.SetActive(false);
			skillSubMenuCooldown3DText.gameObject.SetActive(false);
		}
		else{
			skillSubMenuName3DText.gameObject.SetActive(true);
			skillSubMenuRank3DText.gameObject.SetActive(true);
			skillSubMenuDescription3DText.gameObject.SetActive(true);
			skillSubMenuCooldown3DText.gameObject.SetActive(true);
		}
		skillsArrowLeft.SetActive(false);
		skillsArrowRight.SetActive(false);
		// The arrows and the list offset read the charNumber field, not charNr. Skills 0–4 are
		// fixed and 5 more are visible, so the right arrow appears when scroll + 10 is below the
		// count. For example, with SkillsContor 14 and scroll 3, indexes 8–12 are shown, 13
		// remains, and the arrow is shown.
		if(players[charNumber].SkillsContor > 5){
			if(SkillsScrolledContor[charNumber] + 10 < players[charNumber].SkillsContor) skillsArrowRight.SetActive(true);
			if(SkillsScrolledContor[charNumber] > 0) skillsArrowLeft.SetActive(true);
		}
		for(int i = 0; i < 5; i++){
			if(players[charNr].Skills[i].icon > 0){
				// icon is 1-based into skillsMaterials; 0 marks an empty slot and leaves the icon
				// hidden.
				skillsFixedIcons[i].sprite = skillsMaterials[players[charNr].Skills[i].icon - 1];
				if(!skillsFixedIcons[i].gameObject.activeSelf) skillsFixedIcons[i].gameObject.SetActive(true);
				if(i == skillslt){
					if(skillslt < 5){
						// The highlight takes the icon's x and y but is placed at z -5.
						skillsSubMenuFixedSelected.transform.position = new Vector3(skillsFixedIcons[skillslt].transform.position.x, skillsFixedIcons[skillslt].transform.position.y, -5f);
						skillsSubMenuAllSelected.SetActive(false);
						if(!skillsSubMenuFixedSelected.activeSelf) skillsSubMenuFixedSelected.SetActive(true);
					}
					else{
						skillsSubMenuAllSelected.transform.position = new Vector3(skillsAllIcons[skillslt].transform.position.x, skillsAllIcons[skillslt].transform.position.y, -5f);
						skillsSubMenuFixedSelected.SetActive(false);
						if(!skillsSubMenuAllSelected.activeSelf) skillsSubMenuAllSelected.SetActive(true);
					}
					skillSubMenuName3DText.text = players[charNr].Skills[skillslt].name;
					skillSubMenuRank3DText.text = "Rank: " + players[charNr].Skills[skillslt].rank.ToString();
					skillSubMenuCooldown3DText.text = "Cooldown: " + players[charNr].Skills[skillslt].cd.ToString("F2") + " seconds";
					ShowNewSkillMessageBox(players[charNr].Skills[skillslt], false, false);
				}
			}
			// List slot i shows skill 5 + scroll + i. With scroll 3, slot 2 shows Skills[10].
			if(players[charNr].Skills[i + SkillsScrolledContor[charNumber] + 5].icon > 0){
				skillsAllIcons[i].sprite = skillsMaterials[players[charNr].Skills[i + SkillsScrolledContor[charNumber] + 5].icon - 1];
				if(!skillsAllIcons[i].gameObject.activeSelf) skillsAllIcons[i].gameObject.SetActive(true);
				// This depends on loop order. If skillslt is 3, the fixed highlight is not yet
				// active at i == 0, so list slot 0 is highlighted and fills the texts first. At i
				// == 3 the fixed branch hides that highlight and overwrites the texts. If skillslt
				// is 0, list slot 0 is never highlighted.
				if(i == 0 && !skillsSubMenuFixedSelected.activeSelf){
					skillsSubMenuAllSelected.transform.position = new Vector3(skillsAllIcons[0].transform.position.x, skillsAllIcons[0].transform.position.y, -5f);
					if(!skillsSubMenuAllSelected.gameObject.activeSelf) skillsSubMenuAllSelected.SetActive(true);
					// The texts are the highlighted slot 0's skill.
					skillSubMenuName3DText.text = players[charNr].Skills[i + SkillsScrolledContor[charNumber] + 5].name;
					skillSubMenuRank3DText.text = "Rank: " + players[charNr].Skills[i + SkillsScrolledContor[charNumber] + 5].rank.ToString();
					skillSubMenuCooldown3DText.text = "Cooldown: " + players[charNr].Skills[i + SkillsScrolledContor[charNumber] + 5].cd.ToString("F2") + " seconds";
					ShowNewSkillMessageBox(players[charNr].Skills[i + SkillsScrolledContor[charNumber] + 5], false, false);
				}
			}
		}
	}

	/// <summary>
	/// Fills the item info box for itemSelected and sets the action button's label. For unequipped
	/// gear, it also builds "(Eq.: …)" texts and colours them green or red, comparing the item
	/// against what the current character wears.
	/// </summary>
	void LoadItemInfoInMessageBox(Items itemSelected, bool isItemEquipped){
		// Maps the item ID to an EqupedItems index, skipping index 7. IDs 1–7 give 0–6, ID 8 gives
		// 8, and ID 11 gives 11. Index 7 is the second of the two slots read for ID 7.
		int itemSelectedID = itemSelected.ID - 1;
		if(itemSelectedID > 6) itemSelectedID++;
		// Indexes above 10 are not equipment: the button says "Sell" in the shop, "Drink" for ID
		// 11, and "Read" otherwise, with no comparison shown.
		if(itemSelectedID > 10){
			if(shopMenu.activeSelf) unequipText.text = "Sell";
			else if(itemSelectedID == 11)unequipText.text = "Drink";
			else unequipText.text = "Read";
			// Hiding also resets both colours to red, so a later display starts from red.
			if(armorEquippedInfoText.gameObject.activeSelf){
				armorEquippedInfoText.gameObject.SetActive(false);
				armorEquippedInfoText.color = new Color32 (255, 0, 0, 255);
				armorInfoText.color = new Color32 (255, 0, 0, 255);
			}
			if(damageEquippedText.gameObject.activeSelf){
				damageEquippedText.gameObject.SetActive(false);
				damageEquippedText.color = new Color32 (255, 0, 0, 255);
				damageInfoText.color = new Color32 (255, 0, 0, 255);
			}
		}
		else{
			if(isItemEquipped){
				unequipText.text = "Unequip";
				if(armorEquippedInfoText.gameObject.activeSelf){
					armorEquippedInfoText.gameObject.SetActive(false);
					armorEquippedInfoText.color = new Color32 (255, 0, 0, 255);
					armorInfoText.color = new Color32 (255, 0, 0, 255);
				}
				if(damageEquippedText.gameObject.activeSelf){
					damageEquippedText.gameObject.SetActive(false);
					damageEquippedText.color = new Color32 (255, 0, 0, 255);
					damageInfoText.color = new Color32 (255, 0, 0, 255);
				}
			}
			else{
				// The unequip selection is cleared before an unequipped item is shown.
				if(unequipItemID != -1) unequipItemID = -1;
				if(shopMenu.activeSelf) unequipText.text = "Sell";
				else unequipText.text = "Equip";
				string currentArmorOrDefense;
				string currentDamage;
				// ID 7 is compared against both EqupedItems[6] and [7], shown as R1 and R2, and an
				// empty slot counts as 0.
				if(itemSelected.ID == 7){
					bool armorImproved = false;
					bool damageImproved = false;
					if(players[charNumber].EqupedItems[6].ID > 0){
						if(players[charNumber].EqupedItems[6].GiveArmor > 0){
							currentArmorOrDefense = "R1: " + players[charNumber].EqupedItems[6].GiveArmor;
							if(itemSelected.GiveArmor > players[charNumber].EqupedItems[6].GiveArmor) armorImproved = true;
						}
						else{
							currentArmorOrDefense = "R1: 0";
							if(itemSelected.GiveArmor > 0) armorImproved = true;
							else armorImproved = false;
						}
						if(players[charNumber].EqupedItems[6].MinimumDamage > 0){
							currentDamage = "R1: " + players[charNumber].EqupedItems[6].MinimumDamage + " - " +
							players[charNumber].EqupedItems[6].MaximumDamage;
							if(itemSelected.MinimumDamage > players[charNumber].EqupedItems[6].MinimumDamage) damageImproved = true;
						}
						else{
							currentDamage = "R1: 0 - 0";
							if(itemSelected.MinimumDamage > 0) damageImproved = true;
							else damageImproved = false;
						}
					}
					else{
						currentArmorOrDefense = "R1: 0";
						if(itemSelected.GiveArmor > 0) armorImproved = true;
						else armorImproved = false;
						currentDamage = "R1: 0 - 0";
						if(itemSelected.MinimumDamage > 0) damageImproved = true;
						else damageImproved = false;
					}
					// The R2 result can overwrite the R1 result. In effect, armour is green when
					// the item beats at least one slot. For example, with R1 armour 5, R2 empty
					// and item armour 3, R1 gives false and R2 gives true, so it is green. Damage
					// compares only MinimumDamage.
					if(players[charNumber].EqupedItems[7].ID > 0){
						if(players[charNumber].EqupedItems[7].GiveArmor > 0){
							currentArmorOrDefense += ",  R2: " + players[charNumber].EqupedItems[7].GiveArmor;
							if(itemSelected.GiveArmor > players[charNumber].EqupedItems[7].GiveArmor) armorImproved = true;
						}
						else{
							currentArmorOrDefense += ",  R2: 0";
							if(itemSelected.GiveArmor > 0) armorImproved = true;
							else armorImproved = false;
						}
						if(players[charNumber].EqupedItems[7].MinimumDamage > 0){
							currentDamage += ",  R2: " + players[charNumber].EqupedItems[7].MinimumDamage + " - " +
							players[charNumber].EqupedItems[7].MaximumDamage;
							if(itemSelected.MinimumDamage > players[charNumber].EqupedItems[7].MinimumDamage) damageImproved = true;
						}
						else{
							currentDamage += ",  R2: 0 - 0";
							if(itemSelected.MinimumDamage > 0) damageImproved = true;
							else damageImproved = false;
						}
					}
					else{
						currentArmorOrDefense += ",  R2: 0";
						if(itemSelected.GiveArmor > 0) armorImproved = true;
						else armorImproved = false;
						currentDamage += ",  R2: 0 - 0";
						if(itemSelected.MinimumDamage > 0) damageImproved = true;
						else damageImproved = false;
					}
					// Green (0,200,0) marks an improvement and red marks none, on both the
					// equipped text and the item's own value.
					if(armorImproved){
						armorEquippedInfoText.color = new Color32 (0, 200, 0, 255);
						armorInfoText.color = new Color32 (0, 200, 0, 255);
					}
					else{
						armorEquippedInfoText.color = new Color32 (255, 0, 0, 255);
						armorInfoText.color = new Color32 (255, 0, 0, 255);
					}
					if(damageImproved){
						damageEquippedText.color = new Color32 (0, 200, 0, 255);
						damageInfoText.color = new Color32 (0, 200, 0, 255);
					}
					else{
						damageEquippedText.color = new Color32 (255, 0, 0, 255);
						damageInfoText.color = new Color32 (255, 0, 0, 255);
					}
				}
				else{
					// Other gear is compared against the single slot at itemSelectedID.
					if(players[charNumber].EqupedItems[itemSelectedID].GiveArmor > 0){
						currentArmorOrDefense = players[charNumber].EqupedItems[itemSelectedID].GiveArmor.ToString();
						if(itemSelected.GiveArmor > players[charNumber].EqupedItems[itemSelectedID].GiveArmor){
							armorEquippedInfoText.color = new Color32 (0, 200, 0, 255);
							armorInfoText.color = new Color32 (0, 200, 0, 255);
						}
						else{
							armorEquippedInfoText.color = new Color32 (255, 0, 0, 255);
							armorInfoText.color = new Color32 (255, 0, 0, 255);
						}
					}
					else{
						currentArmorOrDefense = "0";
						if(itemSelected.GiveArmor > 0){
							armorEquippedInfoText.color = new Color32 (0, 200, 0, 255);
							armorInfoText.color = new Color32 (0, 200, 0, 255);
						}
						else{
							armorEquippedInfoText.color = new Color32 (255, 0, 0, 255);
							armorInfoText.color = new Color32 (255, 0, 0, 255);
						}
					}
					if(players[charNumber].EqupedItems[itemSelectedID].MinimumDamage > 0 || players[charNumber].EqupedItems[itemSelectedID].MaximumDamage > 0){
						currentDamage = players[charNumber].EqupedItems[itemSelectedID].MinimumDamage + " - " +
						players[charNumber].EqupedItems[itemSelectedID].MaximumDamage;
						// Here damage counts as better if either the minimum or the maximum is
						// higher.
						if(itemSelected.MinimumDamage > players[charNumber].EqupedItems[itemSelectedID].MinimumDamage ||
						itemSelected.MaximumDamage > players[charNumber].EqupedItems[itemSelectedID].MaximumDamage){
							damageEquippedText.color = new Color32 (0, 200, 0, 255);
							damageInfoText.color = new Color32 (0, 200, 0, 255);
						}
						else{
							damageEquippedText.color = new Color32 (255, 0, 0, 255);
							damageInfoText.color = new Color32 (255, 0, 0, 255);
						}
					}
					else{
						currentDamage = "0 - 0";
						// Against an empty damage slot, only MinimumDamage is checked, so an item
						// with only a maximum stays red.
						if(itemSelected.MinimumDamage > 0){
							damageEquippedText.color = new Color32 (0, 200, 0, 255);
							damageInfoText.color = new Color32 (0, 200, 0, 255);
						}
						else{
							damageEquippedText.color = new Color32 (255, 0, 0, 255);
							damageInfoText.color = new Color32 (255, 0, 0, 255);
						}
					}
				}
				// Both comparison texts are shown only in this unequipped branch.
				armorEquippedInfoText.text = "(Eq.: " + currentArmorOrDefense + ")";
				if(!armorEquippedInfoText.gameObject.activeSelf) armorEquippedInfoText.gameObject.SetActive(true);
				damageEquippedText.text = "(Eq.: " + currentDamage + ")";
				if(!damageEquippedText.gameObject.activeSelf) damageEquippedText.gameObject.SetActive(true);
			}
		}
		// These fields are filled for every item, whatever branch ran above.
		if(itemSelected.IsCursed) cursedInfoText.gameObject.SetActive(true);
		else cursedInfoText.gameObject.SetActive(false);
		nameInfoText.text = itemSelected.Name;
		typeInfoText.text = itemSelected.Type;
		armorInfoText.text = itemSelected.GiveArmor.ToString();
		damageInfoText.text = itemSelected.MinimumDamage + " - " +
		itemSelected.MaximumDamage;
		statsRequiredInfoText[0].text = "" + itemSelected.MinimumStrength;
		statsRequiredInfoText[1].text = "" + itemSelected.MinimumIntelligence;
		statsRequiredInfoText[2].text = "" + itemSelected.MinimumWisdom;
		statsRequiredInfoText[3].text = "" + itemSelected.MinimumConstitution;
		statsRequiredInfoText[4].text = "" + itemSelected.MinimumCharisma;
		statsRequiredInfoText[5].text = "" + itemSelected.MinimumDexterity;
		// A stat bonus above zero is shown in red, and zero or below in black.
		if(itemSelected.GiveStrength > 0) statsGiveInfoText[0].color = Color.red;
		else statsGiveInfoText[0].color = Color.black;
		statsGiveInfoText[0].text = "" + itemSelected.GiveStrength;
		if(itemSelected.GiveIntelligence > 0) statsGiveInfoText[1].color = Color.red;
		else statsGiveInfoText[1].color = Color.black;
		statsGiveInfoText[1].text = "" + itemSelected.GiveIntelligence;
		if(itemSelected.GiveWisdom > 0) statsGiveInfoText[2].color = Color.red;
		else statsGiveInfoText[2].color = Color.black;
		statsGiveInfoText[2].text = "" + itemSelected.GiveWisdom;
		if(itemSelected.GiveConstitution > 0) statsGiveInfoText[3].color = Color.red;
		else statsGiveInfoText[3].color = Color.black;
		statsGiveInfoText[3].text = "" + itemSelected.GiveConstitution;
		if(itemSelected.GiveCharisma > 0) statsGiveInfoText[4].color = Color.red;
		else statsGiveInfoText[4].color = Color.black;
		statsGiveInfoText[4].text = "" + itemSelected.GiveCharisma;
		if(itemSelected.GiveDexterity > 0) statsGiveInfoText[5].color = Color.red;
		else statsGiveInfoText[5].color = Color.black;
		statsGiveInfoText[5].text = "" + itemSelected.GiveDexterity;
		guildRequiredInfoText.text = itemSelected.GuildNameRequired;
		guildRequiredLevelInfoText.text = "" + itemSelected.GuildLeveRequired;
		priceInfoText.text = "" + itemSelected.Price;
		if(itemSelected.SeeInvisible) seeInvisibleInfoText.gameObject.SetActive(true);
		else seeInvisibleInfoText.gameObject.SetActive(false);
	}

	/// <summary>
	/// Fills the shop's item box and sets the shop scroll arrows. Unlike the info box, it makes no
	/// comparison against equipped gear.
	/// </summary>
	void ShopLoadItemInfoInMessageBox(Items itemSelected){
		// The total is pocket gold plus bank gold, cast to int, so any fraction is cut off.
		shopCharGold.text = "Total Gold: " + (int)(players[charNumber].Gold + players[charNumber].BankGold);
		shopItemName.text = itemSelected.Name;
		shopItemPrice.text = "" + itemSelected.Price;
		shopItemType.text = itemSelected.Type;
		shopItemArmor.text = "" + itemSelected.GiveArmor;
		shopItemDamage.text = itemSelected.MinimumDamage + " - " +
		itemSelected.MaximumDamage;
		shopStatsRequiredInfoText[0].text = "" + itemSelected.MinimumStrength;
		shopStatsRequiredInfoText[1].text = "" + itemSelected.MinimumIntelligence;
		shopStatsRequiredInfoText[2].text = "" + itemSelected.MinimumWisdom;
		shopStatsRequiredInfoText[3].text = "" + itemSelected.MinimumConstitution;
		shopStatsRequiredInfoText[4].text = "" + itemSelected.MinimumCharisma;
		shopStatsRequiredInfoText[5].text = "" + itemSelected.MinimumDexterity;
		if(itemSelected.GiveStrength > 0) shopStatsGiveInfoText[0].color = Color.red;
		else shopStatsGiveInfoText[0].color = new Color32 (253, 204, 120, 255);
		shopStatsGiveInfoText[0].text = "" + itemSelected.GiveStrength;
		if(itemSelected.GiveIntelligence > 0) shopStatsGiveInfoText[1].color = Color.red;
		else shopStatsGiveInfoText[1].color = new Color32 (253, 204, 120, 255);
		shopStatsGiveInfoText[1].text = "" + itemSelected.GiveIntelligence;
		if(itemSelected.GiveWisdom > 0) shopStatsGiveInfoText[2].color = Color.red;
		else shopStatsGiveInfoText[2].color = new Color32 (253, 204, 120, 255);
		shopStatsGiveInfoText[2].text = "" + itemSelected.GiveWisdom;
		if(itemSelected.GiveConstitution > 0) shopStatsGiveInfoText[3].color = Color.red;
		else shopStatsGiveInfoText[3].color = new Color32 (253, 204, 120, 255);
		shopStatsGiveInfoText[3].text = "" + itemSelected.GiveConstitution;
		if(itemSelected.GiveCharisma > 0) shopStatsGiveInfoText[4].color = Color.red;
		else shopStatsGiveInfoText[4].color = new Color32 (253, 204, 120, 255);
		shopStatsGiveInfoText[4].text = "" + itemSelected.GiveCharisma;
		if(itemSelected.GiveDexterity > 0) shopStatsGiveInfoText[5].color = Color.red;
		else shopStatsGiveInfoText[5].color = new Color32 (253, 204, 120, 255);
		shopStatsGiveInfoText[5].text = "" + itemSelected.GiveDexterity;
		shopItemGuildReqName.text = itemSelected.GuildNameRequired;
		shopItemGuildReqLevel.text = "" + itemSelected.GuildLeveRequired;
		if(itemSelected.SeeInvisible) shopItemSeeInvisible.gameObject.SetActive(true);
		else shopItemSeeInvisible.gameObject.SetActive(false);
		shopArrowLeft.SetActive(false);
		shopArrowRight.SetActive(false);
		// Six items are visible. The right arrow needs an item past the window: with 10 items,
		// scroll 3 shows it (9 < 10) and scroll 4 does not.
		if(shopInventory.Length > 6){
			if(shopInventoryScrolledContor + 6 < shopInventory.Length) shopArrowRight.SetActive(true);
			if(shopInventoryScrolledContor > 0) shopArrowLeft.SetActive(true);
		}
	}

	/// <summary>
	/// Resets every guild button except guildName's to its unclicked state by showing the plain
	/// object and hiding the clicked one. Names are compared exactly, so an unmatched name resets
	/// all of them.
	/// </summary>
	void UncheckOthersWithout(string guildName){
		// Nomad is reset without any availability check.
		if(guildName != "Nomad"){
			nomad.SetActive(true);
			nomadClicked.SetActive(false);
		}
		if(guildName != "Warrior"){
			// A guild whose NotAvailable object is active is left untouched.
			if(!warriorNotAvailable.activeSelf){
				warrior.SetActive(true);
				warriorClicked.SetActive(false);
			}
		}
		if(guildName != "Paladin"){
			if(!paladinNotAvailable.activeSelf){
				paladin.SetActive(true);
				paladinClicked.SetActive(false);
			}
		}
		if(guildName != "Ninja"){
			if(!ninjaNotAvailable.activeSelf){
				ninja.SetActive(true);
				ninjaClicked.SetActive(false);
			}
		}
		if(guildName != "Druid"){
			if(!druidNotAvailable.activeSelf){
				druid.SetActive(true);
				druidClicked.SetActive(false);
			}
		}
		if(guildName != "Seeker"){
			if(!seekerNotAvailable.activeSelf){
				seeker.SetActive(true);
				seekerClicked.SetActive(false);
			}
		}
		if(guildName != "Thief"){
			if(!thiefNotAvailable.activeSelf){
				thief.SetActive(true);
				thiefClicked.SetActive(false);
			}
		}
		if(guildName != "Barbarian"){
			if(!barbarianNotAvailable.activeSelf){
				barbarian.SetActive(true);
				barbarianClicked.SetActive(false);
			}
		}
		if(guildName != "Mage"){
			if(!mageNotAvailable.activeSelf){
				mage.SetActive(true);
				mageClicked.SetActive(false);
			}
		}
		if(guildName != "Shaman"){
			if(!shamanNotAvailable.activeSelf){
				shaman.SetActive(true);
				shamanClicked.SetActive(false);
			}
		}
		if(guildName != "Warlock"){
			if(!warlockNotAvailable.activeSelf){
				warlock.SetActive(true);
				warlockClicked.SetActive(false);
			}
		}
		if(guildName != "Priest"){
			if(!priestNotAvailable.activeSelf){
				priest.SetActive(true);
				priestClicked.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Returns false if any other guild of the current character with a non-empty name has a
	/// strictly higher Level than defaultGuildNumber's guild. A tie still returns true. For
	/// example, default level 3 against another level 3 gives true, and against level 4 gives
	/// false.
	/// </summary>
	bool IsDefaultGuildTheHighest(int defaultGuildNumber){
		bool isTheHighest = true;
		for(int i = 0; i < players[charNumber].Guilds.Length; i++){
			if(i != defaultGuildNumber){
				// Slots with an empty Name are skipped, so unused guild entries never count.
				if(players[charNumber].Guilds[i].Name != string.Empty){
					if(players[charNumber].Guilds[i].Level > players[charNumber].Guilds[defaultGuildNumber].Level){
						isTheHighest = false;
						break;
					}
				}
			}
		}
		return isTheHighest;
	}
	
}
