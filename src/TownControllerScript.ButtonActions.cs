/*
 * Performs the town screen's button actions: WaitLittleTime takes a numeric choice code, waits
 * briefly, swaps the pressed button image back to its normal one and then runs the matching
 * action, such as opening a menu, resurrecting a character, moving gold or answering a dialog. The
 * shop, bank and characters menus share one inventory panel set, so opening one of them re-parents
 * those panels under it and shifts them by the x distance between menus. The camera is moved the
 * same way: 0, 8, 16 and 32 units right for the characters, bank, shop and morgue menus, each 11
 * units up. The actions read and change the players array, howManyChars, the selected charNumber
 * and the party index. Several of them also write to PlayerPrefs under keys that start with
 * "Party" plus the party index. kickCurrentCharFromTownParty, ShiftItemsInInventory,
 * EveryoneIsDead and AllStatsAreOkay support these actions.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public partial class TownControllerScript : MonoBehaviour {

#region Show/Hide methods
	/// <summary>
	/// Coroutine that runs one action per code, 0.05 seconds after it starts. Most menu codes also
	/// require the matching button to be inactive, which means its pressed image is showing. If
	/// that guard fails, no later branch tests the same code, so the call does nothing.
	/// </summary>
	private IEnumerator WaitLittleTime(byte nrChoice){
		yield return new WaitForSeconds (0.05f);

		// Code 0 closes the dead-players message box and shows the town button labels again.
		if (deadPlayersMessageBox.activeSelf == true && nrChoice == 0) {
			bankButtonText.gameObject.SetActive(true);
			shopButtonText.gameObject.SetActive(true);
			guildsButtonText.gameObject.SetActive(true);
			charactersButtonText.gameObject.SetActive(true);
			morgueButtonText.gameObject.SetActive(true);
			dungeonButtonText.gameObject.SetActive(true);
			deadPlayersOKButton.SetActive(true);
			deadPlayersOKButtonClicked.SetActive(false);
			deadPlayersMessageBox.SetActive(false);
		} else if (shopButton.activeSelf == false && nrChoice == 1) {
			shopMenu.SetActive(true);

			// Assigning transform.parent keeps the world position, so each panel is then shifted
			// by hand. The shop sits 16 units right of the gear submenu and 8 units right of the
			// bank menu.
			if(inventoryBox.transform.parent == gearSubMenu.transform){
				inventoryBox.transform.parent = shopMenu.transform;
				inventoryBox.transform.position = new Vector3(inventoryBox.transform.position.x + 16.0f, inventoryBox.transform.position.y, inventoryBox.transform.position.z);

				inventoryInfoBox.transform.parent = shopMenu.transform;
				inventoryInfoBox.transform.position = new Vector3(inventoryInfoBox.transform.position.x + 16.0f, inventoryInfoBox.transform.position.y, inventoryInfoBox.transform.position.z);

				infoMessageBox.transform.parent = shopMenu.transform;
				infoMessageBox.transform.position = new Vector3(infoMessageBox.transform.position.x + 16.0f, infoMessageBox.transform.position.y, infoMessageBox.transform.position.z);
			}else if(inventoryBox.transform.parent == bankMenu.transform){
				inventoryBox.transform.parent = shopMenu.transform;
				inventoryBox.transform.position = new Vector3(inventoryBox.transform.position.x + 8.0f, inventoryBox.transform.position.y, inventoryBox.transform.position.z);
				
				inventoryInfoBox.transform.parent = shopMenu.transform;
				inventoryInfoBox.transform.position = new Vector3(inventoryInfoBox.transform.position.x + 8.0f, inventoryInfoBox.transform.position.y, inventoryInfoBox.transform.position.z);
				
				infoMessageBox.transform.parent = shopMenu.transform;
				infoMessageBox.transform.position = new Vector3(infoMessageBox.transform.position.x + 8.0f, infoMessageBox.transform.position.y, infoMessageBox.transform.position.z);
			}

			// The dead-text markers get the same x offset as the menu they are shown on: 16 for
			// the shop, 8 for the bank and 0 for the characters menu.
			ActivateDeadTextOnPortraits(16.0f);
			
			portraitShop1.gameObject.SetActive (true);
			// Only as many portraits are shown as there are characters, up to four. The first
			// portrait is always shown.
			if (howManyChars >= 2) {
				portraitShop2.gameObject.SetActive (true);
			}
			if (howManyChars >= 3) {
				portraitShop3.gameObject.SetActive (true);
			}
			if (howManyChars >= 4) {
				portraitShop4.gameObject.SetActive (true);
			}
			// The character index passed here is one-based, so charNumber 0 is passed as 1.
			LoadSelectedCharStats(charNumber + 1, portraitShop1.transform, portraitShop2.transform, portraitShop3.transform, portraitShop4.transform);

			// The camera offset matches the panel offset, so the shop view is 16 units right of
			// the characters view and 11 units above the town.
			mainCameraTransform.position = new Vector3(mainCameraTransform.position.x + 16.0f, mainCameraTransform.position.y + 11.0f, mainCameraTransform.position.z);
			
			shopButton.SetActive (true);
			shopButtonClicked.SetActive (false);
		} else if (guildsButton.activeSelf == false && nrChoice == 2) {
			GuildsMenuControllerScript();
		} else if (charactersButton.activeSelf == false && nrChoice == 3) {
			charactersMenu.SetActive(true);

			// The inverse of the shop move: the panels go back under the gear submenu by
			// subtracting the same 16 or 8 units.
			if(inventoryBox.transform.parent == shopMenu.transform){
				inventoryBox.transform.parent = gearSubMenu.transform;
				inventoryBox.transform.position = new Vector3(inventoryBox.transform.position.x - 16.0f, inventoryBox.transform.position.y, inventoryBox.transform.position.z);

				inventoryInfoBox.transform.parent = gearSubMenu.transform;
				inventoryInfoBox.transform.position = new Vector3(inventoryInfoBox.transform.position.x - 16.0f, inventoryInfoBox.transform.position.y, inventoryInfoBox.transform.position.z);

				infoMessageBox.transform.parent = gearSubMenu.transform;
				infoMessageBox.transform.position = new Vector3(infoMessageBox.transform.position.x - 16.0f, infoMessageBox.transform.position.y, infoMessageBox.transform.position.z);
			}else if(inventoryBox.transform.parent == bankMenu.transform){
				inventoryBox.transform.parent = gearSubMenu.transform;
				inventoryBox.transform.position = new Vector3(inventoryBox.transform.position.x - 8.0f, inventoryBox.transform.position.y, inventoryBox.transform.position.z);

				inventoryInfoBox.transform.parent = gearSubMenu.transform;
				inventoryInfoBox.transform.position = new Vector3(inventoryInfoBox.transform.position.x - 8.0f, inventoryInfoBox.transform.position.y, inventoryInfoBox.transform.position.z);

				infoMessageBox.transform.parent = gearSubMenu.transform;
				infoMessageBox.transform.position = new Vector3(infoMessageBox.transform.position.x - 8.0f, infoMessageBox.transform.position.y, infoMessageBox.transform.position.z);
			}
			
			ActivateDeadTextOnPortraits(0.0f);
			
			portraitCharacter1.gameObject.SetActive (true);
			if (howManyChars >= 2) {
				portraitCharacter2.gameObject.SetActive (true);
			}
			if (howManyChars >= 3) {
				portraitCharacter3.gameObject.SetActive (true);
			}
			if (howManyChars >= 4) {
				portraitCharacter4.gameObject.SetActive (true);
			}
			LoadSelectedCharStats(charNumber + 1, portraitCharacter1.transform, portraitCharacter2.transform, portraitCharacter3.transform, portraitCharacter4.transform);
			
			mainCameraTransform.position = new Vector3(mainCameraTransform.position.x, mainCameraTransform.position.y + 11.0f, mainCameraTransform.position.z);
			
			charactersButton.SetActive (true);
			charactersButtonClicked.SetActive (false);
		} else if (nrChoice == 30) {
			kickButtonClicked.SetActive (false);
			kickButton.SetActive (true);
			kickConfirmationMessageBox.SetActive (true);
		} else if (nrChoice == 31) {
			yesKickConfirmationButtonClicked.SetActive (false);
			yesKickConfirmationButton.SetActive (true);
			kickConfirmationMessageBox.SetActive (false);
			kickCurrentCharFromTownParty(charNumber);
		} else if (nrChoice == 32) {
			noKickConfirmationButtonClicked.SetActive (false);
			noKickConfirmationButton.SetActive (true);
			kickConfirmationMessageBox.SetActive (false);
		} else if (bankButton.activeSelf == false && nrChoice == 4) {
			bankMenu.SetActive(true);

			if(inventoryBox.transform.parent == gearSubMenu.transform){
				inventoryBox.transform.parent = bankMenu.transform;
				inventoryBox.transform.position = new Vector3(inventoryBox.transform.position.x + 8.0f, inventoryBox.transform.position.y, inventoryBox.transform.position.z);

				inventoryInfoBox.transform.parent = bankMenu.transform;
				inventoryInfoBox.transform.position = new Vector3(inventoryInfoBox.transform.position.x + 8.0f, inventoryInfoBox.transform.position.y, inventoryInfoBox.transform.position.z);

				infoMessageBox.transform.parent = bankMenu.transform;
				infoMessageBox.transform.position = new Vector3(infoMessageBox.transform.position.x + 8.0f, infoMessageBox.transform.position.y, infoMessageBox.transform.position.z);
			}else if(inventoryBox.transform.parent == shopMenu.transform){
				inventoryBox.transform.parent = bankMenu.transform;
				inventoryBox.transform.position = new Vector3(inventoryBox.transform.position.x - 8.0f, inventoryBox.transform.position.y, inventoryBox.transform.position.z);

				inventoryInfoBox.transform.parent = bankMenu.transform;
				inventoryInfoBox.transform.position = new Vector3(inventoryInfoBox.transform.position.x - 8.0f, inventoryInfoBox.transform.position.y, inventoryInfoBox.transform.position.z);

				infoMessageBox.transform.parent = bankMenu.transform;
				infoMessageBox.transform.position = new Vector3(infoMessageBox.transform.position.x - 8.0f, infoMessageBox.transform.position.y, infoMessageBox.transform.position.z);
			}

			ActivateDeadTextOnPortraits(8.0f);
			
			portraitBank1.gameObject.SetActive (true);
			if (howManyChars >= 2) {
				portraitBank2.gameObject.SetActive (true);
			}
			if (howManyChars >= 3) {
				portraitBank3.gameObject.SetActive (true);
			}
			if (howManyChars >= 4) {
				portraitBank4.gameObject.SetActive (true);
			}
			LoadSelectedCharStats(charNumber + 1, portraitBank1.transform, portraitBank2.transform, portraitBank3.transform, portraitBank4.transform);
			
			mainCameraTransform.position = new Vector3(mainCameraTransform.position.x + 8.0f, mainCameraTransform.position.y + 11.0f, mainCameraTransform.position.z);
			
			bankButton.SetActive (true);
			bankButtonClicked.SetActive (false);
		} else if (morgueButton.activeSelf == false && nrChoice == 5) {
			morgueMenu.SetActive(true);
			DoMorgueStuff();
			
			mainCameraTransform.position = new Vector3(mainCameraTransform.position.x + 32.0f, mainCameraTransform.position.y + 11.0f, mainCameraTransform.position.z);
			
			morgueButton.SetActive (true);
			morgueButtonClicked.SetActive (false);
		} else if (morgueMenu.activeSelf == true && ressurectionButton.activeSelf == false && nrChoice == 6) {
			ressurectionButton.SetActive (true);
			ressurectionButtonClicked.SetActive (false);
			// While lowLevelNoGoldText is shown, this branch resurrects without taking any gold.
			// Otherwise the 1000-gold branch below is used.
			if(lowLevelNoGoldText.gameObject.activeSelf == true){
				if(RessurectionFailed(charNumber)){
					// After a failed attempt the next try carries a complication chance of Age /
					// (3 × MaxAge × 365). For example, Age 3650 and MaxAge 50 give 3650 / 54750,
					// about 0.067.
					players[charNumber].Complication = players[charNumber].Age / (3.0f * (players[charNumber].MaxAge * 365.0f));
					if(strComplicationText.gameObject.activeSelf == true){
						strComplicationText.gameObject.SetActive(false);
					}
					if(intComplicationText.gameObject.activeSelf == true){
						intComplicationText.gameObject.SetActive(false);
					}
					if(wisComplicationText.gameObject.activeSelf == true){
						wisComplicationText.gameObject.SetActive(false);
					}
					if(constComplicationText.gameObject.activeSelf == true){
						constComplicationText.gameObject.SetActive(false);
					}
					if(chaComplicationText.gameObject.activeSelf == true){
						chaComplicationText.gameObject.SetActive(false);
					}
					if(dexComplicationText.gameObject.activeSelf == true){
						dexComplicationText.gameObject.SetActive(false);
					}
					if(lifeComplicationText.gameObject.activeSelf == true){
						lifeComplicationText.gameObject.SetActive(false);
					}
					if(ageComplicationText.gameObject.activeSelf == true){
						ageComplicationText.gameObject.SetActive(false);
					}
					// The complication stat labels are hidden before the failure box is shown.
					ressurectionFailedText.text = "Ressurection Failed!";
					RessFailedMessageBox.SetActive(true);
				}else{
					
					// A successful resurrection restores full life and saves it at once under the
					// character's CurrentLife key.
					players[charNumber].CurrentLife = players[charNumber].Life;
					PlayerPrefs.SetInt ("Party" + party + "_Char" + charNumber + "_CurrentLife", players[charNumber].CurrentLife);
					
					// complicationFailed stays true unless the complication roll hits. A hit
					// removes stat points instead, and the Constitution roll below is then
					// skipped.
					bool complicationFailed = true;
					if(players[charNumber].Complication > 0.0f){
						float rndVl = Random.value;
						Debug.Log ("Random value: " + rndVl);
						if(rndVl <= players[charNumber].Complication){
							complicationFailed = false;
							RemoveStatsPointsForComplications(players[charNumber].PlayerRace, charNumber);
						}
					}
					
					// The chance of losing a point of Constitution is (40 − 2 × Constitution) /
					// 100. Constitution 10 gives 0.20, and the chance falls to zero at 20. A
					// character with 1 Constitution never loses it.
					if(players[charNumber].Constitution > 1 && complicationFailed == true){
						float constTmp = ((40.0f - players[charNumber].Constitution * 2) / 100.0f);
						if(Random.value <= constTmp){
							players[charNumber].Constitution -= 1;
							// This key puts the character index after the stat name, unlike the
							// _Char{i}_ keys used for life and gold. Any code that reads it back
							// must use the same pattern.
							PlayerPrefs.SetInt ("Party" + party + "_Constitution" + charNumber, players[charNumber].Constitution);
							ressurectionFailedText.text = players[charNumber].Name + " lost 1 Constitution!";
							RessFailedMessageBox.SetActive(true);
						}
					}
					
					// The complication is cleared after any success. The morgue widgets are then
					// hidden so that DoMorgueStuff can rebuild the view from the new state.
					players[charNumber].Complication = 0.0f;
					portraitMorgue1.gameObject.SetActive (false);
					portraitMorgue2.gameObject.SetActive (false);
					portraitMorgue3.gameObject.SetActive (false);
					portraitMorgue4.gameObject.SetActive (false);
					noOneIsDeadText.gameObject.SetActive (false);
					costOfRessurectionText.gameObject.SetActive (false);
					ressurectionButton.gameObject.SetActive (false);
					ressurectionButtonText.gameObject.SetActive (false);
					lowLevelNoGoldText.gameObject.SetActive (false);
					DoMorgueStuff();
				}
			}else if(players[charNumber].Gold + players[charNumber].BankGold >= 1000.0f){
				if(players[charNumber].Gold >= 1000.0f){
					players[charNumber].Gold -= 1000.0f;
				}else{
					// Split payment: with Gold 300 and BankGold 900, Gold becomes 0, the shortfall
					// is 1000 − 300 = 700, and BankGold becomes 200. BankGold is saved only in
					// this case, while Gold is saved in both cases.
					float tmpGold = players[charNumber].Gold;
					players[charNumber].Gold = 0.0f;
					tmpGold = 1000.0f - tmpGold;
					players[charNumber].BankGold -= tmpGold;
					PlayerPrefs.SetFloat("Party" + party + "_Char" + charNumber + "_BankGold", players[charNumber].BankGold);
				}
				PlayerPrefs.SetFloat("Party" + party + "_Char" + charNumber + "_Gold", players[charNumber].Gold);
				totalGoldText.text = "Gold: " + (players[charNumber].Gold + players[charNumber].BankGold).ToString();
				// The total turns red once the character can no longer afford another
				// resurrection. In the example above, 200 is shown in red.
				if(players[charNumber].Gold + players[charNumber].BankGold < 1000.0f){
					totalGoldText.color = Color.red;
				}
				
				// From here the outcome handling is the same as in the free branch, but the
				// complication roll is not logged.
				if(RessurectionFailed(charNumber)){
					players[charNumber].Complication = players[charNumber].Age / (3.0f * (players[charNumber].MaxAge * 365.0f));
					if(strComplicationText.gameObject.activeSelf == true){
						strComplicationText.gameObject.SetActive(false);
					}
					if(intComplicationText.gameObject.activeSelf == true){
						intComplicationText.gameObject.SetActive(false);
					}
					if(wisComplicationText.gameObject.activeSelf == true){
						wisComplicationText.gameObject.SetActive(false);
					}
					if(constComplicationText.gameObject.activeSelf == true){
						constComplicationText.gameObject.SetActive(false);
					}
					if(chaComplicationText.gameObject.activeSelf == true){
						chaComplicationText.gameObject.SetActive(false);
					}
					if(dexComplicationText.gameObject.activeSelf == true){
						dexComplicationText.gameObject.SetActive(false);
					}
					if(lifeComplicationText.gameObject.activeSelf == true){
						lifeComplicationText.gameObject.SetActive(false);
					}
					if(ageComplicationText.gameObject.activeSelf == true){
						ageComplicationText.gameObject.SetActive(false);
					}
					ressurectionFailedText.text = "Ressurection Failed!";
					RessFailedMessageBox.SetActive(true);
				}else{
					
					players[charNumber].CurrentLife = players[charNumber].Life;
					PlayerPrefs.SetInt ("Party" + party + "_Char" + charNumber + "_CurrentLife", players[charNumber].CurrentLife);
					
					bool complicationFailed = true;
					if(players[charNumber].Complication > 0.0f){
						if(Random.value <= players[charNumber].Complication){
							complicationFailed = false;
							RemoveStatsPointsForComplications(players[charNumber].PlayerRace, charNumber);
						}
					}
					
					if(players[charNumber].Constitution > 1 && complicationFailed == true){
						float constTmp = ((40.0f - players[charNumber].Constitution * 2) / 100.0f);
						if(Random.value <= constTmp){
							players[charNumber].Constitution -= 1;
							PlayerPrefs.SetInt ("Party" + party + "_Constitution" + charNumber, players[charNumber].Constitution);
							ressurectionFailedText.text = players[charNumber].Name + " lost 1 Constitution!";
							RessFailedMessageBox.SetActive(true);
						}
					}
					
					players[charNumber].Complication = 0.0f;
					portraitMorgue1.gameObject.SetActive (false);
					portraitMorgue2.gameObject.SetActive (false);
					portraitMorgue3.gameObject.SetActive (false);
					portraitMorgue4.gameObject.SetActive (false);
					noOneIsDeadText.gameObject.SetActive (false);
					costOfRessurectionText.gameObject.SetActive (false);
					ressurectionButton.gameObject.SetActive (false);
					ressurectionButtonText.gameObject.SetActive (false);
					lowLevelNoGoldText.gameObject.SetActive (false);
					DoMorgueStuff();
				}
			} else {
				// Reached when the resurrection is neither free nor affordable; no state changes.
				notEnoughGoldGoldText.gameObject.SetActive(true);
			}
		} else if (morgueMenu.activeSelf == true && RessFailedMessageBox.activeSelf == true && nrChoice == 61) {
			ressurectionFailedButton.SetActive (true);
			ressurectionFailedButtonClicked.SetActive (false);
			RessFailedMessageBox.SetActive(false);
		} else if (nrChoice == 7) {
			levelUpButtonNotAvailable.SetActive (true);
			levelUpButtonText.color = Color.gray;
			levelUpButtonClicked.SetActive (false);
			LevelUpCurrentChar(charNumber);
		} else if (nrChoice == 8) {
			ChangeGuildForCurrentChar(charNumber);
		} else if (nrChoice == 9) {
			newSkillOkButton.SetActive (true);
			newSkillOkButtonClicked.SetActive (false);
			newSkillMessageBox.SetActive (false);
		} else if (nrChoice == 10) {
			infoOKButtonClicked.SetActive (false);
			infoOKButton.SetActive (true);
			infoMessageBox.SetActive (false);
		} else if (nrChoice == 101) {
			unequipButtonClicked.SetActive (false);
			unequipButton.SetActive (true);
			infoMessageBox.SetActive (false);
			UnequipSelectedItem ();
		} else if (nrChoice == 102) {
			unequipButtonClicked.SetActive (false);
			unequipButton.SetActive (true);
			infoMessageBox.SetActive (false);
			ChangeEquipedItemWithInventoryItem(true);
		}else if (nrChoice == 103) {
			unequipButtonClicked.SetActive (false);
			unequipButton.SetActive (true);
			infoMessageBox.SetActive (false);
			SellItemFromInventory();
		}else if (nrChoice == 11) {
			sellAllButtonClicked.SetActive (false);
			sellAllButton.SetActive (true);
			confirmationMessageBox.SetActive (true);
		} else if (nrChoice == 111) {
			sellButtonClicked.SetActive (false);
			sellButton.SetActive (true);
			SellItemFromInventory();
		}  else if (nrChoice == 112) {
			buyButtonClicked.SetActive (false);
			buyButton.SetActive (true);
			BuyItemFromShop();
		} else if (nrChoice == 12) {
			noConfirmationButtonClicked.SetActive (false);
			noConfirmationButton.SetActive (true);
			confirmationMessageBox.SetActive (false);
		} else if (nrChoice == 13) {
			yesConfirmationButtonClicked.SetActive (false);
			yesConfirmationButton.SetActive (true);
			DeleteAllItemsFromInventory(charNumber);
			confirmationMessageBox.SetActive (false);
		} else if (nrChoice == 40) {
			bankDeposit.SetActive (true);
			bankDepositClicked.SetActive (false);
			players[charNumber].BankGold += players [charNumber].Gold;
			players[charNumber].Gold = 0;
			bankGoldText.text = ((int)players[charNumber].BankGold).ToString();
			bankPlayerGoltText.text = "0";
		} else if (nrChoice == 41) {
			bankPartyDeposit.SetActive (true);
			bankPartyDepositClicked.SetActive (false);
			players[charNumber].BankGold += players [charNumber].Gold;
			players [charNumber].Gold = 0;
			for (int i = 0; i < howManyChars; i++) {
				if (i != charNumber) {
					players [charNumber].BankGold += players [i].Gold;
					players [charNumber].BankGold += players [i].BankGold;
					players [i].Gold = 0;
					players [i].BankGold = 0;
				}	
			}
			bankGoldText.text = ((int)players[charNumber].BankGold).ToString();
			bankPlayerGoltText.text = "0";
		} else if (nrChoice == 42) {
			bankWithdraw.SetActive (true);
			bankWithdrawClicked.SetActive (false);
			players[charNumber].Gold += players [charNumber].BankGold;
			players[charNumber].BankGold = 0;
			bankGoldText.text = "0";
			bankPlayerGoltText.text = ((int)players[charNumber].Gold).ToString();
		} else if (nrChoice == 50) {
			returnButton.SetActive (true);
			returnButtonClicked.SetActive (false);
			ReturnFromChangeGuildForCurrentChar();
		} else if (nrChoice == 51) {
			joinButtonNotAvailable.SetActive (true);
			joinButtonClicked.SetActive (false);
			JoinANewGuild(charNumber);
		} else if (nrChoice == 140) {
			helpPanelOff = false;
			helpQuad.SetActive (true);
			helpClicked.SetActive (false);
			helpPanel.gameObject.SetActive(true);
		} else if (nrChoice == 150) {
			helpPanelOff = false;
			storyQuad.SetActive (true);
			storyClicked.SetActive (false);
			storyPanel.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Moves character charNr into a newly created party of one and removes it from the current
	/// party. The new party is saved first, then the remaining characters are shifted down, saved
	/// and redrawn.
	/// </summary>
	private void kickCurrentCharFromTownParty(int charNr){
		// "Party" holds the highest party index used so far. RealPartyNumberContor counts the
		// entries in the RealPartyNumber_ list, which maps each count position to a party index.
		int tmpPartyContor = PlayerPrefs.GetInt ("RealPartyNumberContor");
		int tmpParty = PlayerPrefs.GetInt ("Party");
		PlayerPrefs.SetInt("Party", tmpParty + 1);

		PlayerPrefs.SetInt ("RealPartyNumberContor", tmpPartyContor + 1);
		PlayerPrefs.SetInt ("RealPartyNumber_" + (tmpPartyContor + 1), tmpParty + 1);

		// The new party is flagged as new and starts with one character at index 0, with no
		// dungeon and a cursor at -1, -1.
		PlayerPrefs.SetInt ("Party" + (tmpParty + 1) + "_newParty", 1);
		
		PlayerPrefs.SetInt ("Party" + (tmpParty + 1) + "_CharacterNumber", 0);
		PlayerPrefs.SetInt ("Party" + (tmpParty + 1) + "_CharNumber", 0);

		PlayerPrefs.SetInt ("Party" + (tmpParty + 1) + "_playerCursor_X", -1);
		PlayerPrefs.SetInt ("Party" + (tmpParty + 1) + "_playerCursor_Y", -1);
		PlayerPrefs.SetInt ("Party" + (tmpParty + 1) + "_DungeonNumber", 0);

		// The kicked character is saved as slot 0 of the new party before the players array is
		// changed.
		players [charNr].SaveCharacter (tmpParty + 1, 0, true, true);

		// Flush writes the new party to storage before the current party is rewritten below.
		PlayerPrefs.Flush ();




		// Removing an entry: every later character moves down one slot. For example, kicking index
		// 1 of 4 moves 2 to 1 and 3 to 2.
		for (int i = charNr; i < howManyChars - 1; i++) {
			players[i] = players[i + 1];
		}
		
		// charNumber only changes when the last character was kicked. Otherwise the selection
		// stays on the same index, which now holds the next character.
		if (charNr == howManyChars - 1) {
			charNumber--;
		}
		
		howManyChars--;
		// The _CharacterNumber key stores the last index rather than the count, matching the 0
		// written for the one-character party above.
		PlayerPrefs.SetInt ("Party" + party + "_CharacterNumber", howManyChars - 1);
		PlayerPrefs.SetInt ("Party" + party + "_CharNumber", charNumber);
		
		// Every remaining character is rewritten to its new slot so that the saved indices follow
		// the shift.
		for (int i = 0; i < howManyChars; i++) {
			players[i].SaveCharacter(party, i, true, true);
		}
		
		// The slot just past the new count is emptied on every menu and replaced by a plus sign.
		if(howManyChars == 3){
			portraitCharacter4.gameObject.SetActive(false);
			portraitBank4.gameObject.SetActive(false);
			portraitShop4.gameObject.SetActive(false);
			portraitGuilds4.gameObject.SetActive(false);
			portraitMorgue4.gameObject.SetActive(false);
			plusSign4.gameObject.SetActive(true);
			if(deadPortrait4Text.gameObject.activeSelf == true){
				deadPortrait4Text.gameObject.SetActive(false);
			}
		}else if(howManyChars == 2){
			portraitCharacter3.gameObject.SetActive(false);
			portraitBank3.gameObject.SetActive(false);
			portraitShop3.gameObject.SetActive(false);
			portraitGuilds3.gameObject.SetActive(false);
			portraitMorgue3.gameObject.SetActive(false);
			plusSign3.gameObject.SetActive(true);
			if(deadPortrait3Text.gameObject.activeSelf == true){
				deadPortrait3Text.gameObject.SetActive(false);
			}
		}else if(howManyChars == 1){
			portraitCharacter2.gameObject.SetActive(false);
			portraitBank2.gameObject.SetActive(false);
			portraitShop2.gameObject.SetActive(false);
			portraitGuilds2.gameObject.SetActive(false);
			portraitMorgue2.gameObject.SetActive(false);
			plusSign2.gameObject.SetActive(true);
			if(deadPortrait2Text.gameObject.activeSelf == true){
				deadPortrait2Text.gameObject.SetActive(false);
			}
		}
		// The selected character's stats are reloaded on the characters-menu portraits, since
		// charNumber may now point to a different character.
		LoadSelectedCharStats(charNumber + 1, portraitCharacter1.transform, portraitCharacter2.transform, portraitCharacter3.transform, portraitCharacter4.transform);
		
		RefreshPortraits();
	}

	/// <summary>
	/// Returns true when the first howManyChars characters all have CurrentLife at or below zero.
	/// With howManyChars 0, both counts are 0 and it returns true.
	/// </summary>
	private bool EveryoneIsDead(){
		bool isDead = false;
		byte deadNr = 0;
		for (int i = 0; i < howManyChars; i++) {
			if (players[i].CurrentLife <= 0){
				deadNr ++;
			}
		}
		if (deadNr == howManyChars) {
			isDead = true;
		}
		return isDead;
	}

	/// <summary>
	/// Removes the selected inventory item by shifting later items down one place. It then keeps
	/// the selection and the six-icon scroll window valid and redraws the icons.
	/// </summary>
	private void ShiftItemsInInventory() {
		for (int i = players [charNumber].InventoryCurrentlySelected; i < players[charNumber].InventoryContor - 1; i++) {
			players [charNumber].Inventory [i] = players [charNumber].Inventory [i + 1];
		}

		players [charNumber].InventoryContor--;

		// If the removed item was the last one, the selection moves to the new last item.
		if (players [charNumber].InventoryCurrentlySelected + 1 > players [charNumber].InventoryContor) {
			players [charNumber].InventoryCurrentlySelected--;
		}
		// The window scrolls back one place whenever it was scrolled. For example, with 8 items,
		// scroll 2 and the last item selected, the result is 7 items, scroll 1 and selection 6,
		// and icons show items 1 to 6.
		if (players [charNumber].InventoryScrolledContor > 0) {
			players [charNumber].InventoryScrolledContor--;
		}
		// A selection on the last icon moves back with the window, so it stays on the six icons.
		if (players [charNumber].InventoryCurrentlySelected - players [charNumber].InventoryScrolledContor > 5) {
			players [charNumber].InventoryCurrentlySelected--;
		}

		// Icon slot i shows the item at scroll offset + i.
		for (int i = 0; i < 6; i++) {
			if (i < players[charNumber].InventoryContor) {
				inventoryItemIcons[i].sprite = armors[players[charNumber].Inventory[players [charNumber].InventoryScrolledContor + i].Picture];
			}
		}
		
		// With fewer than six items the trailing icons are hidden, and the selection highlight is
		// placed by its position in the window. With no items left the info box is closed too.
		if (players [charNumber].InventoryContor < 6) {
			inventoryItemIcons[5].gameObject.SetActive(false);
			SetNewSelectedItemInInventory(players [charNumber].InventoryCurrentlySelected - players [charNumber].InventoryScrolledContor);
			if (players [charNumber].InventoryContor < 5) {
				inventoryItemIcons[4].gameObject.SetActive(false);
			}
			if (players [charNumber].InventoryContor < 4) {
				inventoryItemIcons[3].gameObject.SetActive(false);
			}
			if (players [charNumber].InventoryContor < 3) {
				inventoryItemIcons[2].gameObject.SetActive(false);
			}
			if (players [charNumber].InventoryContor < 2) {
				inventoryItemIcons[1].gameObject.SetActive(false);
			}
			if (players [charNumber].InventoryContor < 1) {
				inventoryItemIcons[0].gameObject.SetActive(false);
				inventoryInfoBox.SetActive(false);
			}
		}
	}

	/// <summary>
	/// True when the selected character meets every one of the item's six minimum stats and its
	/// guild requirement.
	/// </summary>
	bool AllStatsAreOkay(Items currentItem){
		bool statsAreOkay = true;

		if (players [charNumber].Strength < currentItem.MinimumStrength || players [charNumber].Intelligence < currentItem.MinimumIntelligence || players [charNumber].Wisdom < currentItem.MinimumWisdom || players [charNumber].Constitution < currentItem.MinimumConstitution || players [charNumber].Charisma < currentItem.MinimumCharisma || players [charNumber].Dexterity < currentItem.MinimumDexterity) {
			statsAreOkay = false;
		}

		// "None" means no guild is required. The requirement fails only if the character has a
		// guild with the required name at a lower level; a character without that guild passes the
		// check.
		if (statsAreOkay == true && currentItem.GuildNameRequired != "None") {
			for (int i = 0; i < players [charNumber].Guilds.Length; i++) {
				if (players [charNumber].Guilds [i].Name == currentItem.GuildNameRequired && players [charNumber].Guilds [i].Level < currentItem.GuildLeveRequired) {
					statsAreOkay = false;
					break;
				}
			}
		}

		return statsAreOkay;
	}

#endregion
}
