/*
 * Drives the guild-selection screen of party creation. On load it reads the current party and
 * character slot from PreviewLabs.PlayerPrefs, makes Nomad the default guild, and greys out the
 * guilds that the stored race and alignment forbid. Update turns Escape presses and 2D raycast
 * clicks on named colliders into pressed-button feedback, then starts WaitLittleTime with an
 * option code, which runs the action one short delay later. UncheckOthersWithout keeps a single
 * guild selected. Saving writes the chosen guild, life per level and experience modifier under
 * Party{n}_Char{m}_ keys, flushes, and loads either "New" for another character or "Town" to
 * finish.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class New4GuildsMenuControllerScript : MonoBehaviour 
{
	public AudioClip clickAudio;
	
	public RectTransform helpPanel;

	/// <summary>
	/// Each guild has an unpressed object and a pressed object that are swapped on selection. Every
	/// guild except Nomad also has a "not available" object and a text mesh that Awake turns gray.
	/// Update and UncheckOthersWithout test the activeSelf of these objects to tell whether a guild
	/// can be clicked.
	/// </summary>
	public GameObject nomad;
	public GameObject nomadClicked;
	
	public GameObject warrior;
	public GameObject warriorClicked;
	public GameObject warriorNotAvailable;
	public TextMesh warriorNotAvailable3DText;
	
	public GameObject paladin;
	public GameObject paladinClicked;
	public GameObject paladinNotAvailable;
	public TextMesh paladinNotAvailable3DText;
	
	public GameObject ninja;
	public GameObject ninjaClicked;
	public GameObject ninjaNotAvailable;
	public TextMesh ninjaNotAvailable3DText;
	
	public GameObject druid;
	public GameObject druidClicked;
	public GameObject druidNotAvailable;
	public TextMesh druidNotAvailable3DText;
	
	public GameObject seeker;
	public GameObject seekerClicked;
	public GameObject seekerNotAvailable;
	public TextMesh seekerNotAvailable3DText;
	
	public GameObject thief;
	public GameObject thiefClicked;
	public GameObject thiefNotAvailable;
	public TextMesh thiefNotAvailable3DText;
	
	public GameObject barbarian;
	public GameObject barbarianClicked;
	public GameObject barbarianNotAvailable;
	public TextMesh barbarianNotAvailable3DText;
	
	public GameObject mage;
	public GameObject mageClicked;
	public GameObject mageNotAvailable;
	public TextMesh mageNotAvailable3DText;
	
	public GameObject shaman;
	public GameObject shamanClicked;
	public GameObject shamanNotAvailable;
	public TextMesh shamanNotAvailable3DText;
	
	public GameObject warlock;
	public GameObject warlockClicked;
	public GameObject warlockNotAvailable;
	public TextMesh warlockNotAvailable3DText;
	
	public GameObject priest;
	public GameObject priestClicked;
	public GameObject priestNotAvailable;
	public TextMesh priestNotAvailable3DText;
	
	public GameObject helpQuad;
	public GameObject helpClicked;
	
	public GameObject backQuad;
	public GameObject backClicked;
	
	public GameObject doneQuad;
	public GameObject doneClicked;
	
	public TextMesh numberOfChar;
	
	public GameObject addNewChar;
	public GameObject addNewCharClicked;
	public TextMesh addNewChar3DText;
	
	/// <summary>
	/// A modal box shown after Done when fewer than four characters exist. Yes saves and goes to
	/// Town, No just closes it.
	/// </summary>
	public GameObject confirmationMessageBox;
	public GameObject yesButton;
	public GameObject yesButtonClicked;
	public GameObject noButton;
	public GameObject noButtonClicked;
	
	/// <summary>
	/// A modal box that Escape or the OK button closes. While it is active, a click elsewhere also
	/// closes it.
	/// </summary>
	public GameObject warningMessageBox;
	public GameObject okWarningButton;
	public GameObject okWarningButtonClicked;
	
	//-------------------------------------------------------
	
	Ray ray;
	/// <summary>
	/// Holds the latest 2D raycast result, overwritten on each mouse press in Update.
	/// </summary>
	RaycastHit2D hit;
	
	/// <summary>
	/// The party index from the "Party" key. It is concatenated into every key read or written,
	/// e.g. party 2 gives "Party2_Char0_Life".
	/// </summary>
	int party;
	/// <summary>
	/// The slot of the character being created, read from Party{n}_CharacterNumber. Values 0 to 3
	/// select the label, the race and alignment keys, and the Char0..Char3 keys used when saving.
	/// </summary>
	int CharacterNumber = 0;
	/// <summary>
	/// The index in thisCharGuilds of the one selected guild, from 0 for Nomad up to 11 for Priest.
	/// The old slot is cleared through this index before a new guild is written.
	/// </summary>
	int guildChoosen = 0;
	
	/// <summary>
	/// Exactly one entry holds a guild name and the rest are empty, which is how the save loops
	/// find the DefaultGuild index.
	/// </summary>
	string [] thisCharGuilds = new string[12]; // this [] will only contain guildNames NO their levels
	
	/// <summary>
	/// True while the help panel is hidden. Mouse clicks in Update are only processed while it is
	/// true, and Escape closes the panel first.
	/// </summary>
	bool helpPanelOff = true;
	
	string thisCharRace;
	string	thisCharAlignment;
	/// <summary>
	/// Set together with guildExperianceModifier whenever a guild is picked, and saved as
	/// LifeGainedOnLevelUp / GuildExperianceModifier for the slot.
	/// </summary>
	int lifeGainedOnLevelUp = 0;
	float guildExperianceModifier = 0;
	int thisCharStrength = 0;
	int thisCharIntelligence = 0;
	int thisCharWisdom = 0;
	int thisCharConstitution = 0;
	int thisCharCharisma = 0;
	int thisCharDexterity = 0;
	
	/// <summary>
	/// Cached in Awake and used as the point where every click sound plays.
	/// </summary>
	Vector3 thisTransformPosition = new Vector3(0,0,0);
	float soundVolume = 0;
	bool soundOn = false;
	
	//----------------------------------------------
	//--------------------------------- Awake --------
	//----------------------------------------------
	
	void Awake()
	{
		// Sound settings are read once here, so the volume and the on/off state stay fixed for as
		// long as this screen is open.
		soundVolume = PreviewLabs.PlayerPrefs.GetFloat("SoundVolume");
		soundOn = PreviewLabs.PlayerPrefs.GetBool("SoundOn");
		helpPanelOff = true;
		thisTransformPosition = transform.position;

		party = PreviewLabs.PlayerPrefs.GetInt("Party");
		// The key is built from the party index, e.g. party 1 reads "Party1_CharacterNumber".
		CharacterNumber = PreviewLabs.PlayerPrefs.GetInt("Party"+party+"_CharacterNumber");
			
		// At three or more characters, the add-character button and its label are deactivated, so
		// the raycast cannot hit them and only Done remains.
		if(CharacterNumber >=3)
		{
			addNewChar.SetActive(false);
			addNewChar3DText.gameObject.SetActive(false);
		}

		// Picks the label and the race/alignment keys for the current slot, e.g. slot 2 shows
		// "Third Char" and reads "_PlayerRace2" and "_Alignment2".
		if(CharacterNumber ==0)
		{
			numberOfChar.text = "First Char";
			thisCharRace = PreviewLabs.PlayerPrefs.GetString("Party"+party+"_PlayerRace0");
			thisCharAlignment = PreviewLabs.PlayerPrefs.GetString("Party"+party+"_Alignment0");
		}
		else if(CharacterNumber ==1)
		{
			numberOfChar.text = "Second Char";
			thisCharRace = PreviewLabs.PlayerPrefs.GetString("Party"+party+"_PlayerRace1");
			thisCharAlignment = PreviewLabs.PlayerPrefs.GetString("Party"+party+"_Alignment1");
		}
		else if(CharacterNumber ==2)
		{
			numberOfChar.text = "Third Char";
			thisCharRace = PreviewLabs.PlayerPrefs.GetString("Party"+party+"_PlayerRace2");
			thisCharAlignment = PreviewLabs.PlayerPrefs.GetString("Party"+party+"_Alignment2");
		}
		else if(CharacterNumber ==3)
		{
			numberOfChar.text = "Fourth Char";
			thisCharRace = PreviewLabs.PlayerPrefs.GetString("Party"+party+"_PlayerRace3");
			thisCharAlignment = PreviewLabs.PlayerPrefs.GetString("Party"+party+"_Alignment3");
		}

		// Clears every slot before seeding Nomad at index 0, so the save loops see only one
		// non-empty guild.
		for(int k =0; k<thisCharGuilds.Length;k++)
		{
			thisCharGuilds[k] = string.Empty;
		}
		guildChoosen = 0;
		thisCharGuilds[0] = "Nomad";
		lifeGainedOnLevelUp = 5;
		guildExperianceModifier = 1.0f;

		// Race restrictions come first and alignment restrictions follow. Each block only disables
		// guilds and never re-enables them, so the two sets add up. For example, an Elf with a
		// Good alignment loses Paladin and Barbarian from race plus Thief, Ninja and Warlock from
		// alignment. No branch here disables Nomad, Seeker or Priest.
		if(thisCharRace == "Elf")
		{
			// Hiding the unpressed object stops the guild from being selected in Update, because
			// each guild click checks activeSelf. The active "not available" object also keeps
			// UncheckOthersWithout from re-showing it.
			paladinNotAvailable.SetActive(true); paladin.SetActive(false);
			paladinNotAvailable3DText.color = Color.gray;
			barbarianNotAvailable.SetActive(true); barbarian.SetActive(false);
			barbarianNotAvailable3DText.color = Color.gray;
		}
		else if(thisCharRace == "Giant")
		{
			ninjaNotAvailable.SetActive(true); ninja.SetActive(false);
			ninjaNotAvailable3DText.color = Color.gray;
			druidNotAvailable.SetActive(true); druid.SetActive(false);
			druidNotAvailable3DText.color = Color.gray;
			thiefNotAvailable.SetActive(true); thief.SetActive(false);
			thiefNotAvailable3DText.color = Color.gray;
			mageNotAvailable.SetActive(true); mage.SetActive(false);
			mageNotAvailable3DText.color = Color.gray;
			warlockNotAvailable.SetActive(true); warlock.SetActive(false);
			warlockNotAvailable3DText.color = Color.gray;
		}
		else if(thisCharRace == "Gnome")
		{
			paladinNotAvailable.SetActive(true); paladin.SetActive(false);
			paladinNotAvailable3DText.color = Color.gray;
			druidNotAvailable.SetActive(true); druid.SetActive(false);
			druidNotAvailable3DText.color = Color.gray;
			barbarianNotAvailable.SetActive(true); barbarian.SetActive(false);
			barbarianNotAvailable3DText.color = Color.gray;
		}
		else if(thisCharRace == "Dwarf")
		{
			ninjaNotAvailable.SetActive(true); ninja.SetActive(false);
			ninjaNotAvailable3DText.color = Color.gray;
			druidNotAvailable.SetActive(true); druid.SetActive(false);
			druidNotAvailable3DText.color = Color.gray;
			mageNotAvailable.SetActive(true); mage.SetActive(false);
			mageNotAvailable3DText.color = Color.gray;
			warlockNotAvailable.SetActive(true); warlock.SetActive(false);
			warlockNotAvailable3DText.color = Color.gray;
		}
		else if(thisCharRace == "Ogre")
		{
			paladinNotAvailable.SetActive(true); paladin.SetActive(false);
			paladinNotAvailable3DText.color = Color.gray;
			ninjaNotAvailable.SetActive(true); ninja.SetActive(false);
			ninjaNotAvailable3DText.color = Color.gray;
			thiefNotAvailable.SetActive(true); thief.SetActive(false);
			thiefNotAvailable3DText.color = Color.gray;
			mageNotAvailable.SetActive(true); mage.SetActive(false);
			mageNotAvailable3DText.color = Color.gray;
			warlockNotAvailable.SetActive(true); warlock.SetActive(false);
			warlockNotAvailable3DText.color = Color.gray;
		}
		else if(thisCharRace == "Morloch")
		{
			paladinNotAvailable.SetActive(true); paladin.SetActive(false);
			paladinNotAvailable3DText.color = Color.gray;
			druidNotAvailable.SetActive(true); druid.SetActive(false);
			druidNotAvailable3DText.color = Color.gray;
		}
		else if(thisCharRace == "Osiri")
		{
			warriorNotAvailable.SetActive(true); warrior.SetActive(false);
			warriorNotAvailable3DText.color = Color.gray;
			paladinNotAvailable.SetActive(true); paladin.SetActive(false);
			paladinNotAvailable3DText.color = Color.gray;
			ninjaNotAvailable.SetActive(true); ninja.SetActive(false);
			ninjaNotAvailable3DText.color = Color.gray;
			barbarianNotAvailable.SetActive(true); barbarian.SetActive(false);
			barbarianNotAvailable3DText.color = Color.gray;
		}
		else if(thisCharRace == "Troll")
		{
			paladinNotAvailable.SetActive(true); paladin.SetActive(false);
			paladinNotAvailable3DText.color = Color.gray;
		}

		// Alignment adds to whatever the race block above already disabled. An alignment that
		// matches none of the three strings adds no restriction.
		if(thisCharAlignment == "Good")
		{
			thiefNotAvailable.SetActive(true); thief.SetActive(false);
			thiefNotAvailable3DText.color = Color.gray;
			ninjaNotAvailable.SetActive(true); ninja.SetActive(false);
			ninjaNotAvailable3DText.color = Color.gray;
			warlockNotAvailable.SetActive(true); warlock.SetActive(false);
			warlockNotAvailable3DText.color = Color.gray;
		}
		else if(thisCharAlignment == "Neutral")
		{
			paladinNotAvailable.SetActive(true); paladin.SetActive(false);
			paladinNotAvailable3DText.color = Color.gray;
			mageNotAvailable.SetActive(true); mage.SetActive(false);
			mageNotAvailable3DText.color = Color.gray;
		}
		else if(thisCharAlignment == "Evil")
		{
			paladinNotAvailable.SetActive(true); paladin.SetActive(false);
			paladinNotAvailable3DText.color = Color.gray;
			druidNotAvailable.SetActive(true); druid.SetActive(false);
			druidNotAvailable3DText.color = Color.gray;
			shamanNotAvailable.SetActive(true); shaman.SetActive(false);
			shamanNotAvailable3DText.color = Color.gray;
		}
	}
	

    void Update()
    {
    	// Escape closes one layer at a time: the help panel first, then the warning box. Only when
    	// neither is open does it flush saved prefs and return to the "New3Stats" scene.
    	if(Input.GetKeyDown(KeyCode.Escape))
    	{
    		if(!helpPanelOff)
    		{
    			helpPanelOff = true;
    			helpPanel.gameObject.SetActive(false);
    		}
    		else if(warningMessageBox.activeSelf == true)
    		{
    			okWarningButton.SetActive(true);
    			okWarningButtonClicked.SetActive(false);
    			warningMessageBox.SetActive(false);
    		}
    		else
    		{
				PreviewLabs.PlayerPrefs.Flush();
				
				Application.LoadLevel("New3Stats");
			}
    	}
    
		// While the help panel is open, clicks are ignored here, and the panel is closed through
		// Escape or ReturnFromHelpPnel.
		if(helpPanelOff && Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// The 2D raycast starts at the camera ray origin and runs along its direction for a
			// distance of 16. Only colliders within that range register.
			hit = Physics2D.Raycast(ray.origin,ray.direction,16);
			
			// The name checks below are separate if statements rather than an else chain, so one
			// click is tested against all of them. A click that only closes a message box still
			// reaches the later checks.
			if(hit.collider != null)
			{
				if(warningMessageBox.activeSelf == true)
				{
					// The pressed sprite is shown now, and option 7 of WaitLittleTime restores the
					// button and closes the box after the delay.
					if(hit.collider.gameObject.name == "OKWarningButton")
					{
						if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						okWarningButtonClicked.SetActive(true);
						okWarningButton.SetActive(false);
						StartCoroutine(WaitLittleTime(7));
					}
					else
					{
						warningMessageBox.SetActive(false);
					}
				}
				
				if(confirmationMessageBox.activeSelf == true)
				{
					// Yes and No each show a pressed sprite and defer their action to
					// WaitLittleTime options 5 and 6. Clicking any other collider dismisses the
					// box at once.
					if(hit.collider.gameObject.name == "YesConfirmationButton")
					{
						if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						yesButtonClicked.SetActive(true);
						yesButton.SetActive(false);
						StartCoroutine(WaitLittleTime(5));
					}
					else if(hit.collider.gameObject.name == "NoConfirmationButton")
					{
						if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						noButtonClicked.SetActive(true);
						noButton.SetActive(false);
						StartCoroutine(WaitLittleTime(6));
					}
					else
					{
						confirmationMessageBox.SetActive(false);
					}
				}
				
				// Leaves without the delay or sound that the Back button uses, but flushes and
				// loads the same "New3Stats" scene.
				if(hit.collider.gameObject.name == "FrameXClose")
				{
					PreviewLabs.PlayerPrefs.Flush();
					
					Application.LoadLevel("New3Stats");
				}
				
				if(hit.collider.gameObject.name == "BackQuad")
				{
					if(soundOn)
					{
						AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
					}
					backClicked.SetActive(true);
					backQuad.SetActive(false);
					StartCoroutine(WaitLittleTime(1));
				}
				
				// Option 2 decides what Done does. It saves at once for the fourth character and
				// asks for confirmation otherwise.
				if(hit.collider.gameObject.name == "DoneQuad")
				{
					if(soundOn)
					{
						AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
					}
					doneClicked.SetActive(true);
					doneQuad.SetActive(false);
					StartCoroutine(WaitLittleTime(2));
				}
				
				// Option 3 saves this character into its slot, increments the party count and
				// reloads the "New" scene.
				if(hit.collider.gameObject.name == "AddNewCharQuad")
				{
					if(soundOn)
					{
						AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
					}
					addNewCharClicked.SetActive(true);
					addNewChar.SetActive(false);
					StartCoroutine(WaitLittleTime(3));
				}
				
				if(hit.collider.gameObject.name == "HelpQuad")
				{
					if(soundOn)
					{
						AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
					}
					helpClicked.SetActive(true);
					helpQuad.SetActive(false);
					StartCoroutine(WaitLittleTime(4));
				}
				
				// Each guild block follows the same pattern. It only acts if the unpressed object
				// is active, which rules out guilds greyed out in Awake and the guild that is
				// already selected. It then swaps in the pressed sprite, resets every other guild,
				// and moves the name from the old slot to the guild's own fixed index.
				if(hit.collider.gameObject.name == "NomadQuad")
				{
					if(nomad.activeSelf == true)
					{
						if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						nomadClicked.SetActive(true);
						nomad.SetActive(false);
						UncheckOthersWithout("Nomad");
						
						// The old slot must be emptied before guildChoosen changes, since the
						// index is then lost. For example, going from Warrior (slot 1) to Nomad
						// clears slot 1 and writes slot 0.
						thisCharGuilds[guildChoosen] = string.Empty;
						guildChoosen = 0;
						thisCharGuilds[guildChoosen] = "Nomad";
						lifeGainedOnLevelUp = 5;
						guildExperianceModifier = 1.0f;	
					}
				}
				
				if(hit.collider.gameObject.name == "WarriorQuad")
				{
					if(warrior.activeSelf == true)
					{
						if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						warriorClicked.SetActive(true);
						warrior.SetActive(false);
						UncheckOthersWithout("Warrior");
						
						// Warrior uses slot 1, with 6 life per level and a 2.0 experience
						// modifier.
						thisCharGuilds[guildChoosen] = string.Empty;
						guildChoosen = 1;
						thisCharGuilds[guildChoosen] = "Warrior";
						lifeGainedOnLevelUp = 6;
						guildExperianceModifier = 2.0f;
					}
				}
				
				if(hit.collider.gameObject.name == "PaladinQuad")
				{
					if(paladin.activeSelf == true)
					{
						if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						paladinClicked.SetActive(true);
						paladin.SetActive(false);
						UncheckOthersWithout("Paladin");
						
						// Paladin uses slot 2, with 5 life per level and a 2.375 modifier.
						thisCharGuilds[guildChoosen] = string.Empty;
						guildChoosen = 2;
						thisCharGuilds[guildChoosen] = "Paladin";
						lifeGainedOnLevelUp = 5;
						guildExperianceModifier = 2.375f;
					}
				}
				
				if(hit.collider.gameObject.name == "NinjaQuad")
				{
					if(ninja.activeSelf == true)
					{
						if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						ninjaClicked.SetActive(true);
						ninja.SetActive(false);
						UncheckOthersWithout("Ninja");
						
						// Ninja uses slot 3, with 4 life per level and a 2.625 modifier. Druid
						// shares these numbers.
						thisCharGuilds[guildChoosen] = string.Empty;						
						guildChoosen = 3;
						thisCharGuilds[guildChoosen] = "Ninja";
						lifeGainedOnLevelUp = 4;
						guildExperianceModifier = 2.625f;
					}
				}
					
				if(hit.collider.gameObject.name == "DruidQuad")
				{
					if(druid.activeSelf == true)
					{
						if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						druidClicked.SetActive(true);
						druid.SetActive(false);
						UncheckOthersWithout("Druid");
						
						thisCharGuilds[guildChoosen] = string.Empty;
						guildChoosen = 4;
						thisCharGuilds[guildChoosen] = "Druid";
						lifeGainedOnLevelUp = 4;
						guildExperianceModifier = 2.625f;
					}
				}
				
				if(hit.collider.gameObject.name == "SeekerQuad")
				{
					if(seeker.activeSelf == true)
					{
						if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						seekerClicked.SetActive(true);
						seeker.SetActive(false);
						UncheckOthersWithout("Seeker");
						
						// Seeker uses slot 5, with 4 life per level and a 2.25 modifier. Barbarian
						// shares these numbers.
						thisCharGuilds[guildChoosen] = string.Empty;
						guildChoosen = 5;
						thisCharGuilds[guildChoosen] = "Seeker";
						lifeGainedOnLevelUp = 4;
						guildExperianceModifier = 2.25f;
					}
				}
					
				if(hit.collider.gameObject.name == "ThiefQuad")
				{
					if(thief.activeSelf == true)
					{
						if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						thiefClicked.SetActive(true);
						thief.SetActive(false);
						UncheckOthersWithout("Thief");
						
						// Thief uses slot 6, with 3 life per level and a 1.875 modifier.
						thisCharGuilds[guildChoosen] = string.Empty;
						guildChoosen = 6;
						thisCharGuilds[guildChoosen] = "Thief";
						lifeGainedOnLevelUp = 3;
						guildExperianceModifier = 1.875f;
					}
				}
				
				if(hit.collider.gameObject.name == "BarbarianQuad")
				{
					if(barbarian.activeSelf == true)
					{
						if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						barbarianClicked.SetActive(true);
						barbarian.SetActive(false);
						UncheckOthersWithout("Barbarian");
						
						thisCharGuilds[guildChoosen] = string.Empty;
						guildChoosen = 7;
						thisCharGuilds[guildChoosen] = "Barbarian";
						lifeGainedOnLevelUp = 4;
						guildExperianceModifier = 2.25f;
					}
				}
					
				if(hit.collider.gameObject.name == "MageQuad")
				{
					if(mage.activeSelf == true)
					{
						if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						mageClicked.SetActive(true);
						mage.SetActive(false);
						UncheckOthersWithout("Mage");
						
						// For example, switching from Warrior to Mage empties slot 1, writes
						// "Mage" into slot 8, and sets life per level to 3 and the modifier to
						// 3.375.
						thisCharGuilds[guildChoosen] = string.Empty;
						guildChoosen = 8;
						thisCharGuilds[guildChoosen] = "Mage";
						lifeGainedOnLevelUp = 3;
						guildExperianceModifier = 3.375f;
					}
				}
				
				if(hit.collider.gameObject.name == "ShamanQuad")
				{
					if(shaman.activeSelf == true)
					{
						if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						shamanClicked.SetActive(true);
						shaman.SetActive(false);
						UncheckOthersWithout("Shaman");
						
						// Shaman uses slot 9, with 2 life per level and a 3.375 modifier.
						thisCharGuilds[guildChoosen] = string.Empty;
						guildChoosen = 9;
						thisCharGuilds[guildChoosen] = "Shaman";
						lifeGainedOnLevelUp = 2;
						guildExperianceModifier = 3.375f;
					}
				}
				
				if(hit.collider.gameObject.name == "WarlockQuad")
				{
					if(warlock.activeSelf == true)
					{
						if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						warlockClicked.SetActive(true);
						warlock.SetActive(false);
						UncheckOthersWithout("Warlock");
						
						// Warlock uses slot 10, with 2 life per level and a 3.75 modifier.
						thisCharGuilds[guildChoosen] = string.Empty;
						guildChoosen = 10;
						thisCharGuilds[guildChoosen] = "Warlock";
						lifeGainedOnLevelUp = 2;
						guildExperianceModifier = 3.75f;
					}
				}
				
				if(hit.collider.gameObject.name == "PriestQuad")
				{
					if(priest.activeSelf == true)
					{
						if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						priestClicked.SetActive(true);
						priest.SetActive(false);
						UncheckOthersWithout("Priest");
						
						// Priest uses slot 11, with 2 life per level and a 4.0 modifier, the
						// highest experience modifier of the twelve.
						thisCharGuilds[guildChoosen] = string.Empty;
						guildChoosen = 11;
						thisCharGuilds[guildChoosen] = "Priest";
						lifeGainedOnLevelUp = 2;
						guildExperianceModifier = 4f;
					}
				}
			}
		}
    }
    
    //------------------------------------------------
    //----------------------- UncheckOthersWithout -------
    //------------------------------------------------
    
    void UncheckOthersWithout(string guildName)
    {
    	// Restores the unpressed look of every guild except the named one. A guild whose "not
    	// available" object is active is skipped, so a greyed guild stays hidden. Nomad has no
    	// such object, so it is restored whenever another guild is picked.
    	if(guildName != "Nomad")
    	{
    		nomad.SetActive(true);
    		nomadClicked.SetActive(false);	
    	}
    	if(guildName != "Warrior" && warriorNotAvailable.activeSelf == false)
    	{
    		warrior.SetActive(true);
    		warriorClicked.SetActive(false);	
    	}
    	if(guildName != "Paladin" && paladinNotAvailable.activeSelf == false)
    	{
    		paladin.SetActive(true);
    		paladinClicked.SetActive(false);	
    	}
    	if(guildName != "Ninja" && ninjaNotAvailable.activeSelf == false)
    	{
    		ninja.SetActive(true);
    		ninjaClicked.SetActive(false);	
    	}
    	if(guildName != "Druid" && druidNotAvailable.activeSelf == false)
    	{
    		druid.SetActive(true);
    		druidClicked.SetActive(false);	
    	}
    	if(guildName != "Seeker" && seekerNotAvailable.activeSelf == false)
    	{
    		seeker.SetActive(true);
    		seekerClicked.SetActive(false);	
    	}
    	if(guildName != "Thief" && thiefNotAvailable.activeSelf == false)
    	{
    		thief.SetActive(true);
    		thiefClicked.SetActive(false);	
    	}
    	if(guildName != "Barbarian" && barbarianNotAvailable.activeSelf == false)
    	{
    		barbarian.SetActive(true);
    		barbarianClicked.SetActive(false);	
    	}
    	if(guildName != "Mage" && mageNotAvailable.activeSelf == false)
    	{
    		mage.SetActive(true);
    		mageClicked.SetActive(false);	
    	}
    	if(guildName != "Shaman" && shamanNotAvailable.activeSelf == false)
    	{
    		shaman.SetActive(true);
    		shamanClicked.SetActive(false);	
    	}
    	if(guildName != "Warlock" && warlockNotAvailable.activeSelf == false)
    	{
    		warlock.SetActive(true);
    		warlockClicked.SetActive(false);	
    	}
    	if(guildName != "Priest" && priestNotAvailable.activeSelf == false)
    	{
    		priest.SetActive(true);
    		priestClicked.SetActive(false);	
    	}
    }
    
    //---------------------------------------------
    //-------------------- WaitLittleTime ---
    //---------------------------------------------
    
    IEnumerator WaitLittleTime(int option)
    {
    	// The short wait lets the pressed sprite set just before the call render before the scene
    	// changes or a box opens. The option code then picks the action: 1 Back, 2 Done, 3 add
    	// character, 4 help, 5 Yes, 6 No, 7 warning OK.
    	yield return new WaitForSeconds(0.01f);
    	
    	if(option ==1)
    	{
			PreviewLabs.PlayerPrefs.Flush();
    		Application.LoadLevel("New3Stats");
    	}
    	else if(option ==2) // doneQuad order to save everything
   		{
   			// Slot 3 is the fourth character, so Done saves and goes straight to Town. For earlier
   			// slots, the button is reset and the confirmation box asks first.
   			if(CharacterNumber == 3)
   			{
   				SaveEverythingThenGoToTown();
   			}
   			else
   			{
   				doneQuad.SetActive(true);
				doneClicked.SetActive(false);
				confirmationMessageBox.SetActive(true);
   			}
   		}
   		else if(option ==3) // addNewChar order to save this char then load new scene name New 
   		{
			// Writes the current character's data into its slot's keys, then moves the party count
			// on so that the reloaded "New" scene starts the next character.
			PreviewLabs.PlayerPrefs.SetInt("charNumber",0);
				
			if(CharacterNumber ==0)
			{
				// Writes all twelve guild-name keys, empty ones included, so stale names from an
				// earlier save in this slot are overwritten. DefaultGuild and StartingGuild end up
				// as the index of the single non-empty slot, e.g. 8 for Mage.
				for(int k =0; k <thisCharGuilds.Length;k++)
				{
					PreviewLabs.PlayerPrefs.SetString("Party"+party+"_Char0_GuildName"+k,thisCharGuilds[k]);	
					
					if(thisCharGuilds[k] != string.Empty)
					{
						PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_DefaultGuild",k);											
						PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_StartingGuild",k);											
					}
					
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_Level" + k,1);					
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_CurrentXP" + k,0);
					// The XP threshold is 130 times the slot's race modifier, truncated to int.
					// For example, a modifier of 1.23 gives 159.9, stored as 159.
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_XpNeededToLevelUp" + k,(int)(130 * PreviewLabs.PlayerPrefs.GetFloat("Party"+party+"_RaceModifier0")));
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_PinnedXP" + k,0);												
				}

				// Every new character starts with 15 life, 0 damage, 0 armor and 1500 gold,
				// whatever guild was chosen.
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_Life",15);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_CurrentLife",15);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_DamageMin",0);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_DamageMax",0);																
				PreviewLabs.PlayerPrefs.SetFloat("Party"+party+"_Char0_Gold",1500f);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_LifeGainedOnLevelUp",lifeGainedOnLevelUp);
				PreviewLabs.PlayerPrefs.SetFloat("Party"+party+"_Char0_GuildExperianceModifier",guildExperianceModifier);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_Armor",0);
			}
			else if(CharacterNumber ==1)
			{
				for(int k =0; k <thisCharGuilds.Length;k++)
				{
					PreviewLabs.PlayerPrefs.SetString("Party"+party+"_Char1_GuildName"+k,thisCharGuilds[k]);
					
					if(thisCharGuilds[k] != string.Empty)
					{
						PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_DefaultGuild",k);											
						PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_StartingGuild",k);											
					}
					
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_Level" + k,1);					
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_CurrentXP" + k,0);
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_XpNeededToLevelUp" + k,(int)(130 * PreviewLabs.PlayerPrefs.GetFloat("Party"+party+"_RaceModifier1")));
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_PinnedXP" + k,0);												
				}

				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_Life",15);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_CurrentLife",15);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_DamageMin",0);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_DamageMax",0);																
				PreviewLabs.PlayerPrefs.SetFloat("Party"+party+"_Char1_Gold",1500f);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_LifeGainedOnLevelUp",lifeGainedOnLevelUp);
				PreviewLabs.PlayerPrefs.SetFloat("Party"+party+"_Char1_GuildExperianceModifier",guildExperianceModifier);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_Armor",0);								
			}
			else if(CharacterNumber ==2)
			{
				for(int k =0; k <thisCharGuilds.Length;k++)
				{
					PreviewLabs.PlayerPrefs.SetString("Party"+party+"_Char2_GuildName"+k,thisCharGuilds[k]);
					
					if(thisCharGuilds[k] != string.Empty)
					{
						PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_DefaultGuild",k);											
						PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_StartingGuild",k);											
					}
					
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_Level" + k,1);					
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_CurrentXP" + k,0);
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_XpNeededToLevelUp" + k,(int)(130 * PreviewLabs.PlayerPrefs.GetFloat("Party"+party+"_RaceModifier2")));
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_PinnedXP" + k,0);												
				}

				
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_Life",15);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_CurrentLife",15);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_DamageMin",0);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_DamageMax",0);																
				PreviewLabs.PlayerPrefs.SetFloat("Party"+party+"_Char2_Gold",1500f);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_LifeGainedOnLevelUp",lifeGainedOnLevelUp);
				PreviewLabs.PlayerPrefs.SetFloat("Party"+party+"_Char2_GuildExperianceModifier",guildExperianceModifier);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_Armor",0);
			}
			
			// The incremented count is what the next Awake reads. For example, after saving slot 0
			// the count becomes 1, so the reloaded scene shows "Second Char".
			CharacterNumber++;
			PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_CharacterNumber",CharacterNumber);
		
			// Flushing before LoadLevel writes the pending PreviewLabs.PlayerPrefs changes out
			// before this scene is unloaded.
			PreviewLabs.PlayerPrefs.Flush();
			Application.LoadLevel("New");
   		}
   		else if(option ==4) // helpQuad
   		{
			// Clearing helpPanelOff stops world clicks in Update until the panel is closed again.
			helpPanelOff = false;
			helpQuad.SetActive(true);
    		helpClicked.SetActive(false);
   			helpPanel.gameObject.SetActive(true);
   		}
   		else if(option ==5) // yesButton
   		{
			SaveEverythingThenGoToTown();
   		}
   		else if(option ==6) // noButton
   		{
			noButton.SetActive(true);
			noButtonClicked.SetActive(false);
   			confirmationMessageBox.SetActive(false);
   		}
   		else if(option ==7) // okWarningButton quit warning box message
   		{
			okWarningButton.SetActive(true);
			okWarningButtonClicked.SetActive(false);
   			warningMessageBox.SetActive(false);
   		}
   }
   
   void SaveEverythingThenGoToTown()
   {
   		// Applies the same per-slot save as option 3, but does not increment the party count, and
   		// ends in the "Town" scene. The final else writes Char3 keys for slot 3 and for any other
   		// count above 2.
   		PreviewLabs.PlayerPrefs.SetInt("charNumber",0);
				
			if(CharacterNumber ==0)
			{
				// As in option 3, all twelve guild keys are written and DefaultGuild/StartingGuild
				// take the index of the one named guild.
				for(int k =0; k <thisCharGuilds.Length;k++)
				{
					PreviewLabs.PlayerPrefs.SetString("Party"+party+"_Char0_GuildName"+k,thisCharGuilds[k]);	
					
					if(thisCharGuilds[k] != string.Empty)
					{
						PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_DefaultGuild",k);											
						PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_StartingGuild",k);											
					}
					
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_Level" + k,1);					
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_CurrentXP" + k,0);
					// Uses the same threshold, the slot's race modifier times 130 truncated. For
					// example, a modifier of 1.0 gives 130.
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_XpNeededToLevelUp" + k,(int)(130 * PreviewLabs.PlayerPrefs.GetFloat("Party"+party+"_RaceModifier0")));
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_PinnedXP" + k,0);												
				}

				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_Life",15);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_CurrentLife",15);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_DamageMin",0);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_DamageMax",0);																
				PreviewLabs.PlayerPrefs.SetFloat("Party"+party+"_Char0_Gold",1500f);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_LifeGainedOnLevelUp",lifeGainedOnLevelUp);
				PreviewLabs.PlayerPrefs.SetFloat("Party"+party+"_Char0_GuildExperianceModifier",guildExperianceModifier);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char0_Armor",0);
			}
			else if(CharacterNumber ==1)
			{
				for(int k =0; k <thisCharGuilds.Length;k++)
				{
					PreviewLabs.PlayerPrefs.SetString("Party"+party+"_Char1_GuildName"+k,thisCharGuilds[k]);
					
					if(thisCharGuilds[k] != string.Empty)
					{
						PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_DefaultGuild",k);											
						PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_StartingGuild",k);											
					}
					
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_Level" + k,1);					
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_CurrentXP" + k,0);
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_XpNeededToLevelUp" + k,(int)(130 * PreviewLabs.PlayerPrefs.GetFloat("Party"+party+"_RaceModifier1")));
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_PinnedXP" + k,0);												
				}

				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_Life",15);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_CurrentLife",15);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_DamageMin",0);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_DamageMax",0);																
				PreviewLabs.PlayerPrefs.SetFloat("Party"+party+"_Char1_Gold",1500f);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_LifeGainedOnLevelUp",lifeGainedOnLevelUp);
				PreviewLabs.PlayerPrefs.SetFloat("Party"+party+"_Char1_GuildExperianceModifier",guildExperianceModifier);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char1_Armor",0);		
			}
			else if(CharacterNumber ==2)
			{
				for(int k =0; k <thisCharGuilds.Length;k++)
				{
					PreviewLabs.PlayerPrefs.SetString("Party"+party+"_Char2_GuildName"+k,thisCharGuilds[k]);
					
					if(thisCharGuilds[k] != string.Empty)
					{
						PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_DefaultGuild",k);											
						PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_StartingGuild",k);											
					}
					
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_Level" + k,1);					
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_CurrentXP" + k,0);
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_XpNeededToLevelUp" + k,(int)(130 * PreviewLabs.PlayerPrefs.GetFloat("Party"+party+"_RaceModifier2")));
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_PinnedXP" + k,0);												
				}

				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_Life",15);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_CurrentLife",15);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_DamageMin",0);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_DamageMax",0);																
				PreviewLabs.PlayerPrefs.SetFloat("Party"+party+"_Char2_Gold",1500f);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_LifeGainedOnLevelUp",lifeGainedOnLevelUp);
				PreviewLabs.PlayerPrefs.SetFloat("Party"+party+"_Char2_GuildExperianceModifier",guildExperianceModifier);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char2_Armor",0);
			}
			else
			{
				// Reached for the fourth character, both from Done directly and through the Yes
				// button of the confirmation box.
				for(int k =0; k <thisCharGuilds.Length;k++)
				{
					PreviewLabs.PlayerPrefs.SetString("Party"+party+"_Char3_GuildName"+k,thisCharGuilds[k]);
					
					if(thisCharGuilds[k] != string.Empty)
					{
						PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char3_DefaultGuild",k);											
						PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char3_StartingGuild",k);											
					}
					
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char3_Level" + k,1);					
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char3_CurrentXP" + k,0);
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char3_XpNeededToLevelUp" + k,(int)(130 * PreviewLabs.PlayerPrefs.GetFloat("Party"+party+"_RaceModifier3")));
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char3_PinnedXP" + k,0);												
				}

				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char3_Life",15);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char3_CurrentLife",15);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char3_DamageMin",0);																
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char3_DamageMax",0);																
				PreviewLabs.PlayerPrefs.SetFloat("Party"+party+"_Char3_Gold",1500f);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char3_LifeGainedOnLevelUp",lifeGainedOnLevelUp);
				PreviewLabs.PlayerPrefs.SetFloat("Party"+party+"_Char3_GuildExperianceModifier",guildExperianceModifier);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Char3_Armor",0);
			}
			
			// The flush must come before the scene load, or the writes above may not be persisted.
			PreviewLabs.PlayerPrefs.Flush();
			Application.LoadLevel("Town");
   }
   
   /// <summary>
   /// Closes the help panel with a click sound. It has the same effect as pressing Escape while the
   /// panel is open, and Update resumes handling clicks afterwards.
   /// </summary>
   public void ReturnFromHelpPnel()
   {
   		if(soundOn)
   		{
   			AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
   		}
   		helpPanelOff = true;
   		helpPanel.gameObject.SetActive(false);
   }
}
