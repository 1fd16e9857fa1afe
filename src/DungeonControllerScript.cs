using UnityEngine;
using UnityEngine.UI;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public partial class DungeonControllerScript : MonoBehaviour {
	public AudioClip clickAudio, potionDrinkAudio, bookReadAudio, swordAudio, shieldAudio, ringAudio, armorEquipAudio;
	public Transform mainCameraTransform;
	public Camera camera;
	public GameObject movingItemPrefab, equipedOrSoldFloatingText;
	// the dragged item, none while nothing is dragged
	[System.NonSerialized] public GameObject movingItem;
	public Material[] portraits;
	public Sprite[] armors, skillsMaterials;
	// the selected member's portrait (a click opens portraitMenu, a swipe changes member) and the party's four
	public GameObject mainPortrait, portraitStats1, portraitStats2, portraitStats3, portraitStats4;
	public GameObject portraitMenu, gearSubMenu, infoMessageBox, inventoryInfoBox, inventoryArrowLeft, inventoryArrowRight,
		ringSelectionMessageBox, skillSelected, combatPortrait2, combatPortrait3, combatPortrait4;
	public SpriteRenderer[] equipedArmors, inventoryItemIcons, skillBarIcons, fixedSkillIcons;
	public TextMesh nameStats, raceStats, lifeStats, strengthStats, intelligenceStats, wisdomStats, constitutionStats, charismaStats, dexterityStats,
		damageStats, armorStats, unequipText, nameInfoText, typeInfoText, armorInfoText, damageInfoText, priceInfoText, skillName3DText;

	public Player[] players = new Player[4];
	public int charNumber;
	public int howManyChars;
	public int party;
	// no fight is started here, so combatOn stays false
	public bool combatOn;
	public bool isNotCombatPortraits;
	// set by a swipe so that its release does not open the portrait menu
	public static float timeBeforeCanEnterPortraitMenu;
	// the equipped slot shown in the info box, -1 for none; the inventory ring waiting for a slot, -1 for none
	public int unequipItemID = -1;
	public int ringSlotChoosen = -1;
	public int selectedSkill;
	private bool soundOn;
	private float soundVolume;
	private Ray ray;
	private RaycastHit2D hit;

	void Awake () {
		soundVolume = PlayerPrefs.GetFloat ("SoundVolume");
		soundOn = PlayerPrefs.GetBool ("SoundOn");
		isNotCombatPortraits = PlayerPrefs.GetBool ("IsCombatPortraits");
		party = PlayerPrefs.GetInt ("PartySelected");
		howManyChars = PlayerPrefs.GetInt ("Party" + party + "_CharacterNumber") + 1;
		charNumber = PlayerPrefs.GetInt ("Party" + party + "_CharNumber");
		if (charNumber >= howManyChars) charNumber = 0;
		for (int i = 0; i < howManyChars; i++) {
			players[i] = new Player (party, i);
		}
		timeBeforeCanEnterPortraitMenu = 0;
		ShowCombatPortraits (false, false);
		RefreshPortraits ();
		LoadSelectedCharStats (charNumber + 1);
	}

	/// <summary>
	/// Counts the skill cooldowns and the swipe delay down, opens the portrait menu on a click of
	/// the selected member's portrait, and handles that menu's buttons. Escape closes the menu, or
	/// saves the party, which stays in the dungeon, and goes to the main menu.
	/// </summary>
	void Update () {
		timeBeforeCanEnterPortraitMenu -= Time.deltaTime;
		for (int i = 0; i < howManyChars; i++) {
			for (int j = 0; j < 5; j++) {
				Skill skill = players[i].Skills[j];
				if (skill.cdContorStarted) {
					skill.cdContor -= Time.deltaTime;
					if (skill.cdContor <= 0) {
						skill.cdContorStarted = false;
						RefreshSkillBar ();
					}
				}
			}
		}
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (ringSelectionMessageBox.activeSelf) {
				ringSelectionMessageBox.SetActive (false);
			}
			else if (infoMessageBox.activeSelf) {
				infoMessageBox.SetActive (false);
			}
			else if (portraitMenu.activeSelf) {
				portraitMenu.SetActive (false);
			}
			else {
				for (int i = 0; i < howManyChars; i++) {
					players[i].SaveCharacter (party, i, true, true);
				}
				PlayerPrefs.SetInt ("Party" + party + "_CharNumber", charNumber);
				PlayerPrefs.Flush ();
				Application.LoadLevel ("Main_Menu");
			}
		}
		if (Input.GetMouseButtonUp (0) && !portraitMenu.activeSelf && timeBeforeCanEnterPortraitMenu <= 0) {
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			hit = Physics2D.Raycast (ray.origin, ray.direction, 16f);
			if (hit.collider != null && hit.collider.gameObject.name == mainPortrait.name) {
				portraitMenu.SetActive (true);
				LoadInto3DTexts (charNumber);
			}
		}
		if (Input.GetMouseButtonDown (0) && portraitMenu.activeSelf) {
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			hit = Physics2D.Raycast (ray.origin, ray.direction, 16f);
			if (hit.collider == null) return;
			string clicked = hit.collider.gameObject.name;
			if (ringSelectionMessageBox.activeSelf) {
				// The ring waiting in the inventory takes ring slot 6 or 7; any other click cancels.
				if ((clicked == "RingSlot1" || clicked == "RingSlot2") && ringSlotChoosen != -1) {
					players[charNumber].InventoryCurrentlySelected = ringSlotChoosen;
					if (clicked == "RingSlot1") {
						unequipItemID = 6;
					}
					else {
						unequipItemID = 7;
					}
					DungeonUnequipSelectedItem ();
					players[charNumber].InventoryCurrentlySelected = ringSlotChoosen;
					DungeonChangeEquipedItemWithInventoryItem ();
				}
				ringSlotChoosen = -1;
				ringSelectionMessageBox.SetActive (false);
			}
			else if (clicked == "ItemInfoOKButton" && infoMessageBox.activeSelf) {
				infoMessageBox.SetActive (false);
			}
			else if (clicked == "UnequipButton" && infoMessageBox.activeSelf) {
				infoMessageBox.SetActive (false);
				if (unequipText.text == "Unequip") DungeonUnequipSelectedItem ();
				else DungeonChangeEquipedItemWithInventoryItem ();
			}
			else if (clicked == "Info3DText" && players[charNumber].InventoryContor > 0) {
				LoadItemInfoInMessageBox (players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected], false);
				infoMessageBox.SetActive (true);
			}
			else if (clicked == "FrameXClose") {
				infoMessageBox.SetActive (false);
				portraitMenu.SetActive (false);
			}
			else {
				for (int i = 0; i < equipedArmors.Length; i++) {
					if (clicked == equipedArmors[i].name && equipedArmors[i].gameObject.activeSelf) {
						LoadItemInfoInMessageBox (players[charNumber].EqupedItems[i], true);
						unequipItemID = i;
						infoMessageBox.SetActive (true);
					}
				}
			}
		}
	}


	/// <summary>
	/// Moves the equipped item in slot unequipItemID back to the end of the inventory and removes
	/// its bonuses from the hero. A value of -1 or below means no slot is chosen.
	/// </summary>
	void DungeonUnequipSelectedItem() {
		if (unequipItemID > -1) {
			// Runs only when the inventory has a free slot. Otherwise the item stays equipped and
			// a message is shown.
			if (players[charNumber].InventoryContor < players[charNumber].Inventory.Length) {	
				Items tempEquipedItems = players[charNumber].EqupedItems[unequipItemID];
				players[charNumber].Strength -= tempEquipedItems.GiveStrength;
				players[charNumber].Intelligence -= tempEquipedItems.GiveIntelligence;
				players[charNumber].Wisdom -= tempEquipedItems.GiveWisdom;
				players[charNumber].Constitution -= tempEquipedItems.GiveConstitution;
				players[charNumber].Charisma -= tempEquipedItems.GiveCharisma;
				players[charNumber].Dexterity -= tempEquipedItems.GiveDexterity;
				players[charNumber].DamageMin -= tempEquipedItems.MinimumDamage;
				players[charNumber].DamageMax -= tempEquipedItems.MaximumDamage;
				players[charNumber].Armor -= tempEquipedItems.GiveArmor;

				// The count is raised first and the item is written at count-1, so it is appended
				// after the last item.
				players[charNumber].InventoryContor += 1;
				players[charNumber].Inventory[players[charNumber].InventoryContor-1] = tempEquipedItems;

				// The slot is reset to the ID 0 "None" placeholder, which the equip code treats as
				// empty.
				players[charNumber].EqupedItems[unequipItemID] = new Items(0, 0, "None", "None", false, true, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, false, "None", 1, 100);
				equipedArmors[unequipItemID].gameObject.SetActive(false); //when the user unequips the item, the picture from the body appears to disapear


				// Scrolls right until the new last item is inside the six-icon window. For
				// example, count 9 with offset 0 ends at offset 3. The step scrolls under the same
				// inequality this loop tests, so the loop stops. It runs at least once, which also
				// refreshes the arrows when no scroll is needed.
				do {
					DungeonMoveItemsInInventory(false);
				} while(players[charNumber].InventoryScrolledContor + 6 < players[charNumber].InventoryContor);
				// The newly added item becomes the selection.
				players[charNumber].InventoryCurrentlySelected = players[charNumber].InventoryContor-1;
				LoadSpritesWithArrows(charNumber);

				//when the user adds the item it reveals new slot where to write the item
				inventoryItemIcons[0].gameObject.SetActive(true);
				inventoryItemIcons[1].gameObject.SetActive(true);
				inventoryItemIcons[2].gameObject.SetActive(true);
				inventoryItemIcons[3].gameObject.SetActive(true);
				inventoryItemIcons[4].gameObject.SetActive(true);
				inventoryItemIcons[5].gameObject.SetActive(true);
				// Icons past the last item are hidden. With count 3 and offset 0, icons 3 to 5 go
				// off. Icon 0 and the info box go off only when the inventory is empty.
				if (players[charNumber].InventoryContor < players[charNumber].InventoryScrolledContor + 6) {
					inventoryItemIcons[5].gameObject.SetActive(false);
					if (players[charNumber].InventoryContor < players[charNumber].InventoryScrolledContor + 5) {
						inventoryItemIcons[4].gameObject.SetActive(false);
					}
					if (players[charNumber].InventoryContor < players[charNumber].InventoryScrolledContor + 4) {
						inventoryItemIcons[3].gameObject.SetActive(false);
					}
					if (players[charNumber].InventoryContor < players[charNumber].InventoryScrolledContor + 3) {
						inventoryItemIcons[2].gameObject.SetActive(false);
					}
					if (players[charNumber].InventoryContor < players[charNumber].InventoryScrolledContor + 2) {
						inventoryItemIcons[1].gameObject.SetActive(false);
					}
					if (players[charNumber].InventoryContor < players[charNumber].InventoryScrolledContor + 1) {
						inventoryItemIcons[0].gameObject.SetActive(false);
						inventoryInfoBox.SetActive(false);
					}
				}

				LoadInto3DTexts(charNumber);
			}
			else {
				GameObject tempFloatingText = Instantiate(equipedOrSoldFloatingText, new Vector3(gearSubMenu.transform.position.x, gearSubMenu.transform.position.y+7.5f, gearSubMenu.transform.position.z), Quaternion.identity) as GameObject; //used when character doesn't have enough inventory space for the item
				tempFloatingText.GetComponent<TextMesh>().text = "Not enough inventory space!";
			}
		}
	}




	public void DungeonChangeEquipedItemWithInventoryItem() { //Here has to happen the logic where items are equipped and then swaped unequiped or only equiped!
		// ID 11 is a potion. It changes only the six attributes, never damage or armour, and is
		// consumed through DungeonShiftItemsInInventory.
		if (players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].ID == 11) { //first logic statement is when the parsed item in the inventory is a potion
			if (soundOn) {
				AudioSource.PlayClipAtPoint(potionDrinkAudio, mainCameraTransform.position, soundVolume);
			}
			players[charNumber].Strength += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveStrength;
			players[charNumber].Intelligence += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveIntelligence;
			players[charNumber].Wisdom += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveWisdom;
			players[charNumber].Constitution += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveConstitution;
			players[charNumber].Charisma += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveCharisma;
			players[charNumber].Dexterity += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveDexterity;
			DungeonShiftItemsInInventory();
			LoadInto3DTexts(charNumber);
		}
		else if (players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].ID == 12) { //second logic statement is when the item is skill book
			// A skill book is used only when both the Intelligence and Wisdom minimums are met.
			// When they are not, nothing changes and no message appears.
			if (players[charNumber].Intelligence >= players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].MinimumIntelligence && players[charNumber].Wisdom >= players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].MinimumWisdom) {
				if (soundOn) {
					AudioSource.PlayClipAtPoint(bookReadAudio, mainCameraTransform.position, soundVolume);
				}
				players[charNumber].Strength += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveStrength;
				players[charNumber].Intelligence += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveIntelligence;
				players[charNumber].Wisdom += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveWisdom;
				players[charNumber].Constitution += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveConstitution;
				players[charNumber].Charisma += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveCharisma;
				players[charNumber].Dexterity += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveDexterity;
				DungeonShiftItemsInInventory();
				LoadInto3DTexts(charNumber);
			}
		}
		else { //this else statement contains the logic for the armor, swords and rings!
			// Inventory IDs are turned into EqupedItems slots. ID 5 gives slot 4 and ID 7 gives
			// slot 6. Anything above 7 moves up one more, so ID 8 gives slot 8 and ID 9 gives slot
			// 9. Slot 7 never comes out of this mapping and is only reached through the
			// second-ring step below.
			int itemSlotFromDatabase = players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].ID-1; //the Database doesn't have the "none" so I have to minus the value to fit..
			if (itemSlotFromDatabase > 6) { //the "if" statements remove the "none" part that is in the Database but not in EquipedItems[]...
				itemSlotFromDatabase += 1;
			}

			// A ring goes to slot 6 when it is free, otherwise to slot 7. When both are taken, the
			// player picks the slot in a message box, and the return happens before any stat has
			// been changed.
			if (itemSlotFromDatabase == 6) { //this "if" statement checks if there is a ring equiped
				if (players[charNumber].EqupedItems[itemSlotFromDatabase].ID > 0) { //first ring slot
					itemSlotFromDatabase += 1;
					if (players[charNumber].EqupedItems[itemSlotFromDatabase].ID > 0) { //second ring slot
						ringSlotChoosen = players[charNumber].InventoryCurrentlySelected;
						ringSelectionMessageBox.SetActive(true); //opens the menu where you choose which ring slot slot you want to send the selected ring to!!!
						return;
					}
				}
			}
			else { //else statement happens only if the equiped item isn't a ring (ring has it's own logic)
				// The outgoing item's bonuses are taken off before the requirement check, so the
				// new item's requirements are judged without them. If the check fails, they are
				// added back in the "Not enough stats!" branch.
				if (players[charNumber].EqupedItems[itemSlotFromDatabase].ID > 0) { //if the slot is in fact empty the stats won't have to be removed!
					Items tempEquipedItem = players[charNumber].EqupedItems[itemSlotFromDatabase];
					players[charNumber].Strength -= tempEquipedItem.GiveStrength;
					players[charNumber].Intelligence -= tempEquipedItem.GiveIntelligence;
					players[charNumber].Wisdom -= tempEquipedItem.GiveWisdom;
					players[charNumber].Constitution -= tempEquipedItem.GiveConstitution;
					players[charNumber].Charisma -= tempEquipedItem.GiveCharisma;
					players[charNumber].Dexterity -= tempEquipedItem.GiveDexterity;
					players[charNumber].DamageMin -= tempEquipedItem.MinimumDamage;
					players[charNumber].DamageMax -= tempEquipedItem.MaximumDamage;
					players[charNumber].Armor -= tempEquipedItem.GiveArmor;
				}
			}


			// A ring never gets here with an occupied slot, because both ring slots full already
			// returned above. So rings only take the empty-slot equip path.
			if (DungeonAllStatsAreOkay(players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected])) { //this if checks if all requirements for stats are met!!!
				if (players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].ID == 9) {
					if (soundOn) {
						AudioSource.PlayClipAtPoint(swordAudio, mainCameraTransform.position, soundVolume);
					}
				}
				else if (players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].ID == 10) {
					if (soundOn) {
						AudioSource.PlayClipAtPoint(shieldAudio, mainCameraTransform.position, soundVolume);
					}
				}
				else if (players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].ID == 7 || players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].ID == 8) {
					if (soundOn) {
						AudioSource.PlayClipAtPoint(ringAudio, mainCameraTransform.position, soundVolume);
					}
				}
				else {
					if (soundOn) {
						AudioSource.PlayClipAtPoint(armorEquipAudio, mainCameraTransform.position, soundVolume);
					}
				}
				// Empty slots hold the "None" placeholder with ID 0, which is why the test is ID
				// <= 0.
				if (players[charNumber].EqupedItems[itemSlotFromDatabase].ID <= 0) { //if there is no item equiped the item is equiped and the item icons are pulled together
					players[charNumber].Strength += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveStrength;
					players[charNumber].Intelligence += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveIntelligence;
					players[charNumber].Wisdom += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveWisdom;
					players[charNumber].Constitution += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveConstitution;
					players[charNumber].Charisma += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveCharisma;
					players[charNumber].Dexterity += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveDexterity;
					players[charNumber].DamageMin += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].MinimumDamage;
					players[charNumber].DamageMax += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].MaximumDamage;
					players[charNumber].Armor += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveArmor;
					players[charNumber].EqupedItems[itemSlotFromDatabase] = players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected];
					equipedArmors[itemSlotFromDatabase].gameObject.SetActive(true);
					equipedArmors[itemSlotFromDatabase].sprite = armors[players[charNumber].EqupedItems[itemSlotFromDatabase].Picture];
					GameObject tempFloatingText = Instantiate(equipedOrSoldFloatingText, new Vector3(portraitMenu.transform.position.x, portraitMenu.transform.position.y+7.5f, -1), Quaternion.identity) as GameObject;
					tempFloatingText.GetComponent<TextMesh>().text = "Equipped!";


					DungeonShiftItemsInInventory();
				}
				else { //if there is an item equiped the items are swapped with one another
					Items tempEquipedItem = players[charNumber].EqupedItems[itemSlotFromDatabase];
					// Only the new item's bonuses are added here. The old item's bonuses were
					// already subtracted above, so subtracting them again would count them twice.
					players[charNumber].Strength += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveStrength;
					players[charNumber].Intelligence += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveIntelligence;
					players[charNumber].Wisdom += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveWisdom;
					players[charNumber].Constitution += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveConstitution;
					players[charNumber].Charisma += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveCharisma;
					players[charNumber].Dexterity += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveDexterity;
					players[charNumber].DamageMin += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].MinimumDamage;
					players[charNumber].DamageMax += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].MaximumDamage;
					players[charNumber].Armor += players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].GiveArmor;
					players[charNumber].EqupedItems[itemSlotFromDatabase] = players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected];
					equipedArmors[itemSlotFromDatabase].sprite = armors[players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].Picture];

					// The previously equipped item takes the selected inventory slot, so the
					// inventory count stays the same on a swap.
					players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected] = tempEquipedItem;
					// Icons form a window six wide. The icon index is the selection minus the
					// scroll offset, so selection 8 with offset 3 is icon 5.
					inventoryItemIcons[players[charNumber].InventoryCurrentlySelected-players[charNumber].InventoryScrolledContor].sprite = armors[tempEquipedItem.Picture];
					GameObject tempFloatingText = Instantiate(equipedOrSoldFloatingText, new Vector3(portraitMenu.transform.position.x, portraitMenu.transform.position.y+7.5f, -1), Quaternion.identity) as GameObject;
					tempFloatingText.GetComponent<TextMesh>().text = "Swapped!";
				}

				LoadInto3DTexts(charNumber);
			}
			else {
				// Stats were only subtracted for non-ring slots, so they are restored only for
				// those. Restoring for slots 6 or 7 would add bonuses that were never removed.
				if (itemSlotFromDatabase != 6 && itemSlotFromDatabase != 7) { //this is just for the logic of rings, you can't have a ring up here and it could give an exception...
					if (players[charNumber].EqupedItems[itemSlotFromDatabase].ID > 0) {
						Items tempEquipedItem = players[charNumber].EqupedItems[itemSlotFromDatabase];
						players[charNumber].Strength += tempEquipedItem.GiveStrength;
						players[charNumber].Intelligence += tempEquipedItem.GiveIntelligence;
						players[charNumber].Wisdom += tempEquipedItem.GiveWisdom;
						players[charNumber].Constitution += tempEquipedItem.GiveConstitution;
						players[charNumber].Charisma += tempEquipedItem.GiveCharisma;
						players[charNumber].Dexterity += tempEquipedItem.GiveDexterity;
						players[charNumber].DamageMin += tempEquipedItem.MinimumDamage;
						players[charNumber].DamageMax += tempEquipedItem.MaximumDamage;
						players[charNumber].Armor += tempEquipedItem.GiveArmor;
					}

				}
				
				GameObject tempFloatingText = Instantiate(equipedOrSoldFloatingText, new Vector3(portraitMenu.transform.position.x, portraitMenu.transform.position.y+7.5f, -1), Quaternion.identity) as GameObject;
				tempFloatingText.GetComponent<TextMesh>().text = "Not enough stats!";
			}
			// The selected slot may now hold a different item after a swap or shift, so an open
			// info box is reloaded.
			if (infoMessageBox.activeSelf) {
				LoadItemInfoInMessageBox(players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected], false);
			}
		}
	}




	/// <summary>
	/// inventorySlot is a visible icon index from 0 to 5, and the selection is the offset plus that
	/// index. Clicks are ignored while the inventory is empty.
	/// </summary>
	public void DungeonSetNewSelectedItemInInventory(int inventorySlot) {
		if (players[charNumber].InventoryContor > 0) {
			players[charNumber].InventoryCurrentlySelected = players[charNumber].InventoryScrolledContor + inventorySlot;
			inventoryInfoBox.transform.position = new Vector3(inventoryItemIcons[inventorySlot].transform.position.x, inventoryItemIcons[inventorySlot].transform.position.y, -1);
			if (infoMessageBox.activeSelf) {
				LoadItemInfoInMessageBox(players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected], false);
			}
		}
	}




	/// <summary>
	/// true scrolls left and false scrolls right, one item per call. The arrow visibility is
	/// recomputed on every call, even when no scroll happened.
	/// </summary>
	public void DungeonMoveItemsInInventory(bool direction) {
		if (direction) { //slides items to left, left arrow picture
			// Scrolling left needs a positive offset and more than five items.
			if (players[charNumber].InventoryScrolledContor > 0 && players[charNumber].InventoryContor > 5) {
				players[charNumber].InventoryScrolledContor -= 1;
				// The selection moves with the window, so the highlight stays on the same icon
				// position.
				players[charNumber].InventoryCurrentlySelected -= 1;
				DungeonSetNewSelectedItemInInventory(players[charNumber].InventoryCurrentlySelected-players[charNumber].InventoryScrolledContor);
				LoadSpritesWithArrows(charNumber);

				//when the user adds the item it reveals new slot where to write the item
				inventoryItemIcons[0].gameObject.SetActive(true);
				inventoryItemIcons[1].gameObject.SetActive(true);
				inventoryItemIcons[2].gameObject.SetActive(true);
				inventoryItemIcons[3].gameObject.SetActive(true);
				inventoryItemIcons[4].gameObject.SetActive(true);
				inventoryItemIcons[5].gameObject.SetActive(true);
				if (players[charNumber].InventoryContor < players[charNumber].InventoryScrolledContor + 6) {
					inventoryItemIcons[5].gameObject.SetActive(false);
					if (players[charNumber].InventoryContor < players[charNumber].InventoryScrolledContor + 5) {
						inventoryItemIcons[4].gameObject.SetActive(false);
					}
					if (players[charNumber].InventoryContor < players[charNumber].InventoryScrolledContor + 4) {
						inventoryItemIcons[3].gameObject.SetActive(false);
					}
					if (players[charNumber].InventoryContor < players[charNumber].InventoryScrolledContor + 3) {
						inventoryItemIcons[2].gameObject.SetActive(false);
					}
					if (players[charNumber].InventoryContor < players[charNumber].InventoryScrolledContor + 2) {
						inventoryItemIcons[1].gameObject.SetActive(false);
					}
					if (players[charNumber].InventoryContor < players[charNumber].InventoryScrolledContor + 1) {
						inventoryItemIcons[0].gameObject.SetActive(false);
					}
				}
			}
		}
		else if (!direction && players[charNumber].InventoryScrolledContor+5 < players[charNumber].InventoryContor-1) { //slides items to  right, right arrow picture
			players[charNumber].InventoryScrolledContor += 1;
			players[charNumber].InventoryCurrentlySelected += 1;
			DungeonSetNewSelectedItemInInventory(players[charNumber].InventoryCurrentlySelected-players[charNumber].InventoryScrolledContor);
			LoadSpritesWithArrows(charNumber);

			//when the user adds the item it reveals new slot where to write the item
			inventoryItemIcons[0].gameObject.SetActive(true);
			inventoryItemIcons[1].gameObject.SetActive(true);
			inventoryItemIcons[2].gameObject.SetActive(true);
			inventoryItemIcons[3].gameObject.SetActive(true);
			inventoryItemIcons[4].gameObject.SetActive(true);
			inventoryItemIcons[5].gameObject.SetActive(true);
			if (players[charNumber].InventoryContor < players[charNumber].InventoryScrolledContor + 6) {
				inventoryItemIcons[5].gameObject.SetActive(false);
				if (players[charNumber].InventoryContor < players[charNumber].InventoryScrolledContor + 5) {
					inventoryItemIcons[4].gameObject.SetActive(false);
				}
				if (players[charNumber].InventoryContor < players[charNumber].InventoryScrolledContor + 4) {
					inventoryItemIcons[3].gameObject.SetActive(false);
				}
				if (players[charNumber].InventoryContor < players[charNumber].InventoryScrolledContor + 3) {
					inventoryItemIcons[2].gameObject.SetActive(false);
				}
				if (players[charNumber].InventoryContor < players[charNumber].InventoryScrolledContor + 2) {
					inventoryItemIcons[1].gameObject.SetActive(false);
				}
				if (players[charNumber].InventoryContor < players[charNumber].InventoryScrolledContor + 1) {
					inventoryItemIcons[0].gameObject.SetActive(false);
				}
			}

		}

		//check arrow pictures, should we show rigth and left arrow?
		inventoryArrowLeft.SetActive(false);
		inventoryArrowRight.SetActive(false);
		if (players[charNumber].InventoryContor > 6) {
			if (players[charNumber].InventoryScrolledContor + 6 < players[charNumber].InventoryContor) {
				inventoryArrowRight.SetActive(true);
			}
			if (players[charNumber].InventoryScrolledContor > 0) {
				inventoryArrowLeft.SetActive(true);
			}
		}
	}




	/// <summary>
	/// Spawns the dragged copy of the selected item's picture at the mouse position. The z value of
	/// -9 keeps it in front of the menu sprites.
	/// </summary>
	public void DungeonInstantiateMovingItem() {
		Vector3 tempInventoryItem  = camera.ScreenToWorldPoint(Input.mousePosition);
		tempInventoryItem.z = -9;
		movingItem = Instantiate(movingItemPrefab, tempInventoryItem, Quaternion.identity) as GameObject;
		movingItem.GetComponent<SpriteRenderer>().sprite = armors[players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected].Picture];
	}




	/// <summary>
	/// Hands the selected item to another hero. Nothing happens when the target is the current hero
	/// or when the target's inventory is full.
	/// </summary>
	public void DungeonGiveItemToAnotherCharacter(int portraitNumber) {
		if (charNumber != portraitNumber && players[portraitNumber].InventoryContor < players[portraitNumber].Inventory.Length) {
			// The item is kept before the shift below overwrites its slot.
			Items tempItem = players[charNumber].Inventory[players[charNumber].InventoryCurrentlySelected]; //saving the item in a temp variable


			//removing item from inventory
			for (int i = players[charNumber].InventoryCurrentlySelected; i < players[charNumber].InventoryContor-1; i++) {
				players[charNumber].Inventory[i] = players[charNumber].Inventory[i+1];
			}
			players[charNumber].InventoryContor -= 1;



			//Now in case the selected item is past the end of the inventory that is left over we move the selection back by one
			if (players[charNumber].InventoryCurrentlySelected +1 > players[charNumber].InventoryContor) {
				players[charNumber].InventoryCurrentlySelected -= 1;
			}
			//after removing the slot lower the scrolled item by one so it won't be stuck in the same place while moving
			if (players[charNumber].InventoryScrolledContor > 0) {//if there is no need to scroll since there are only 5 items or less, they never got scrolled and scrolled item is 0
				players[charNumber].InventoryScrolledContor -= 1;
			}
			//a selection on the last icon moves back with the window, so it stays on the six icons
			if (players[charNumber].InventoryCurrentlySelected - players[charNumber].InventoryScrolledContor > 5) {
				players[charNumber].InventoryCurrentlySelected -= 1;
			}
			// Repositions the highlight to the corrected selection and reloads the icons.
			DungeonSetNewSelectedItemInInventory(players[charNumber].InventoryCurrentlySelected-players[charNumber].InventoryScrolledContor);
			LoadSpritesWithArrows(charNumber);

			//now that the item has been removed we need to check if we had empty space in our inventory if so we need to remove picture from view...
			if (players[charNumber].InventoryContor < 6) { //meaning if we can see empty space in our inventory so we have to remove the item icons and pull the sprites, there is a whole if checking line if I have to turn off the items
				// Below six items some icons show no item, so they are hidden from the right end
				// inward.
				inventoryItemIcons[5].gameObject.SetActive(false);
				DungeonSetNewSelectedItemInInventory(players[charNumber].InventoryCurrentlySelected-players[charNumber].InventoryScrolledContor);
				if (players[charNumber].InventoryContor < 5) {
					inventoryItemIcons[4].gameObject.SetActive(false);
				}
				if (players[charNumber].InventoryContor < 4) {
					inventoryItemIcons[3].gameObject.SetActive(false);
				}
				if (players[charNumber].InventoryContor < 3) {
					inventoryItemIcons[2].gameObject.SetActive(false);
				}
				if (players[charNumber].InventoryContor < 2) {
					inventoryItemIcons[1].gameObject.SetActive(false);
				}
				if (players[charNumber].InventoryContor < 1) {
					inventoryItemIcons[0].gameObject.SetActive(false);
					inventoryInfoBox.SetActive(false);
				}
			}

			inventoryArrowLeft.SetActive(false);
			inventoryArrowRight.SetActive(false);
			if (players[charNumber].InventoryContor > 6) {
				if (players[charNumber].InventoryScrolledContor + 6 < players[charNumber].InventoryContor) {
					inventoryArrowRight.SetActive(true);
				}
				if (players[charNumber].InventoryScrolledContor > 0) {
					inventoryArrowLeft.SetActive(true);
				}
			}




			//Transfering the item to other player's inventory
			players[portraitNumber].InventoryContor += 1;



			//we might need to move our inventory to show the last item in our inventory
			do {
				// The same inequality as the loop condition guards the step, so when it fails the
				// loop also ends.
				if (players[portraitNumber].InventoryScrolledContor + 5 < players[portraitNumber].InventoryContor-1) {//checking if it's ok to move the inventory if move the scroller, do not move the selected slot!!!
					players[portraitNumber].InventoryScrolledContor += 1;
					players[portraitNumber].InventoryCurrentlySelected += 1;
				}
			} while(players[portraitNumber].InventoryScrolledContor + 6 < players[portraitNumber].InventoryContor); //do this statement until the inventory shows the last added item!!
			//parsing our item into other player's inventory
			players[portraitNumber].Inventory[players[portraitNumber].InventoryContor-1] = tempItem;
			// The new item becomes the target's selection whatever the scrolling did to the
			// selection.
			players[portraitNumber].InventoryCurrentlySelected = players[portraitNumber].InventoryContor - 1; //newly acquired item has to be remebered aas selected!
		}
	}

	/// <summary>
	/// The selected member's stats, gear, inventory and skill bar.
	/// </summary>
	void LoadInto3DTexts (int charNr) {
		nameStats.text = players[charNr].Name;
		raceStats.text = players[charNr].PlayerRace + " " + players[charNr].Guilds[players[charNr].DefaultGuild].Name + " " + players[charNr].Guilds[players[charNr].DefaultGuild].Level;
		lifeStats.text = "Life: " + players[charNr].CurrentLife + " / " + players[charNr].Life;
		strengthStats.text = "Strength: " + players[charNr].Strength;
		intelligenceStats.text = "Intelligence: " + players[charNr].Intelligence;
		wisdomStats.text = "Wisdom: " + players[charNr].Wisdom;
		constitutionStats.text = "Constitution: " + players[charNr].Constitution;
		charismaStats.text = "Charisma: " + players[charNr].Charisma;
		dexterityStats.text = "Dexterity: " + players[charNr].Dexterity;
		// damage scaled by Strength/10 and at least 1, as the town shows it
		int minDamageLowStrength = Mathf.RoundToInt (players[charNr].DamageMin * (players[charNr].Strength * 0.1f));
		int maxDamageLowStrength = Mathf.RoundToInt (players[charNr].DamageMax * (players[charNr].Strength * 0.1f));
		if (minDamageLowStrength <= 0) {
			minDamageLowStrength = 1;
		}
		if (maxDamageLowStrength <= 0) {
			maxDamageLowStrength = 1;
		}
		damageStats.text = "Damage: " + minDamageLowStrength + " - " + maxDamageLowStrength;
		armorStats.text = "Armor: " + players[charNr].Armor;
		for (int i = 0; i < equipedArmors.Length; i++) {
			equipedArmors[i].gameObject.SetActive (players[charNr].EqupedItems[i].ID > 0);
			equipedArmors[i].sprite = armors[players[charNr].EqupedItems[i].Picture];
		}
		LoadSpritesWithArrows (charNr);
		for (int i = 0; i < 6; i++) {
			inventoryItemIcons[i].gameObject.SetActive (players[charNr].InventoryScrolledContor + i < players[charNr].InventoryContor);
		}
		inventoryInfoBox.SetActive (players[charNr].InventoryContor > 0);
		RefreshSkillBar ();
	}

	/// <summary>
	/// Icons of the six visible inventory slots and the scroll arrows.
	/// </summary>
	void LoadSpritesWithArrows (int charNr) {
		for (int i = 0; i < 6; i++) {
			if (players[charNr].InventoryScrolledContor + i < players[charNr].InventoryContor)
				inventoryItemIcons[i].sprite = armors[players[charNr].Inventory[players[charNr].InventoryScrolledContor + i].Picture];
		}
		inventoryArrowLeft.SetActive (players[charNr].InventoryContor > 6 && players[charNr].InventoryScrolledContor > 0);
		inventoryArrowRight.SetActive (players[charNr].InventoryContor > 6 && players[charNr].InventoryScrolledContor + 6 < players[charNr].InventoryContor);
	}

	void LoadItemInfoInMessageBox (Items itemSelected, bool isItemEquipped) {
		if (isItemEquipped) unequipText.text = "Unequip";
		else if (itemSelected.ID == 11) unequipText.text = "Drink";
		else if (itemSelected.ID == 12) unequipText.text = "Read";
		else unequipText.text = "Equip";
		if (!isItemEquipped) unequipItemID = -1;
		nameInfoText.text = itemSelected.Name;
		typeInfoText.text = itemSelected.Type;
		armorInfoText.text = itemSelected.GiveArmor.ToString ();
		damageInfoText.text = itemSelected.MinimumDamage + " - " + itemSelected.MaximumDamage;
		priceInfoText.text = "" + itemSelected.Price;
	}

	/// <summary>
	/// Removes the selected inventory item, keeping the window inside the list and the selection
	/// inside the window.
	/// </summary>
	void DungeonShiftItemsInInventory () {
		for (int i = players[charNumber].InventoryCurrentlySelected; i < players[charNumber].InventoryContor - 1; i++) {
			players[charNumber].Inventory[i] = players[charNumber].Inventory[i + 1];
		}
		players[charNumber].InventoryContor--;
		if (players[charNumber].InventoryCurrentlySelected >= players[charNumber].InventoryContor && players[charNumber].InventoryCurrentlySelected > 0) players[charNumber].InventoryCurrentlySelected--;
		if (players[charNumber].InventoryScrolledContor > 0) players[charNumber].InventoryScrolledContor--;
		if (players[charNumber].InventoryCurrentlySelected - players[charNumber].InventoryScrolledContor > 5) players[charNumber].InventoryCurrentlySelected--;
		LoadInto3DTexts (charNumber);
	}

	/// <summary>
	/// The selected member meets the item's minimum stats, and its guild level if the item names
	/// a guild the member is in.
	/// </summary>
	bool DungeonAllStatsAreOkay (Items currentItem) {
		if (players[charNumber].Strength < currentItem.MinimumStrength || players[charNumber].Intelligence < currentItem.MinimumIntelligence || players[charNumber].Wisdom < currentItem.MinimumWisdom
		    || players[charNumber].Constitution < currentItem.MinimumConstitution || players[charNumber].Charisma < currentItem.MinimumCharisma || players[charNumber].Dexterity < currentItem.MinimumDexterity) {
			return false;
		}
		for (int i = 0; i < players[charNumber].Guilds.Length; i++) {
			if (currentItem.GuildNameRequired != "None" && players[charNumber].Guilds[i].Name == currentItem.GuildNameRequired && players[charNumber].Guilds[i].Level < currentItem.GuildLeveRequired) return false;
		}
		return true;
	}

	/// <summary>
	/// portraitSelected is 1-based; the member becomes the selected one.
	/// </summary>
	public void LoadSelectedCharStats (int portraitSelected) {
		charNumber = portraitSelected - 1;
		mainPortrait.GetComponent<Renderer>().material = portraits[players[charNumber].Portrait];
		LoadInto3DTexts (charNumber);
	}

	/// <summary>
	/// The member shown on PortraitStats1..4, 0-3.
	/// </summary>
	public int FindCharacterOnPortrait (string portraitName) {
		return int.Parse (portraitName.Substring ("PortraitStats".Length)) - 1;
	}

	/// <summary>
	/// Swaps two members in the party order; the selection follows its member.
	/// </summary>
	public void ChangeCharactersPosition (int first, int second) {
		Player tempPlayer = players[first];
		players[first] = players[second];
		players[second] = tempPlayer;
		if (charNumber == first) charNumber = second;
		else if (charNumber == second) charNumber = first;
	}

	public void RefreshPortraits () {
		GameObject[] portraitStats = { portraitStats1, portraitStats2, portraitStats3, portraitStats4 };
		for (int i = 0; i < portraitStats.Length; i++) {
			portraitStats[i].SetActive (i < howManyChars);
			if (i < howManyChars) portraitStats[i].GetComponent<Renderer>().material = portraits[players[i].Portrait];
		}
	}

	public void DungeonSetNewSelectedSkill (int skillSlot) {
		selectedSkill = skillSlot;
		skillSelected.transform.position = new Vector3 (fixedSkillIcons[skillSlot].transform.position.x, fixedSkillIcons[skillSlot].transform.position.y, -5f);
		skillName3DText.text = players[charNumber].Skills[skillSlot].name;
	}

	/// <summary>
	/// Uses the skill in that slot of the selected member (charNr -1) or of the member on combat
	/// portrait charNr (0-2, the others in party order) when its cooldown is not running.
	/// </summary>
	public void SkillPressed (int skillSlot, int charNr) {
		int member = charNr;
		if (charNr == -1) member = charNumber;
		else if (charNr >= charNumber) member = charNr + 1;
		Skill skill = players[member].Skills[skillSlot];
		if (skill.icon > 0 && !skill.cdContorStarted) {
			skill.cdContorStarted = true;
			skill.cdContor = skill.cd;
			if (soundOn) AudioSource.PlayClipAtPoint (clickAudio, mainCameraTransform.position, soundVolume);
			GameObject tempFloatingText = Instantiate (equipedOrSoldFloatingText, new Vector3 (mainPortrait.transform.position.x, mainPortrait.transform.position.y + 2f, -1), Quaternion.identity) as GameObject;
			tempFloatingText.GetComponent<TextMesh>().text = skill.name + "!";
			Destroy (tempFloatingText, 1f);
			RefreshSkillBar ();
		}
	}

	/// <summary>
	/// The selected member's five fixed skills, grey while cooling down, on the skill bar and in
	/// the skills menu.
	/// </summary>
	void RefreshSkillBar () {
		for (int i = 0; i < 5; i++) {
			Skill skill = players[charNumber].Skills[i];
			skillBarIcons[i].gameObject.SetActive (skill.icon > 0);
			fixedSkillIcons[i].gameObject.SetActive (skill.icon > 0);
			if (skill.icon > 0) {
				skillBarIcons[i].sprite = skillsMaterials[skill.icon - 1];
				fixedSkillIcons[i].sprite = skillsMaterials[skill.icon - 1];
				if (skill.cdContorStarted) {
					skillBarIcons[i].color = Color.gray;
				}
				else {
					skillBarIcons[i].color = Color.white;
				}
			}
		}
	}

	/// <summary>
	/// Shows or hides the other members' combat portraits; refreshSkills also redraws the bar.
	/// </summary>
	public void ShowCombatPortraits (bool show, bool refreshSkills) {
		combatPortrait2.SetActive (show && howManyChars > 1);
		combatPortrait3.SetActive (show && howManyChars > 2);
		combatPortrait4.SetActive (show && howManyChars > 3);
		if (refreshSkills) RefreshSkillBar ();
	}
}
