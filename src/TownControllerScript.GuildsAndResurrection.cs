/*
 * Runs the town's guild menu and the penalties for a failed resurrection. LoadTextsOnGuildsMenu
 * fills the menu for players[charNumber] from its DefaultGuild slot: the name and level, the
 * guild's stat minimums through LoadGuildStatsIntoGuildsMenu, the character's own stats, and the
 * state of the level-up and change buttons based on life, XP and StatsAreOkay.
 * ChangeGuildForCurrentChar swaps the menu for the guild picker and seeds the shared
 * newGuildChoosen fields with the current guild. JoinANewGuild copies those fields into the player
 * and into PreviewLabs.PlayerPrefs, then returns to the menu and reloads its texts.
 * RessurectionFailed rolls a chance based on Constitution, and RemoveStatsPointsForComplications
 * applies the stat, life and age penalties and shows the message box.
 */
using UnityEngine;

public partial class TownControllerScript : MonoBehaviour {
	
	//BUTTON METHODS
	private string formatNumber(int number) {
		// Pads single-digit values to two characters so levels line up: 7 gives " 7" through the
		// custom format, while 10 and above use plain concatenation, so 10 gives "10".
		if (number>=10) return ""+number;
		return number.ToString(" 0");
	}

	/// <summary>
	/// Fills the left column of required stats from the static minimums of the class whose name
	/// matches the guild name. A name that matches no case, such as an empty slot name, leaves the
	/// six texts showing whatever the last call wrote.
	/// </summary>
	private void LoadGuildStatsIntoGuildsMenu(string guildNameSentHere) {
		switch(guildNameSentHere) {
		case "Nomad":
			strengthStatRequiredText.text = Nomad.strengthMinimum+"";
			intelligenceStatRequiredText.text = Nomad.intelligenceMinimum+"";
			wisdomStatRequiredText.text = Nomad.wisdomMinimum+"";
			constitutionStatRequiredText.text = Nomad.constitutionMinimum+"";
			charismaStatRequiredText.text = Nomad.charismaMinimum+"";
			dexterityStatRequiredText.text = Nomad.dexterityMinimum+"";
			break;
		case "Warrior":
			strengthStatRequiredText.text = Warrior.strengthMinimum+"";
			intelligenceStatRequiredText.text = Warrior.intelligenceMinimum+"";
			wisdomStatRequiredText.text = Warrior.wisdomMinimum+"";
			constitutionStatRequiredText.text = Warrior.constitutionMinimum+"";
			charismaStatRequiredText.text = Warrior.charismaMinimum+"";
			dexterityStatRequiredText.text = Warrior.dexterityMinimum+"";
			break;
		case "Paladin":
			strengthStatRequiredText.text = Paladin.strengthMinimum+"";
			intelligenceStatRequiredText.text = Paladin.intelligenceMinimum+"";
			wisdomStatRequiredText.text = Paladin.wisdomMinimum+"";
			constitutionStatRequiredText.text = Paladin.constitutionMinimum+"";
			charismaStatRequiredText.text = Paladin.charismaMinimum+"";
			dexterityStatRequiredText.text = Paladin.dexterityMinimum+"";
			break;
		case "Ninja":
			strengthStatRequiredText.text = Ninja.strengthMinimum+"";
			intelligenceStatRequiredText.text = Ninja.intelligenceMinimum+"";
			wisdomStatRequiredText.text = Ninja.wisdomMinimum+"";
			constitutionStatRequiredText.text = Ninja.constitutionMinimum+"";
			charismaStatRequiredText.text = Ninja.charismaMinimum+"";
			dexterityStatRequiredText.text = Ninja.dexterityMinimum+"";
			break;
		case "Druid":
			strengthStatRequiredText.text = Druid.strengthMinimum+"";
			intelligenceStatRequiredText.text = Druid.intelligenceMinimum+"";
			wisdomStatRequiredText.text = Druid.wisdomMinimum+"";
			constitutionStatRequiredText.text = Druid.constitutionMinimum+"";
			charismaStatRequiredText.text = Druid.charismaMinimum+"";
			dexterityStatRequiredText.text = Druid.dexterityMinimum+"";
			break;
		case "Seeker":
			strengthStatRequiredText.text = Seeker.strengthMinimum+"";
			intelligenceStatRequiredText.text = Seeker.intelligenceMinimum+"";
			wisdomStatRequiredText.text = Seeker.wisdomMinimum+"";
			constitutionStatRequiredText.text = Seeker.constitutionMinimum+"";
			charismaStatRequiredText.text = Seeker.charismaMinimum+"";
			dexterityStatRequiredText.text = Seeker.dexterityMinimum+"";
			break;
		case "Thief":
			strengthStatRequiredText.text = Thief.strengthMinimum+"";
			intelligenceStatRequiredText.text = Thief.intelligenceMinimum+"";
			wisdomStatRequiredText.text = Thief.wisdomMinimum+"";
			constitutionStatRequiredText.text = Thief.constitutionMinimum+"";
			charismaStatRequiredText.text = Thief.charismaMinimum+"";
			dexterityStatRequiredText.text = Thief.dexterityMinimum+"";
			break;
		case "Barbarian":
			strengthStatRequiredText.text = Barbarian.strengthMinimum+"";
			intelligenceStatRequiredText.text = Barbarian.intelligenceMinimum+"";
			wisdomStatRequiredText.text = Barbarian.wisdomMinimum+"";
			constitutionStatRequiredText.text = Barbarian.constitutionMinimum+"";
			charismaStatRequiredText.text = Barbarian.charismaMinimum+"";
			dexterityStatRequiredText.text = Barbarian.dexterityMinimum+"";
			break;
		case "Mage":
			strengthStatRequiredText.text = Mage.strengthMinimum+"";
			intelligenceStatRequiredText.text = Mage.intelligenceMinimum+"";
			wisdomStatRequiredText.text = Mage.wisdomMinimum+"";
			constitutionStatRequiredText.text = Mage.constitutionMinimum+"";
			charismaStatRequiredText.text = Mage.charismaMinimum+"";
			dexterityStatRequiredText.text = Mage.dexterityMinimum+"";
			break;
		case "Shaman":
			strengthStatRequiredText.text = Shaman.strengthMinimum+"";
			intelligenceStatRequiredText.text = Shaman.intelligenceMinimum+"";
			wisdomStatRequiredText.text = Shaman.wisdomMinimum+"";
			constitutionStatRequiredText.text = Shaman.constitutionMinimum+"";
			charismaStatRequiredText.text = Shaman.charismaMinimum+"";
			dexterityStatRequiredText.text = Shaman.dexterityMinimum+"";
			break;
		case "Warlock":
			strengthStatRequiredText.text = Warlock.strengthMinimum+"";
			intelligenceStatRequiredText.text = Warlock.intelligenceMinimum+"";
			wisdomStatRequiredText.text = Warlock.wisdomMinimum+"";
			constitutionStatRequiredText.text = Warlock.constitutionMinimum+"";
			charismaStatRequiredText.text = Warlock.charismaMinimum+"";
			dexterityStatRequiredText.text = Warlock.dexterityMinimum+"";
			break;
		case "Priest":
			strengthStatRequiredText.text = Priest.strengthMinimum+"";
			intelligenceStatRequiredText.text = Priest.intelligenceMinimum+"";
			wisdomStatRequiredText.text = Priest.wisdomMinimum+"";
			constitutionStatRequiredText.text = Priest.constitutionMinimum+"";
			charismaStatRequiredText.text = Priest.charismaMinimum+"";
			dexterityStatRequiredText.text = Priest.dexterityMinimum+"";
			break;
		}
	}

	/// <summary>
	/// Every lookup goes through players[charNumber].Guilds[DefaultGuild], so charNumber and that
	/// character's DefaultGuild must both be valid indexes before this runs. The guild's minimums
	/// fill the left column and the character's current stats fill the right one, so the two can be
	/// compared row by row.
	/// </summary>
	private void LoadTextsOnGuildsMenu() {
		guildNameText.text = players[charNumber].Guilds[players[charNumber].DefaultGuild].Name;
		// The level goes through formatNumber, so a level-3 guild shows " 3".
		guildLevelNameText.text = formatNumber(players[charNumber].Guilds[players[charNumber].DefaultGuild].Level);
		LoadGuildStatsIntoGuildsMenu(players[charNumber].Guilds[players[charNumber].DefaultGuild].Name);
		//right side of needed stats
		yourStrengthStatRequiredText.text = players[charNumber].Strength+"";
		yourIntelligenceStatRequiredText.text = players[charNumber].Intelligence+"";
		yourWisdomStatRequiredText.text = players[charNumber].Wisdom+"";
		yourConstitutionStatRequiredText.text = players[charNumber].Constitution+"";
		yourCharismaStatRequiredText.text = players[charNumber].Charisma+"";
		yourDexterityStatRequiredText.text = players[charNumber].Dexterity+"";
		//CHECK IF CHARACTER IS ALIVE!
		if (players[charNumber].CurrentLife<=0) {
			//statusthing
			notEnoughXPText.text = players[charNumber].Name+" is dead!";
			//NEEDED XP
			needMoreXPText.gameObject.SetActive(false);
			
			levelUpButtonNotAvailable.SetActive(true);
			levelUpButton.SetActive(false);
			levelUpButtonText.color = Color.gray;
			
			changeButtonNotAvailable.SetActive(true);
			changeButton.SetActive(false);
			changeButtonText.color = Color.gray;
		}
		else {
			// The change button is only turned back on when it is hidden, for example after the
			// menu last showed this or another character as dead. Its label colour is then reset
			// to the same 253,204,120 tone used for the active level-up label.
			if (!changeButton.activeSelf) {
				changeButton.SetActive(true);
				changeButtonNotAvailable.SetActive(false);
				changeButtonText.color = new Color32(253,204,120,255);
			}
			//if char has more or equal to xp needed to level up
			if (players[charNumber].Guilds[players[charNumber].DefaultGuild].CurrentXP>=players[charNumber].Guilds[players[charNumber].DefaultGuild].XpNeededToLevelUp) {
				//if char is on it's starting guild OR if the char can enter the new guild stats wise
				if (players[charNumber].StartingGuild==players[charNumber].DefaultGuild || StatsAreOkay(players[charNumber].Guilds[players[charNumber].DefaultGuild].Name,charNumber)) {
					//statusthing
					notEnoughXPText.text = "Ready to Level!";
					// Levelling is offered only when CurrentXP has reached XpNeededToLevelUp and
					// either the character is still in its starting guild or StatsAreOkay accepts
					// its stats for this guild. For example, with 130 needed and 130 earned, a
					// character in its starting guild gets "Ready to Level!" without any stat
					// check.
					levelUpButton.SetActive(true);
					levelUpButtonNotAvailable.SetActive(false);
					levelUpButtonText.color = new Color32(253,204,120,255);
				}
				else {
					//statusthing
					notEnoughXPText.text = "Not enough stats!";
					// Enough XP but failing the stat check for a guild that is not the starting
					// one: the button stays unavailable and the status text says stats are
					// lacking.
					levelUpButton.SetActive(false);
					levelUpButtonNotAvailable.SetActive(true);
					levelUpButtonText.color = Color.gray;
				}
				// With the XP threshold reached, the remaining-XP line has nothing to show, so it
				// is hidden in both the ready and the not-enough-stats branches.
				needMoreXPText.gameObject.SetActive(false);
			}
			else {
				//statusthing
				notEnoughXPText.text = "Not Enough XP!";
				//NEEDED XP
				needMoreXPText.text = "Need "+(players[charNumber].Guilds[players[charNumber].DefaultGuild].XpNeededToLevelUp-players[charNumber].Guilds[players[charNumber].DefaultGuild].CurrentXP)+" more XP";
				// The remaining amount is XpNeededToLevelUp minus CurrentXP. For example, 130
				// needed and 95 earned gives "Need 35 more XP".
				needMoreXPText.gameObject.SetActive(true);
				levelUpButtonNotAvailable.SetActive(true);
				levelUpButton.SetActive(false);
				levelUpButtonText.color = Color.gray;
			}
		}
		// The status text is shown in every branch, because ChangeGuildForCurrentChar hides it
		// while the guild picker is open.
		notEnoughXPText.gameObject.SetActive(true);
	}

	/// <summary>
	/// Opens the guild menu. Portrait 1 is always shown, and portraits 2 to 4 appear only when
	/// howManyChars reaches 2, 3 or 4.
	/// </summary>
	private void GuildsMenuControllerScript() {
		guildsMenu.SetActive(true);
	
		//sets portraits active
		ActivateDeadTextOnPortraits(24.0f);
		//PORTRAIT activating
		portraitGuilds1.gameObject.SetActive(true);
		if (howManyChars >= 2)
			portraitGuilds2.gameObject.SetActive(true);
		if (howManyChars >= 3)
			portraitGuilds3.gameObject.SetActive(true);
		if (howManyChars >= 4)
			portraitGuilds4.gameObject.SetActive(true);
	
		//sets appropriate values according to char clicked
		LoadSelectedCharStats(charNumber+1,portraitGuilds1.transform,portraitGuilds2.transform,portraitGuilds3.transform,portraitGuilds4.transform);
	
		// The texts are loaded before the camera moves. The move is relative, adding 24 to x and
		// 11 to y of the current position, so the camera has to be at its town position when this
		// runs or the offset stacks.
		LoadTextsOnGuildsMenu();
	
		//move camera to the guilds menu
		mainCameraTransform.position = new Vector3(mainCameraTransform.position.x+24,mainCameraTransform.position.y+11,mainCameraTransform.position.z);
		// The guilds button is swapped back from its clicked look to its normal one.
		guildsButton.SetActive(true);
		guildsButtonClicked.SetActive(false);
	}

	//this is in guild menu, where you change current's char guild
	private void ChangeGuildForCurrentChar(int charNr) {
		//disables portraits, text and buttons that arn't needed
		portraitGuilds1.gameObject.SetActive(false);
		// Portrait 1 is hidden unconditionally, and portraits 2 to 4 only when they are active.
		// Hiding every menu element here keeps it from overlapping the guild picker that is
		// enabled below.
		if (portraitGuilds2.gameObject.activeSelf) {
			portraitGuilds2.gameObject.SetActive(false);
		}
		if (portraitGuilds3.gameObject.activeSelf) {
			portraitGuilds3.gameObject.SetActive(false);
		}
		if (portraitGuilds4.gameObject.activeSelf) {
			portraitGuilds4.gameObject.SetActive(false);
		}
		guildText.gameObject.SetActive(false);
		guildLevelText.gameObject.SetActive(false);
		changeButtonNotAvailable.SetActive(false);
		changeButtonText.gameObject.SetActive(false);
		changeButtonClicked.SetActive(false);
		notEnoughXPText.gameObject.SetActive(false);
		needMoreXPText.gameObject.SetActive(false);
		levelUpButton.SetActive(false);
		levelUpButtonNotAvailable.SetActive(false);
		levelUpButtonText.gameObject.SetActive(false);
	
		//enables buttons that are needed
		guildButtonsFromGuildMenu.SetActive(true);
		returnButton.SetActive(true);
	
		//DISABLES THE BUTTON CORRESPONDING TO THE CURRENT GUILD
		
		string CurrentGuildName = players[charNr].Guilds[players[charNr].DefaultGuild].Name;
		
		// Marks the character's current guild as already clicked in the picker by swapping in its
		// clicked version. The checks run in a fixed order and stop at the first match. A name
		// matching none of the twelve, such as an empty one, marks no button.
		if (CurrentGuildName == "Nomad") {
			nomadClicked.SetActive(true);
			nomad.SetActive(false);
		}
		else {
			if (CurrentGuildName == "Warrior") {
				warriorClicked.SetActive(true);
				warrior.SetActive(false);
			}
			else {
				if (CurrentGuildName == "Paladin") {
					paladinClicked.SetActive(true);
					paladin.SetActive(false);
				}
				else {
					if (CurrentGuildName == "Ninja") {
						ninjaClicked.SetActive(true);
						ninja.SetActive(false);
					}
					else {
						if (CurrentGuildName == "Druid") {
							druidClicked.SetActive(true);
							druid.SetActive(false);
						}
						else {
							if (CurrentGuildName == "Seeker") {
								seekerClicked.SetActive(true);
								seeker.SetActive(false);
							}
							else {
								if (CurrentGuildName == "Thief") {
									thiefClicked.SetActive(true);
									thief.SetActive(false);
								}
								else {
									if (CurrentGuildName == "Barbarian") {
										barbarianClicked.SetActive(true);
										barbarian.SetActive(false);
									}
									else {
										if (CurrentGuildName == "Mage") {
											mageClicked.SetActive(true);
											mage.SetActive(false);
										}
										else {
											if (CurrentGuildName == "Shaman") {
												shamanClicked.SetActive(true);
												shaman.SetActive(false);
											}
											else {
												if (CurrentGuildName == "Warlock") {
													warlockClicked.SetActive(true);
													warlock.SetActive(false);
												}
												else {
													if (CurrentGuildName == "Priest") {
														priestClicked.SetActive(true);
														priest.SetActive(false);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	
		// The pending selection starts as the current guild, with the character's current life
		// gain and XP modifier. If JoinANewGuild runs before another guild is picked, it writes
		// back the same values.
		newGuildChoosen = players[charNr].DefaultGuild;
		newGuildChoosenName = CurrentGuildName;
		newGuildChoosenLifeGainedOnLevelUp = players[charNr].LifeGainedOnLevelUp;
		newGuildChoosenExperianceModifier = players[charNr].GuildExperianceModifier;
	
		// The join button starts unavailable and grey, because the only guild selected so far is
		// the one the character already belongs to.
		UncheckOthersWithout(CurrentGuildName);
		joinButton.SetActive(false);
		joinButtonNotAvailable.SetActive(true);
		joinButtonText.color = Color.gray;
	}

	//this is in guild menu, where you change current's char guild. THIS GOES BACK TO THE GUILD MENU
	private void ReturnFromChangeGuildForCurrentChar() {
		// Restores the main guild menu after the picker closes. Dead-text and portrait handling
		// follow the same rules as GuildsMenuControllerScript.
		ActivateDeadTextOnPortraits(24.0f);
		//disables buttons that are no longer needed
		guildButtonsFromGuildMenu.SetActive(false);
		//enables portraits, text and buttons that are needed from going back
		portraitGuilds1.gameObject.SetActive(true);
		if (howManyChars >= 2)
			portraitGuilds2.gameObject.SetActive(true);
		if (howManyChars >= 3)
			portraitGuilds3.gameObject.SetActive(true);
		if (howManyChars >= 4)
			portraitGuilds4.gameObject.SetActive(true);
		// The status text, the remaining-XP text and the level-up button are switched on
		// unconditionally here. LoadTextsOnGuildsMenu must therefore run last, so that it hides or
		// greys them again to match the character's life, XP and stats.
		guildText.gameObject.SetActive(true);
		guildLevelText.gameObject.SetActive(true);
		changeButtonNotAvailable.SetActive(false);
		changeButtonText.gameObject.SetActive(true);
		changeButtonClicked.SetActive(false);
		changeButton.SetActive(true);
		notEnoughXPText.gameObject.SetActive(true);
		needMoreXPText.gameObject.SetActive(true);
		levelUpButton.SetActive(true);
		levelUpButtonNotAvailable.SetActive(false);
		levelUpButtonText.gameObject.SetActive(true);
	
		//update guild menu informations as they may have been changed
		LoadTextsOnGuildsMenu();
	
	}
	
	/// <summary>
	/// Commits the pending selection. The DefaultGuild index, the XP modifier and the life gain are
	/// set both on the in-memory player and in PlayerPrefs under keys built as "Party" + party +
	/// "_Char" + charNr + field name.
	/// </summary>
	private void JoinANewGuild(int charNr) {
		players[charNr].DefaultGuild = newGuildChoosen;
		players[charNr].GuildExperianceModifier = newGuildChoosenExperianceModifier;
		players[charNr].LifeGainedOnLevelUp = newGuildChoosenLifeGainedOnLevelUp;
		PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char"+charNr+"_DefaultGuild",newGuildChoosen);
		PreviewLabs.PlayerPrefs.SetFloat("Party"+party+"_Char"+charNr+"_GuildExperianceModifier",newGuildChoosenExperianceModifier);
		PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char"+charNr+"_LifeGainedOnLevelUp",newGuildChoosenLifeGainedOnLevelUp);
		// An empty Name marks a guild slot the character has never joined. Only then is it set up
		// at level 1 with zero current and pinned XP. Rejoining a slot that already has a name
		// keeps its earlier level and XP.
		if (players[charNr].Guilds[newGuildChoosen].Name == string.Empty) {
			players[charNr].Guilds[newGuildChoosen].Name = newGuildChoosenName;
			players[charNr].Guilds[newGuildChoosen].Level = 1;
			players[charNr].Guilds[newGuildChoosen].CurrentXP = 0;
			players[charNr].Guilds[newGuildChoosen].PinnedXP = 0;
			// The first threshold is 130 scaled by the race modifier and truncated to an int. For
			// example, a modifier of 1.25 gives 162.5, stored as 162.
			players[charNr].Guilds[newGuildChoosen].XpNeededToLevelUp = (int)(130*players[charNr].RaceExperianceModifier);
			// Per-slot keys add the guild index after the field name, so each slot of each
			// character is saved separately.
			PreviewLabs.PlayerPrefs.SetString("Party"+party+"_Char"+charNr+"_GuildName"+newGuildChoosen,newGuildChoosenName);
			PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char"+charNr+"_Level"+newGuildChoosen,1);
			PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char"+charNr+"_CurrentXP"+newGuildChoosen,0);
			PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char"+charNr+"_PinnedXP"+newGuildChoosen,0);
			PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char"+charNr+"_XpNeededToLevelUp"+newGuildChoosen,players[charNr].Guilds[newGuildChoosen].XpNeededToLevelUp);
		}
		// The join button is switched back on before returning, and the return then reloads the
		// guild menu texts through LoadTextsOnGuildsMenu.
		joinButtonNotAvailable.SetActive(false);
		joinButton.SetActive(true);
		ReturnFromChangeGuildForCurrentChar();
	}
	
	/// <summary>
	/// Returns true when the resurrection fails. The success chance is 0.98 minus 0.03 for each
	/// point of Constitution below 12. Constitution 12 or more keeps the chance at 0.98, a 2%
	/// failure rate. Constitution 7 gives 0.98 - 5 * 0.03 = 0.83, so the roll fails about 17% of
	/// the time.
	/// </summary>
	private bool RessurectionFailed(int chNr) {
		bool result = false;
		float tempRessChance = 12.0f-(players[chNr].Constitution);
		//if constitution is less than 12 will have a value
		if (tempRessChance<0) tempRessChance = 0;
		// The gap below 12 is clamped at zero first, so Constitution above 12 cannot push the
		// chance above 0.98.
		tempRessChance=0.98f-(tempRessChance*0.03f);
		//does a random check num to decide if ressurection was succesful or not
		if (Random.value>tempRessChance) 
			result = true;
		return result;
	}
	
	/// <summary>
	/// Applies the penalty for failed resurrection: each stat loses 5, but never drops below the
	/// race minimum. It also costs a tenth of maximum life, adds age, and fills and shows the
	/// complication texts. A race name with no case keeps the default minimum of 4 for every stat.
	/// </summary>
	private void RemoveStatsPointsForComplications (string chRace, int chNr) {
		//raceMinimum valuse of 4 is the default, as this is for most of the races
		int raceMinimumStrength = 4;
		int raceMinimumIntelligence = 4;
		int raceMinimumWisdom = 4;
		int raceMinimumConstitution = 4;
		int raceMinimumCharisma = 4;
		int raceMinimumDexterity = 4;
	
		//this takes the minimum values of the race, for better calculation
		switch (chRace) {
		case "Human":
			raceMinimumStrength = 4;
			raceMinimumIntelligence = 4;
			raceMinimumWisdom = 4;
			raceMinimumConstitution = 6;
			raceMinimumCharisma = 5;
			raceMinimumDexterity = 6;
			break;
		case "Elf":
			raceMinimumStrength = 2;
			raceMinimumIntelligence = 7;
			raceMinimumWisdom = 7;
			raceMinimumConstitution = 2;
			raceMinimumCharisma = 4;
			raceMinimumDexterity = 4;
			break;
		case "Giant":
			raceMinimumStrength = 10;
			raceMinimumIntelligence = 3;
			raceMinimumWisdom = 3;
			raceMinimumConstitution = 8;
			raceMinimumCharisma = 2;
			raceMinimumDexterity = 4;
			break;
		case "Gnome":
			raceMinimumStrength = 3;
			raceMinimumIntelligence = 6;
			raceMinimumWisdom = 6;
			raceMinimumConstitution = 3;
			raceMinimumCharisma = 8;
			raceMinimumDexterity = 6;
			break;
		case "Dwarf":
			raceMinimumStrength = 4;
			raceMinimumIntelligence = 3;
			raceMinimumWisdom = 6;
			raceMinimumConstitution = 4;
			raceMinimumCharisma = 2;
			raceMinimumDexterity = 4;
			break;
		case "Ogre":
			raceMinimumStrength = 8;
			raceMinimumIntelligence = 2;
			raceMinimumWisdom = 2;
			raceMinimumConstitution = 10;
			raceMinimumCharisma = 4;
			raceMinimumDexterity = 5;
			break;
		case "Morloch":
			raceMinimumStrength = 7;
			raceMinimumIntelligence = 4;
			raceMinimumWisdom = 4;
			raceMinimumConstitution = 3;
			raceMinimumCharisma = 2;
			raceMinimumDexterity = 4;
			break;
		case "Osiri":
			raceMinimumStrength = 4;
			raceMinimumIntelligence = 4;
			raceMinimumWisdom = 3;
			raceMinimumConstitution = 6;
			raceMinimumCharisma = 4;
			raceMinimumDexterity = 10;
			break;
		case "Troll":
			raceMinimumStrength = 8;
			raceMinimumIntelligence = 4;
			raceMinimumWisdom = 2;
			raceMinimumConstitution = 5;
			raceMinimumCharisma = 2;
			raceMinimumDexterity = 7;
		break;
		}
		//take points happens here
		int takenStrengthPoints = players[chNr].Strength;
		
		// The old value is kept first so the real loss can be reported. If subtracting 5 would go
		// below the minimum, the stat is set to the minimum and the loss is the old value minus
		// the minimum. For example, an Elf with Strength 5 ends at 2 and reports 3 lost. A stat
		// already below the minimum is raised to it, and the reported loss is then negative.
		players[chNr].Strength-=5;
		if (players[chNr].Strength<raceMinimumStrength) {
			takenStrengthPoints -= raceMinimumStrength;
			players[chNr].Strength = raceMinimumStrength;
		}
		else {
			takenStrengthPoints=5;
		}
	
		int takenIntelligencePoints = players[chNr].Intelligence;
		
		// Intelligence follows the same clamp-and-report rule as Strength, against the race's
		// intelligence minimum.
		players[chNr].Intelligence-=5;
		if (players[chNr].Intelligence<raceMinimumIntelligence) {
			takenIntelligencePoints -= raceMinimumIntelligence;
			players[chNr].Intelligence = raceMinimumIntelligence;
		}
		else {
			takenIntelligencePoints=5;
		}
	
		int takenWisdomPoints = players[chNr].Wisdom;
		
		// Wisdom follows the same clamp-and-report rule, against the race's wisdom minimum.
		players[chNr].Wisdom-=5;
		if (players[chNr].Wisdom<raceMinimumWisdom) {
			takenWisdomPoints -= raceMinimumWisdom;
			players[chNr].Wisdom = raceMinimumWisdom;
		}
		else {
			takenWisdomPoints=5;
		}
	
		int takenConstitutionPoints = players[chNr].Constitution;
		
		// Constitution follows the same rule. Lowering it here also lowers the success chance that
		// RessurectionFailed computes for later attempts.
		players[chNr].Constitution-=5;
		if (players[chNr].Constitution<raceMinimumConstitution) {
			takenConstitutionPoints -= raceMinimumConstitution;
			players[chNr].Constitution = raceMinimumConstitution;
		}
		else {
			takenConstitutionPoints=5;
		}
	
		
		int takenCharismaPoints = players[chNr].Charisma;
		
		// Charisma follows the same clamp-and-report rule, against the race's charisma minimum.
		players[chNr].Charisma-=5;
		if (players[chNr].Charisma<raceMinimumCharisma) {
			takenCharismaPoints -= raceMinimumCharisma;
			players[chNr].Charisma = raceMinimumCharisma;
		}
		else {
			takenCharismaPoints=5;
		}
	
		int takenDexterityPoints = players[chNr].Dexterity;
		
		// Dexterity follows the same clamp-and-report rule, against the race's dexterity minimum.
		players[chNr].Dexterity-=5;
		if (players[chNr].Dexterity<raceMinimumDexterity) {
			takenDexterityPoints -= raceMinimumDexterity;
			players[chNr].Dexterity = raceMinimumDexterity;
		}
		else {
			takenDexterityPoints=5;
		}
	
		//LIFE!!
		int takenLifePoints = (int)(players[chNr].Life*0.1f);
		// Ten percent of maximum life is cut and truncated: Life 57 loses 5 and becomes 52.
		// CurrentLife is then set to the new maximum, so the character comes back at full health.
		players[chNr].Life -= takenLifePoints;
		players[chNr].CurrentLife = players[chNr].Life;
	
		//AGE!!
		players[chNr].Age += (10*365);
	
		// The results are written before they are shown. Each text reports the loss computed
		// above, not a fixed 5.
		ressurectionFailedText.text = "There are complications!";
		//str
		strComplicationText.text = "Strentgh lost: "+takenStrengthPoints;
		//int
		intComplicationText.text = "Intelligence lost: "+takenIntelligencePoints;
		//wis
		wisComplicationText.text = "Wisdom lost: "+takenWisdomPoints;
		//const
		constComplicationText.text = "Constitution lost: "+takenConstitutionPoints;
		//cha
		chaComplicationText.text = "Charisma lost: "+takenCharismaPoints;
		//dex
		dexComplicationText.text = "Dexterity lost: "+takenDexterityPoints;
		//life
		lifeComplicationText.text = "Life lost: "+takenLifePoints;
		//shows that stuff
		strComplicationText.gameObject.SetActive(true);
		// The age text is activated with the others, but its text is not set in this method.
		intComplicationText.gameObject.SetActive(true);
		wisComplicationText.gameObject.SetActive(true);
		constComplicationText.gameObject.SetActive(true);
		chaComplicationText.gameObject.SetActive(true);
		dexComplicationText.gameObject.SetActive(true);
		lifeComplicationText.gameObject.SetActive(true);
		ageComplicationText.gameObject.SetActive(true);
		
		// The message box is activated last, after all its texts are filled in.
		RessFailedMessageBox.SetActive(true);
	}
}
