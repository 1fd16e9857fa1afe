/*
 * Drives a save-slot screen that lists stored parties three at a time from PlayerPrefs, and lets
 * the player load one, delete one, or move one character into another party. The mode depends on
 * the "AddNewChar" key: above zero, it names the slot of the party that receives a character.
 * Awake reads each listed party's four portraits, names, guilds and levels into flat arrays, and
 * LoadPartyInfo paints three bars from those arrays, starting at selectedScrollContor. Update
 * turns clicks on named buttons into actions, mostly through the WaitALittleTime coroutine.
 * Deleting and moving rewrite per-character keys and the RealPartyNumber_ slot list, then switch
 * scenes.
 */
using UnityEngine;
using System.Collections;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Needs a collider on its own GameObject, because Unity fires OnMouseDown and OnMouseDrag only
/// through one. Bar b's portrait c is wired as party&lt;b+1&gt;Portrait&lt;c+1&gt;, and each
/// portrait has name, guild, level and dead-marker texts.
/// </summary>
public class LoadMenuControllerScript : MonoBehaviour
{
	public AudioClip clickAudio;
	public TextMesh menuTitle;
	/// <summary>
	/// Indexed directly by the stored "_Portrait" number of each character, so every saved portrait
	/// number must be a valid index into this array.
	/// </summary>
	public Material[] portraits;
	/// <summary>
	/// Its active state doubles as a modal flag. While it is shown, Update ignores Delete, Cancel,
	/// Add, Load and the arrows, OnMouseDrag does not scroll, and SetNewSelectedParty and
	/// LoadGameWithSelectedParty do nothing.
	/// </summary>
	public GameObject deleteMessageBox;
	public GameObject deleteNoButton;
	public GameObject deleteNoButtonClicked;
	public GameObject deleteYesButton;
	public GameObject deleteYesButtonClicked;
	/// <summary>
	/// The three visible rows, top to bottom. The index 0..2 is the bar number that
	/// SetNewSelectedParty, DeleteSelectedParty and LoadGameWithSelectedParty take.
	/// </summary>
	public GameObject[] partyBars;
	public GameObject party1Portrait1;
	public TextMesh party1Portrait1Name;
	public TextMesh party1Portrait1Guild;
	public TextMesh party1Portrait1Level;
	public GameObject party1Portrait2;
	public TextMesh party1Portrait2Name;
	public TextMesh party1Portrait2Guild;
	public TextMesh party1Portrait2Level;
	public GameObject party1Portrait3;
	public TextMesh party1Portrait3Name;
	public TextMesh party1Portrait3Guild;
	public TextMesh party1Portrait3Level;
	public GameObject party1Portrait4;
	public TextMesh party1Portrait4Name;
	public TextMesh party1Portrait4Guild;
	public TextMesh party1Portrait4Level;
	/// <summary>
	/// Each dead marker is shown over its portrait when that character's stored "_CurrentLife" is
	/// zero or below. LoadPartyInfo decides this again on every repaint.
	/// </summary>
	public TextMesh party1DeadPortrait1;
	public TextMesh party1DeadPortrait2;
	public TextMesh party1DeadPortrait3;
	public TextMesh party1DeadPortrait4;
	public GameObject party2Portrait1;
	public TextMesh party2Portrait1Name;
	public TextMesh party2Portrait1Guild;
	public TextMesh party2Portrait1Level;
	public GameObject party2Portrait2;
	public TextMesh party2Portrait2Name;
	public TextMesh party2Portrait2Guild;
	public TextMesh party2Portrait2Level;
	public GameObject party2Portrait3;
	public TextMesh party2Portrait3Name;
	public TextMesh party2Portrait3Guild;
	public TextMesh party2Portrait3Level;
	public GameObject party2Portrait4;
	public TextMesh party2Portrait4Name;
	public TextMesh party2Portrait4Guild;
	public TextMesh party2Portrait4Level;
	public TextMesh party2DeadPortrait1;
	public TextMesh party2DeadPortrait2;
	public TextMesh party2DeadPortrait3;
	public TextMesh party2DeadPortrait4;
	public GameObject party3Portrait1;
	public TextMesh party3Portrait1Name;
	public TextMesh party3Portrait1Guild;
	public TextMesh party3Portrait1Level;
	public GameObject party3Portrait2;
	public TextMesh party3Portrait2Name;
	public TextMesh party3Portrait2Guild;
	public TextMesh party3Portrait2Level;
	public GameObject party3Portrait3;
	public TextMesh party3Portrait3Name;
	public TextMesh party3Portrait3Guild;
	public TextMesh party3Portrait3Level;
	public GameObject party3Portrait4;
	public TextMesh party3Portrait4Name;
	public TextMesh party3Portrait4Guild;
	public TextMesh party3Portrait4Level;
	public TextMesh party3DeadPortrait1;
	public TextMesh party3DeadPortrait2;
	public TextMesh party3DeadPortrait3;
	public TextMesh party3DeadPortrait4;
	/// <summary>
	/// selectedFrame highlights a whole bar in load mode. selectedChar highlights a single portrait
	/// in add mode; Awake shows only the one that fits the mode.
	/// </summary>
	public GameObject selectedFrame;
	public GameObject selectedChar;
	/// <summary>
	/// Shown only when no party can be listed. In add mode its text is replaced so that it fits
	/// that mode.
	/// </summary>
	public TextMesh noSavedGamesYetText;
	public GameObject loadButton;
	public GameObject loadButtonClicked;
	public GameObject loadButtonText;
	public GameObject backButton;
	public GameObject backButtonClicked;
	public GameObject backButtonText;
	public GameObject deleteButton;
	public GameObject deleteButtonClicked;
	public GameObject deleteButtonText;
	public GameObject cancelButtonText;
	public GameObject cancelButton;
	public GameObject cancelButtonClicked;
	public GameObject addButton;
	public GameObject addButtonClicked;
	public GameObject addButtonText;
	
	/// <summary>
	/// Each arrow is kept visible only while scrolling in its direction is possible, and Update
	/// checks activeSelf before acting on a click.
	/// </summary>
	public SpriteRenderer upButton;
	public SpriteRenderer downButton;
	
	private Ray ray;
	private RaycastHit2D hit;
	/// <summary>
	/// Number of parties listed on screen. It is the saved slot count in load mode and one less in
	/// add mode, because the receiving party is left out.
	/// </summary>
	private int party;
	/// <summary>
	/// How far the pointer must move vertically, in screen pixels, for one scroll step during a
	/// drag. Awake sets it again to the same 30.
	/// </summary>
	private float dragAmount = 30f;
    /// <summary>
    /// Scratch count of members in the party being read. It is derived as the stored
    /// "_CharacterNumber" plus one, because that key holds the last character index rather than a
    /// count.
    /// </summary>
    private int howManyChars;
    /// <summary>
    /// Flat caches filled once by Awake, each with four entries per listed party. Listed party p,
    /// member c sits at p*4 + c. Missing members hold -1 or "-1".
    /// </summary>
    private int[] pictureInfo;
    private string[] nameInfo;
    private string[] guildInfo;
    private int[] levelInfo;
    /// <summary>
    /// In load mode this is the selected bar, 0..2. In add mode it is the selected portrait, 0..11,
    /// computed as bar*4 + member. Both are relative to the visible bars, not to the full list.
    /// </summary>
    private int selected;
    /// <summary>
    /// Position in the listed parties of the party shown in the top bar. It stays between 0 and
    /// party - 3 because the arrows and drag stop at those ends.
    /// </summary>
    private int selectedScrollContor;
    /// <summary>
    /// Pointer y at the last drag step. Each step resets it, so every further 30 pixels of travel
    /// scrolls once more.
    /// </summary>
    private float cursorPosition;
	/// <summary>
	/// Zero or below means load mode. Above zero, it is the RealPartyNumber_ slot of the party that
	/// will receive the moved character; listing skips that slot and every later slot shifts by
	/// one.
	/// </summary>
	private int addNewChar;
	
	//Sounds
	private float soundVolume;
	private bool soundOn;
	
	/// <summary>
	/// Builds the whole screen from saved state before the first frame. It picks the mode, switches
	/// buttons, colliders and selection components to match, caches display data for every listed
	/// party and paints the first three.
	/// </summary>
	void Awake ()
	{
		// Sound settings are read once here, so changing them elsewhere while this screen is open
		// has no effect on its clicks.
		soundVolume = PlayerPrefs.GetFloat("SoundVolume");
		soundOn = PlayerPrefs.GetBool("SoundOn");	
		
		selected = 0;
		selectedScrollContor = 0;
		dragAmount = 30;
		
		// The count of RealPartyNumber_ slots, which are numbered 1..count. Each slot holds the
		// real party id used inside "Party<id>_" keys, so slot order can change without renaming
		// any party data.
		party = PlayerPrefs.GetInt("RealPartyNumberContor");
		
		addNewChar = PlayerPrefs.GetInt("AddNewChar");
		if(addNewChar > 0)
		{
			// The receiving party is not offered as a source, so one fewer party is listed. With
			// three saved parties, only two appear.
			party--;
			// In add mode each portrait becomes clickable on its own. Colliders are added at
			// runtime and the per-portrait selection component is enabled, while the bar selection
			// components and bar colliders are disabled so clicks reach portraits instead of bars.
			party1Portrait1.AddComponent<BoxCollider2D>();
			party1Portrait2.AddComponent<BoxCollider2D>();
			party1Portrait3.AddComponent<BoxCollider2D>();
			party1Portrait4.AddComponent<BoxCollider2D>();
			party2Portrait1.AddComponent<BoxCollider2D>();
			party2Portrait2.AddComponent<BoxCollider2D>();
			party2Portrait3.AddComponent<BoxCollider2D>();
			party2Portrait4.AddComponent<BoxCollider2D>();
			party3Portrait1.AddComponent<BoxCollider2D>();
			party3Portrait2.AddComponent<BoxCollider2D>();
			party3Portrait3.AddComponent<BoxCollider2D>();
			party3Portrait4.AddComponent<BoxCollider2D>();
			
			party1Portrait1.GetComponent<LoadMenuCharSelection>().enabled = true;
			party1Portrait2.GetComponent<LoadMenuCharSelection>().enabled = true;
			party1Portrait3.GetComponent<LoadMenuCharSelection>().enabled = true;
			party1Portrait4.GetComponent<LoadMenuCharSelection>().enabled = true;
			party2Portrait1.GetComponent<LoadMenuCharSelection>().enabled = true;
			party2Portrait2.GetComponent<LoadMenuCharSelection>().enabled = true;
			party2Portrait3.GetComponent<LoadMenuCharSelection>().enabled = true;
			party2Portrait4.GetComponent<LoadMenuCharSelection>().enabled = true;
			party3Portrait1.GetComponent<LoadMenuCharSelection>().enabled = true;
			party3Portrait2.GetComponent<LoadMenuCharSelection>().enabled = true;
			party3Portrait3.GetComponent<LoadMenuCharSelection>().enabled = true;
			party3Portrait4.GetComponent<LoadMenuCharSelection>().enabled = true;
			
			partyBars[0].GetComponent<LoadMenuPartySelection>().enabled = false;
			partyBars[1].GetComponent<LoadMenuPartySelection>().enabled = false;
			partyBars[2].GetComponent<LoadMenuPartySelection>().enabled = false;
			partyBars[0].GetComponent<BoxCollider2D>().enabled = false;
			partyBars[1].GetComponent<BoxCollider2D>().enabled = false;
			partyBars[2].GetComponent<BoxCollider2D>().enabled = false;
			
			selectedFrame.SetActive(false);
			selectedChar.SetActive(true);
			// Load mode keeps the bar frame visible and the portraits without added colliders, so
			// only whole bars can be picked.
			menuTitle.text = "Add to Party";
		}
		else
		{
			selectedFrame.SetActive(true);
			menuTitle.text = "Load Game";
		}

		// Any listed party means bars, the arrows and the cached arrays are needed. Otherwise the
		// else branch shows the empty-list message.
		if(party > 0)
		{
			noSavedGamesYetText.gameObject.SetActive(false);

			// Add mode swaps Back, Delete and Load for Cancel and Add. In load mode only Delete
			// and Load are turned on here, and Back keeps its scene state.
			if(addNewChar > 0)
			{
				backButton.SetActive(false);
				backButtonClicked.SetActive(false);
				backButtonText.SetActive(false);
				
				deleteButton.SetActive(false);
				deleteButtonClicked.SetActive(false);
				deleteButtonText.SetActive(false);
				loadButton.SetActive(false);
				loadButtonClicked.SetActive(false);
				loadButtonText.SetActive(false);

				cancelButton.SetActive(true);
				cancelButtonText.SetActive(true);
				addButton.SetActive(true);
				addButtonText.SetActive(true);
			}
			else
			{
				deleteButton.SetActive(true);
				deleteButtonText.SetActive(true);
				loadButton.SetActive(true);
				loadButtonText.SetActive(true);
			}
			// Up starts hidden because the list starts at the top. Down is needed only with more
			// than three parties: five parties allow two steps down.
			upButton.gameObject.SetActive(false);
			downButton.gameObject.SetActive(false);
			if(party > 3)
			{
				downButton.gameObject.SetActive(true);
			}
			// In add mode this call returns without effect because of its own guard, so there
			// selection depends on selectedChar alone.
			SetNewSelectedParty(0);
			
			// Sized for every listed party, not just the three visible ones. Scrolling only
			// changes the index into these arrays and does not reread names or guilds.
			pictureInfo = new int[(4 * party)];
			nameInfo = new string[(4 * party)];
			guildInfo = new string[(4 * party)];
			levelInfo = new int[(4 * party)];
			
				for(int i = 0 ; i < party ; i++)
				{
					int currentParty;
					// Maps listed position i to its slot, stepping over the receiving party's
					// slot. Example: addNewChar 2 with three saved parties, so party is 2. i = 0
					// reads slot 1; i = 1 satisfies i >= 1 and reads slot 3, so slot 2 is never
					// listed.
					if(addNewChar > 0 && i >= addNewChar - 1)
					{
						currentParty = PlayerPrefs.GetInt("RealPartyNumber_" + (i + 2));
					}
					else
					{
						currentParty = PlayerPrefs.GetInt("RealPartyNumber_" + (i + 1));
					}
					// "_CharacterNumber" is the last character index, so a stored 2 means three
					// members and members 1 and 2 are read below.
					howManyChars = PlayerPrefs.GetInt("Party" + (currentParty) + "_CharacterNumber") + 1;
				
					//Char 1
					pictureInfo[(i * 4)] = PlayerPrefs.GetInt("Party" + (currentParty) + "_Portrait0");
					nameInfo[(i * 4)] = PlayerPrefs.GetString("Party" + (currentParty) + "_Name0");	

					// Guild name and level are both keyed by the character's default guild index.
					// The bar therefore shows that one guild and its level out of the twelve guild
					// entries a character stores.
					int tempCharDefaultGuild = PlayerPrefs.GetInt("Party" + (currentParty) + "_Char0_DefaultGuild");
					guildInfo[(i * 4)] = PlayerPrefs.GetString("Party" + (currentParty) + "_Char0_GuildName" + tempCharDefaultGuild);
					levelInfo[(i * 4)] = PlayerPrefs.GetInt("Party" + (currentParty) + "_Char0_Level" + tempCharDefaultGuild);
				
					//Char 2
					if(howManyChars >= 2)
					{
						pictureInfo[(i * 4) + 1] = PlayerPrefs.GetInt("Party" + (currentParty) + "_Portrait1");
						nameInfo[(i * 4) + 1] = PlayerPrefs.GetString("Party" + (currentParty) + "_Name1");	
						
						tempCharDefaultGuild = PlayerPrefs.GetInt("Party" + (currentParty) + "_Char1_DefaultGuild");
						guildInfo[(i * 4) + 1] = PlayerPrefs.GetString("Party" + (currentParty) + "_Char1_GuildName" + tempCharDefaultGuild);
						levelInfo[(i * 4) + 1] = PlayerPrefs.GetInt("Party" + (currentParty) + "_Char1_Level" + tempCharDefaultGuild);
									
					} 
					else 
					{
						// Missing members get -1 and "-1" so that every listed party still fills
						// exactly four entries and the p*4 + c indexing holds. LoadPartyInfo hides
						// these portraits instead of drawing the placeholders.
						pictureInfo[(i * 4) + 1] = -1;
						nameInfo[(i * 4) + 1] = "-1";	
						guildInfo[(i * 4) + 1] = "-1";
						levelInfo[(i * 4) + 1] = -1;
					}
					
					//Char 3
					if(howManyChars >= 3)
					{
						pictureInfo[(i * 4) + 2] = PlayerPrefs.GetInt("Party" + (currentParty) + "_Portrait2");
						nameInfo[(i * 4) + 2] = PlayerPrefs.GetString("Party" + (currentParty) + "_Name2");	
						
						tempCharDefaultGuild = PlayerPrefs.GetInt("Party" + (currentParty) + "_Char2_DefaultGuild");
						guildInfo[(i * 4) + 2] = PlayerPrefs.GetString("Party" + (currentParty) + "_Char2_GuildName" + tempCharDefaultGuild);
						levelInfo[(i * 4) + 2] = PlayerPrefs.GetInt("Party" + (currentParty) + "_Char2_Level" + tempCharDefaultGuild);
									
					} 
					else 
					{
						pictureInfo[(i * 4) + 2] = -1;
						nameInfo[(i * 4) + 2] = "-1";	
						guildInfo[(i * 4) + 2] = "-1";
						levelInfo[(i * 4) + 2] = -1;
					}
					
					//Char 4
					if(howManyChars >= 4)
					{
						pictureInfo[(i * 4) + 3] = PlayerPrefs.GetInt("Party" + (currentParty) + "_Portrait3");
						nameInfo[(i * 4) + 3] = PlayerPrefs.GetString("Party" + (currentParty) + "_Name3");	
						
						tempCharDefaultGuild = PlayerPrefs.GetInt("Party" + (currentParty) + "_Char3_DefaultGuild");
						guildInfo[(i * 4) + 3] = PlayerPrefs.GetString("Party" + (currentParty) + "_Char3_GuildName" + tempCharDefaultGuild);
						levelInfo[(i * 4) + 3] = PlayerPrefs.GetInt("Party" + (currentParty) + "_Char3_Level" + tempCharDefaultGuild);
									
					} 
					else 
					{
						pictureInfo[(i * 4) + 3] = -1;
						nameInfo[(i * 4) + 3] = "-1";	
						guildInfo[(i * 4) + 3] = "-1";
						levelInfo[(i * 4) + 3] = -1;
					}

				}
				// Paints the first three listed parties with the list at its top, matching
				// selectedScrollContor's starting value of 0.
				LoadPartyInfo(0);

		}
		else
		{
			// Nothing to list. In load mode the add-mode buttons are hidden. In add mode there is
			// no other party to take a character from, so Back is replaced by Cancel as the way
			// out and the portrait highlight is hidden.
			if(addNewChar <= 0)
			{
				cancelButton.SetActive(false);
				cancelButtonClicked.SetActive(false);
				cancelButtonText.SetActive(false);
				addButton.SetActive(false);
				addButtonClicked.SetActive(false);
				addButtonText.SetActive(false);
			}
			else
			{
				backButton.SetActive(false);
				backButtonClicked.SetActive(false);
				backButtonText.SetActive(false);
				cancelButton.SetActive(true);
				cancelButtonText.SetActive(true);
				noSavedGamesYetText.text = "No other Characters";
				
				selectedChar.SetActive(false);
			}
			
			// Without parties, the bars, frame, arrows, Delete and Load are all hidden so that
			// none of them can be clicked through the raycast in Update.
			partyBars[0].SetActive(false);
			partyBars[1].SetActive(false);
			partyBars[2].SetActive(false);
			
			selectedFrame.SetActive(false);
			upButton.gameObject.SetActive(false);
			downButton.gameObject.SetActive(false);
			noSavedGamesYetText.gameObject.SetActive(true);
			
			deleteButton.SetActive(false);
			deleteButtonText.SetActive(false);
			loadButton.SetActive(false);
			loadButtonText.SetActive(false);
		}
	}
	
	/// <summary>
	/// Runs every frame. It handles Escape, and it handles left clicks by raycasting from the
	/// camera and comparing the hit object's name against each button. Most buttons swap to their
	/// pressed sprite and defer their action to WaitALittleTime.
	/// </summary>
	void Update ()
	{
		// Escape leaves the screen. Add mode clears "AddNewChar" so that the next visit opens in
		// load mode and returns to Town; load mode returns to the main menu. Flush writes pending
		// PlayerPrefs changes before the scene is replaced.
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			if(addNewChar > 0)
			{
				PlayerPrefs.SetInt("AddNewChar", 0);
				PlayerPrefs.Flush();
				Application.LoadLevel("Town");
			}
			else
			{
				PlayerPrefs.Flush();
				Application.LoadLevel("Main_Menu");
			}
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			// Only colliders on layer 10 within 16 units along the camera ray can be hit. Buttons
			// are recognised purely by GameObject name, so renaming a button object silently
			// disconnects its handler.
			int mask = 1 << 10;
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);	
			hit = Physics2D.Raycast(ray.origin, ray.direction, 16.0f, mask);
			
			if(hit.collider != null)
			{			
				// The checks are separate ifs, but every name tested is different, so at most one
				// of these name branches runs per click.
				if(hit.collider.gameObject.name == "BackButton")		
				{			
					if(soundOn)
					{
						AudioSource.PlayClipAtPoint(clickAudio, Camera.main.transform.position, soundVolume);
					}
					backButton.SetActive(false);
					backButtonClicked.SetActive(true);
					
					if(addNewChar > 0)
					{
						PlayerPrefs.SetInt("AddNewChar", 0);
						PlayerPrefs.Flush();
						Application.LoadLevel("Town");

					}
					else
					{
						PlayerPrefs.Flush();
						Application.LoadLevel("Main_Menu");
					}
				}
				
				// Delete only opens the confirmation box, after the coroutine's short delay;
				// nothing is removed until Yes. The bar index in selected is captured now and
				// becomes the bar deleted later.
				if(hit.collider.gameObject.name == "DeleteButton" && !deleteMessageBox.activeSelf)
				{						
					if(soundOn)
					{
						AudioSource.PlayClipAtPoint(clickAudio, Camera.main.transform.position, soundVolume);
					}
					deleteButton.SetActive(false);
					deleteButtonClicked.SetActive(true);
					StartCoroutine(WaitALittleTime(1, selected));
				}
				
				// Cancel and Add are activated only in add mode. Inactive objects' colliders are
				// not hit by the raycast, so these branches cannot fire in load mode.
				if(hit.collider.gameObject.name == "CancelButton" && !deleteMessageBox.activeSelf)
				{						
					if(soundOn)
					{
						AudioSource.PlayClipAtPoint(clickAudio, Camera.main.transform.position, soundVolume);
					}
					cancelButton.SetActive(false);
					cancelButtonClicked.SetActive(true);
					StartCoroutine(WaitALittleTime(4, selected));
				}
				
				if(hit.collider.gameObject.name == "AddButton" && !deleteMessageBox.activeSelf)
				{						
					if(soundOn)
					{
						AudioSource.PlayClipAtPoint(clickAudio, Camera.main.transform.position, soundVolume);
					}
					addButton.SetActive(false);
					addButtonClicked.SetActive(true);
					// In add mode selected holds the portrait index 0..11, which
					// AddSelectedCharToCurrentParty splits into bar and member.
					StartCoroutine(WaitALittleTime(5, selected));
				}
				
				// Yes and No respond only while the box is shown. The box appears only after the
				// Delete coroutine resumes, so the Delete click itself cannot also trigger these
				// branches.
				if(deleteMessageBox.activeSelf)
				{
					if(hit.collider.gameObject.name == "NoButton")
					{					
						if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, Camera.main.transform.position, soundVolume);
						}
					
						deleteNoButton.SetActive(false);
						deleteNoButtonClicked.SetActive(true);
						StartCoroutine(WaitALittleTime(2, selected));
					}
					
					// Yes passes the bar captured in selected. In load mode the deletion ends by
					// reloading this scene.
					if(hit.collider.gameObject.name == "YesButton")
					{
						if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, Camera.main.transform.position, soundVolume);
						}
							
						deleteYesButton.SetActive(false);
						deleteYesButtonClicked.SetActive(true);
						StartCoroutine(WaitALittleTime(3, selected));
					}
				}

				// The frame's close control behaves like Escape, leaving by the same two routes,
				// and plays no click sound.
				if(hit.collider.gameObject.name == "FrameXClose")
				{					
					if(addNewChar > 0)
					{
						PlayerPrefs.SetInt("AddNewChar", 0);
						PlayerPrefs.Flush();
						Application.LoadLevel("Town");
					}
					else
					{
						PlayerPrefs.Flush();
						Application.LoadLevel("Main_Menu");
					}
				}
				
				// Load acts at once instead of through the coroutine, and it also requires the
				// Load button to be visible.
				if(hit.collider.gameObject.name == "LoadButton" && loadButton.activeSelf && !deleteMessageBox.activeSelf)
				{					
					if(soundOn)
					{
						AudioSource.PlayClipAtPoint(clickAudio, Camera.main.transform.position, soundVolume);
					}
					loadButton.SetActive(false);
					loadButtonClicked.SetActive(true);
					LoadGameWithSelectedParty(selected);
				}

				if(hit.collider.gameObject.name == "DownButton" && downButton.gameObject.activeSelf && !deleteMessageBox.activeSelf)
				{						
					if(soundOn)
					{
						AudioSource.PlayClipAtPoint(clickAudio, Camera.main.transform.position, soundVolume);
					}
					// Scrolls one party down the list and repaints all three bars from the cached
					// arrays at the new offset.
					selectedScrollContor ++;
					LoadPartyInfo(selectedScrollContor);
					upButton.gameObject.SetActive(true);
					// After scrolling in add mode, the highlight moves to the first portrait of
					// the same bar, because the old index now points at a different party's
					// member. Example: selected 6 (bar 1, third member) becomes 4.
					if(addNewChar > 0)
					{
						if(selected <= 3)
						{
							SetNewSelectedChar(0);
						}
						else if(selected <= 7)
						{
							SetNewSelectedChar(4);
						}
						else
						{
							SetNewSelectedChar(8);
						}
					}
					
					// Down hides once the last listed party sits in the bottom bar. Example: with
					// 5 parties, scrolling to 2 gives 5 <= 5, so Down hides.
					if(party <= (3 + selectedScrollContor))
					{
						downButton.gameObject.SetActive(false);
					}
				}

				if(hit.collider.gameObject.name == "UpButton" && upButton.gameObject.activeSelf && !deleteMessageBox.activeSelf)
				{						
					if(soundOn)
					{
						AudioSource.PlayClipAtPoint(clickAudio, Camera.main.transform.position, soundVolume);
					}
					// Scrolls one party back up. The Down arrow is shown again because at least
					// one party now lies below the bottom bar.
					selectedScrollContor --;
					LoadPartyInfo(selectedScrollContor);
					downButton.gameObject.SetActive(true);
					if(addNewChar > 0)
					{
						if(selected <= 3)
						{
							SetNewSelectedChar(0);
						}
						else if(selected <= 7)
						{
							SetNewSelectedChar(4);
						}
						else
						{
							SetNewSelectedChar(8);
						}
					}
					
					// Up hides once the first listed party is back in the top bar.
					if(selectedScrollContor <= 0)
					{
						upButton.gameObject.SetActive(false);
					}
				}
				
			}
		}
	}
	
	/// <summary>
	/// Waits 0.05 seconds so the pressed sprite is seen, then restores the normal sprite and
	/// performs the action numbered by nrChoice: 1 opens the delete box, 2 closes it, 3 deletes, 4
	/// leaves add mode and 5 moves a character. partySlctd is the value selected had at click time,
	/// so a selection change during the wait does not change the target.
	/// </summary>
	IEnumerator WaitALittleTime(int nrChoice, int partySlctd)
	{		
		yield return new WaitForSeconds(0.05f);
		if(nrChoice == 1)
		{						
			deleteButtonClicked.SetActive(false);
			deleteButton.SetActive(true);
			
			// Only the message box is opened here. The actual deletion waits for the Yes path,
			// which runs as choice 3.
			deleteMessageBox.SetActive(true);
		}
		else if(nrChoice == 2)
		{
			deleteNoButton.SetActive(true);
			deleteNoButtonClicked.SetActive(false);
			
			deleteMessageBox.SetActive(false);
		}
		else if(nrChoice == 3)
		{
			deleteYesButton.SetActive(true);
			deleteYesButtonClicked.SetActive(false);
			// The deletion runs before the box is hidden. In load mode DeleteSelectedParty reloads
			// the "Load" scene itself, so the list is rebuilt by Awake from the shortened slot
			// list rather than patched in place.
			DeleteSelectedParty(partySlctd, 0);
			deleteMessageBox.SetActive(false);
		}
		else if(nrChoice == 4)
		{						
			cancelButton.SetActive(true);
			cancelButtonClicked.SetActive(false);
			// Clearing "AddNewChar" and flushing makes the next visit to this screen open in load
			// mode.
			PlayerPrefs.SetInt("AddNewChar", 0);
			PlayerPrefs.Flush();
			Application.LoadLevel("Town");
		}
		else if(nrChoice == 5)
		{						
			addButton.SetActive(true);
			addButtonClicked.SetActive(false);
			// The portrait index captured at click time is passed on, then the move and the return
			// to Town are handled inside that method.
			AddSelectedCharToCurrentParty(partySlctd);
		}
	}
	
	/// <summary>
	/// Removes stored keys for the party shown in bar partySlctd at the current scroll. With
	/// fromChar 0 or below it removes the whole party, its party-level keys and its slot. With a
	/// positive fromChar it only clears members from that index up to the stored last index and
	/// keeps the party and slot list, which RemoveSelectedCharFromSelectedParty relies on.
	/// </summary>
	private void DeleteSelectedParty(int partySlctd, int fromChar)
	{
		// Bar to slot: bar + scroll + 1. Example: bar 1 at scroll 2 is slot 4. In add mode the
		// caller passes a bar number already stepped past the receiving slot, so this formula
		// lands on the right slot there too.
		int realSelectedParty = PlayerPrefs.GetInt("RealPartyNumber_" + (partySlctd + selectedScrollContor + 1));
		int currCharNr = PlayerPrefs.GetInt("Party" + (realSelectedParty) + "_CharacterNumber");
		
		if(fromChar <= 0)
		{
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_CharNumber");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_CharacterNumber");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_newParty");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_playerCursor_X");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_playerCursor_Y");
		}
		
		// currCharNr is the last index, so the loop includes it. For a party with last index 2 and
		// fromChar 0, members 0, 1 and 2 are cleared.
		for(int j = fromChar ; j < (currCharNr + 1) ; j++)
		{
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Name" + j);
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Sex" + j);
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Alignment" + j);
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Portrait" + j);
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_PlayerRace" + j);
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_RaceModifier" + j);
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_GuildExperianceModifier");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Age" + j);
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_MaxAge" + j);
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Strength" + j);
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Intelligence" + j);
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Wisdom" + j);
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Constitution" + j);
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Charisma" + j);
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Dexterity" + j);
			
			// Twelve guild entries per character, the same count CopySelectedCharIntoParty copies.
			for(int k = 0 ; k < 12 ; k ++)
			{
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_GuildName" + k);
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Level" + k);
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_CurrentXP" + k);
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_XpNeededToLevelUp" + k);
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_PinnedXP" + k);
			}
			
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_DefaultGuild");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_StartingGuild");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Life");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_CurrentLife");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_DamageMin");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_DamageMax");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Armor");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Gold");

			// Each variable-length list's count is read before its key is deleted, because the
			// loop below needs the stored count to know how many entries to clear. Inventory and
			// bank keep the same order.
			int currSkillNr = PlayerPrefs.GetInt("Party" + (realSelectedParty) + "_Char" + j + "_SkillContor");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_SkillContor");
			for(int l = 0 ; l < currSkillNr ; l++)
			{
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Skills" + l + "_Icon");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Skills" + l + "_Name");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Skills" + l + "_Rank");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Skills" + l + "_Cd");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Skills" + l + "_StrengthRequired");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Skills" + l + "_IntelligenceRequired");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Skills" + l + "_WisdomRequired");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Skills" + l + "_ConstitutionRequired");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Skills" + l + "_CharismaRequired");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Skills" + l + "_DexterityRequired");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Skills" + l + "_HowMuchDoesItLast");
			}
			
			// Eleven equipped slots are fixed per character, matching the copy loop, so no stored
			// count is needed here.
			for(int m = 0 ; m < 11 ; m ++)
			{
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_ID");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_Picture");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_Name");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_Type");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_IsCursed");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_IsIdentified");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_MinimumStrength");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_MinimumIntelligence");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_MinimumWisdom");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_MinimumConstitution");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_MinimumCharisma");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_MinimumDexterity");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_GiveStrength");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_GiveIntelligence");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_GiveWisdom");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_GiveConstitution");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_GiveCharisma");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_GiveDexterity");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_GiveArmor");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_GiveMinimumDamage");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_GiveMaximumDamage");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_SeeInvisible");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_GuildNameRequired");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_GuildLeveRequired");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_EquipedItems" + m + "_Price");
			}
			
			int currInvNr = PlayerPrefs.GetInt("Party" + (realSelectedParty) + "_Char" + j + "_InventoryContor");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_InventoryContor");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_InventoryCurrentlySelected");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_InventoryScrolledContor");
			for(int n = 0 ; n < currInvNr ; n ++)
			{
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_ID");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_Picture");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_Name");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_Type");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_IsCursed");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_IsIdentified");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_MinimumStrength");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_MinimumIntelligence");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_MinimumWisdom");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_MinimumConstitution");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_MinimumCharisma");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_MinimumDexterity");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_GiveStrength");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_GiveIntelligence");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_GiveWisdom");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_GiveConstitution");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_GiveCharisma");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_GiveDexterity");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_GiveArmor");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_GiveMinimumDamage");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_GiveMaximumDamage");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_SeeInvisible");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_GuildNameRequired");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_GuildLeveRequired");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Inventory" + n + "_Price");
			}
			
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_Complication");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_LifeGainedOnLevelUp");
			
			int currBankInvNr = PlayerPrefs.GetInt("Party" + (realSelectedParty) + "_Char" + j + "_BankInventoryContor");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventoryContor");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventoryCurrentlySelected");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventoryScrolledContor");
			PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankGold");
			for(int o = 0 ; o < currBankInvNr ; o ++)
			{
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_ID");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_Picture");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_Name");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_Type");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_IsCursed");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_IsIdentified");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_MinimumStrength");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_MinimumIntelligence");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_MinimumWisdom");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_MinimumConstitution");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_MinimumCharisma");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_MinimumDexterity");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_GiveStrength");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_GiveIntelligence");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_GiveWisdom");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_GiveConstitution");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_GiveCharisma");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_GiveDexterity");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_GiveArmor");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_GiveMinimumDamage");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_GiveMaximumDamage");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_SeeInvisible");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_GuildNameRequired");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_GuildLeveRequired");
				PlayerPrefs.DeleteKey("Party" + (realSelectedParty) + "_Char" + j + "_BankInventory" + o + "_Price");
			}
		}
		
	// Only a whole-party delete touches the slot list. A member-only delete leaves every slot
	// where it was.
	if(fromChar <= 0)
	{
		int partyNr = PlayerPrefs.GetInt("RealPartyNumberContor");
		// Shifts each later slot down by one to close the gap; only positions change, never real
		// party ids. Example: 4 slots, deleting slot 2 copies slot 3 to 2 and slot 4 to 3, then
		// the lines below remove slot 4 and store count 3.
		for(int i = (partySlctd + selectedScrollContor + 1) ; i < partyNr ; i ++)
		{
			int tempPartyNumber = PlayerPrefs.GetInt("RealPartyNumber_" + (i + 1));
			PlayerPrefs.SetInt("RealPartyNumber_" + (i), tempPartyNumber);
		}

		PlayerPrefs.DeleteKey("RealPartyNumber_" + (partyNr));
		partyNr --;
		PlayerPrefs.SetInt("RealPartyNumberContor", partyNr);

		// In add mode the caller still has work to do and switches to Town itself. In load mode
		// this scene reloads so Awake rebuilds every cache and index from the compacted list.
		if(addNewChar <= 0)
		{
			PlayerPrefs.Flush();
			Application.LoadLevel("Load");
		}
	}
	
	}
	
	/// <summary>
	/// Unity calls this when the pointer goes down over this object's collider. The starting height
	/// it records is what the first drag step is measured from.
	/// </summary>
	void OnMouseDown()
	{
		cursorPosition = Input.mousePosition.y;
	}
	
	void OnMouseDrag()
	{
		//Moving Up
		if(Input.mousePosition.y  >  (cursorPosition + dragAmount) && !deleteMessageBox.activeSelf)
		{
			cursorPosition = Input.mousePosition.y;
			if(party > (3 + selectedScrollContor))
			{
				selectedScrollContor ++;
				LoadPartyInfo(selectedScrollContor);
				if(addNewChar > 0)
				{
					if(selected <= 3)
					{
						SetNewSelectedChar(0);
					}
					else if(selected <= 7)
					{
						SetNewSelectedChar(4);
					}
					else
					{
						SetNewSelectedChar(8);
					}
				}
				
				// The drag can leave the top, so Up is shown as soon as the offset rises above
				// zero.
				if(!upButton.gameObject.activeSelf)
				{	
					upButton.gameObject.SetActive(true);
				}
				if(party <= (3 + selectedScrollContor))
				{
					downButton.gameObject.SetActive(false);
				}
			}
		}
		
		//Moving Down
		if(Input.mousePosition.y  <  (cursorPosition - dragAmount) && !deleteMessageBox.activeSelf)
		{
			// cursorPosition is reset even when the list is already at the top, so reaching the
			// top does not let travel build up for a large jump later.
			cursorPosition = Input.mousePosition.y;
			// Mirrors the Up button: it steps back one party, keeps the add-mode highlight on the
			// same bar's first portrait and hides Up at offset 0.
			if(selectedScrollContor > 0)
			{
				selectedScrollContor --;
				LoadPartyInfo(selectedScrollContor);
				if(addNewChar > 0)
				{
					if(selected <= 3)
					{
						SetNewSelectedChar(0);
					}
					else if(selected <= 7)
					{
						SetNewSelectedChar(4);
					}
					else
					{
						SetNewSelectedChar(8);
					}
				}

				downButton.gameObject.SetActive(true);
				if(selectedScrollContor <= 0)
				{
					upButton.gameObject.SetActive(false);
				}
			}
		}
		
	}
	
	/// <summary>
	/// Writes one portrait slot. portraitNr must be a valid index into portraits; LoadPartyInfo
	/// calls this only for members that exist, so the -1 placeholder does not reach it. The level
	/// is shown as its plain integer text.
	/// </summary>
	private void LoadCharInfo(GameObject portraitObj, int portraitNr, TextMesh nameObj, string nameText, TextMesh guildObj, string guildText, TextMesh levelObj, int levelText)
	{
		portraitObj.GetComponent<MeshRenderer>().material = portraits[portraitNr];
		nameObj.text = nameText;
		guildObj.text = guildText;
		levelObj.text = levelText.ToString();
	}
	
	/// <summary>
	/// Paints the three bars for listed parties scrollCtrl, scrollCtrl + 1 and scrollCtrl + 2.
	/// Names, guilds, levels and portraits come from the caches at (scrollCtrl + bar)*4 + member,
	/// while member count and life are read from PlayerPrefs through the matching slot. Bars past
	/// the listed count are hidden.
	/// </summary>
	private void LoadPartyInfo(int scrollCtrl)
	{
		int ramurica;
		int realParty;
		if(party >= 1)
		{
			// ramurica steps over the receiving slot in the same way as the Awake loop. Example:
			// addNewChar 2 at scroll 0 gives bar 0 slot 1 (1 >= 2 is false) and bar 1 slot 3 (2 >=
			// 2 is true).
			if(addNewChar > 0 && (scrollCtrl + 1) >= addNewChar)
			{
				ramurica = 1;
			}
			else
			{
				ramurica = 0;
			}
			realParty = PlayerPrefs.GetInt("RealPartyNumber_" + (1 + scrollCtrl + ramurica));
			partyBars[0].SetActive(true);
			// The member count is reread for this party to decide which portraits to show. The
			// first portrait of a bar is not toggled here, so it stays in whatever state the scene
			// gives it.
			howManyChars = PlayerPrefs.GetInt("Party" + realParty + "_CharacterNumber") + 1;		
			//Party 1 Char 1
			LoadCharInfo(party1Portrait1, pictureInfo[(scrollCtrl * 4)], party1Portrait1Name, nameInfo[(scrollCtrl * 4)], 
			             party1Portrait1Guild, guildInfo[(scrollCtrl * 4)], party1Portrait1Level, levelInfo[(scrollCtrl * 4)]);
			// Life is read fresh from PlayerPrefs instead of being cached, but since no code on
			// this screen changes life, the result matches what Awake would have seen.
			if(PlayerPrefs.GetInt("Party" + realParty + "_Char0_CurrentLife") <= 0)
			{
				party1DeadPortrait1.gameObject.SetActive(true);
			}
			else
			{
				party1DeadPortrait1.gameObject.SetActive(false);
			}
			
			//Party 1 Char 2	
			if(howManyChars >= 2)
			{
				party1Portrait2.SetActive(true);
				LoadCharInfo(party1Portrait2, pictureInfo[(scrollCtrl * 4) + 1], party1Portrait2Name, nameInfo[(scrollCtrl * 4) + 1], 
				             party1Portrait2Guild, guildInfo[(scrollCtrl * 4) + 1], party1Portrait2Level, levelInfo[(scrollCtrl * 4) + 1]);
				if(PlayerPrefs.GetInt("Party" + realParty + "_Char1_CurrentLife") <= 0)
				{
					party1DeadPortrait2.gameObject.SetActive(true);
				}
				else
				{
					party1DeadPortrait2.gameObject.SetActive(false);
				}
			}
			else
			{
				// Hiding an absent member also hides its collider, so in add mode an empty place
				// cannot be picked.
				party1Portrait2.SetActive(false);
			}
			
			//Party 1 Char 3
			if(howManyChars >= 3)
			{
				party1Portrait3.SetActive(true);
				LoadCharInfo(party1Portrait3, pictureInfo[(scrollCtrl * 4) + 2], party1Portrait3Name, nameInfo[(scrollCtrl * 4) + 2], 
				             party1Portrait3Guild, guildInfo[(scrollCtrl * 4) + 2], party1Portrait3Level, levelInfo[(scrollCtrl * 4) + 2]);
				if(PlayerPrefs.GetInt("Party" + realParty + "_Char2_CurrentLife") <= 0)
				{
					party1DeadPortrait3.gameObject.SetActive(true);
				}
				else
				{
					party1DeadPortrait3.gameObject.SetActive(false);
				}
			}
			else
			{
				party1Portrait3.SetActive(false);
			}
			
			//Party 1 Char 4
			if(howManyChars >= 4)
			{
				party1Portrait4.SetActive(true);
				LoadCharInfo(party1Portrait4, pictureInfo[(scrollCtrl * 4) + 3], party1Portrait4Name, nameInfo[(scrollCtrl * 4) + 3], 
				             party1Portrait4Guild, guildInfo[(scrollCtrl * 4) + 3], party1Portrait4Level, levelInfo[(scrollCtrl * 4) + 3]);
				if(PlayerPrefs.GetInt("Party" + realParty + "_Char3_CurrentLife") <= 0)
				{
					party1DeadPortrait4.gameObject.SetActive(true);
				}
				else
				{
					party1DeadPortrait4.gameObject.SetActive(false);
				}
			}
			else
			{
				party1Portrait4.SetActive(false);
			}
		}
		else
		{
			// Fewer listed parties than bars, so this bar stays hidden. With one listed party,
			// only bar 0 appears.
			partyBars[0].SetActive(false);
		}
		
		
		if(party >= 2)
		{
			// Same slot step as bar 0, tested against the second visible position.
			if(addNewChar > 0 && (scrollCtrl + 2) >= addNewChar)
			{
				ramurica = 1;
			}
			else
			{
				ramurica = 0;
			}
			realParty = PlayerPrefs.GetInt("RealPartyNumber_" + (2 + scrollCtrl + ramurica));
			partyBars[1].SetActive(true);
			howManyChars = PlayerPrefs.GetInt("Party" + realParty + "_CharacterNumber") + 1;
			//Party 2 Char 1
			LoadCharInfo(party2Portrait1, pictureInfo[(scrollCtrl * 4) + 4], party2Portrait1Name, nameInfo[(scrollCtrl * 4) + 4], 
			             party2Portrait1Guild, guildInfo[(scrollCtrl * 4) + 4], party2Portrait1Level, levelInfo[(scrollCtrl * 4) + 4]);
			if(PlayerPrefs.GetInt("Party" + realParty + "_Char0_CurrentLife") <= 0)
			{
				party2DeadPortrait1.gameObject.SetActive(true);
			}
			else
			{
				party2DeadPortrait1.gameObject.SetActive(false);
			}
			//Party 2 Char 2
			if(howManyChars >= 2)
			{
				party2Portrait2.SetActive(true);
				LoadCharInfo(party2Portrait2, pictureInfo[(scrollCtrl * 4) + 5], party2Portrait2Name, nameInfo[(scrollCtrl * 4) + 5], 
				             party2Portrait2Guild, guildInfo[(scrollCtrl * 4) + 5], party2Portrait2Level, levelInfo[(scrollCtrl * 4) + 5]);
				if(PlayerPrefs.GetInt("Party" + realParty + "_Char1_CurrentLife") <= 0)
				{
					party2DeadPortrait2.gameObject.SetActive(true);
				}
				else
				{
					party2DeadPortrait2.gameObject.SetActive(false);
				}
			}
			else
			{
				party2Portrait2.SetActive(false);
			}
			
			//Party 2 Char 3
			if(howManyChars >= 3)
			{
				party2Portrait3.SetActive(true);
				LoadCharInfo(party2Portrait3, pictureInfo[(scrollCtrl * 4) + 6], party2Portrait3Name, nameInfo[(scrollCtrl * 4) + 6], 
				             party2Portrait3Guild, guildInfo[(scrollCtrl * 4) + 6], party2Portrait3Level, levelInfo[(scrollCtrl * 4) + 6]);
				if(PlayerPrefs.GetInt("Party" + realParty + "_Char2_CurrentLife") <= 0)
				{
					party2DeadPortrait3.gameObject.SetActive(true);
				}
				else
				{
					party2DeadPortrait3.gameObject.SetActive(false);
				}
			}
			else
			{
				party2Portrait3.SetActive(false);
			}
			
			//Party 2 Char 4
			if(howManyChars >= 4)
			{
				party2Portrait4.SetActive(true);
				LoadCharInfo(party2Portrait4, pictureInfo[(scrollCtrl * 4) + 7], party2Portrait4Name, nameInfo[(scrollCtrl * 4) + 7], 
				             party2Portrait4Guild, guildInfo[(scrollCtrl * 4) + 7], party2Portrait4Level, levelInfo[(scrollCtrl * 4) + 7]);
				if(PlayerPrefs.GetInt("Party" + realParty + "_Char3_CurrentLife") <= 0)
				{
					party2DeadPortrait4.gameObject.SetActive(true);
				}
				else
				{
					party2DeadPortrait4.gameObject.SetActive(false);
				}
			}
			else
			{
				party2Portrait4.SetActive(false);
			}
		}
		else
		{
			partyBars[1].SetActive(false);
		}
		
		
		if(party >= 3)
		{
			// Same slot step as bar 0, tested against the third visible position.
			if(addNewChar > 0 && (scrollCtrl + 3) >= addNewChar)
			{
				ramurica = 1;
			}
			else
			{
				ramurica = 0;
			}
			realParty = PlayerPrefs.GetInt("RealPartyNumber_" + (3 + scrollCtrl + ramurica));
			partyBars[2].SetActive(true);
			howManyChars = PlayerPrefs.GetInt("Party" + realParty + "_CharacterNumber") + 1;
			//Party 3 Char 1
			LoadCharInfo(party3Portrait1, pictureInfo[(scrollCtrl * 4) + 8], party3Portrait1Name, nameInfo[(scrollCtrl * 4) + 8], 
			             party3Portrait1Guild, guildInfo[(scrollCtrl * 4) + 8], party3Portrait1Level, levelInfo[(scrollCtrl * 4) + 8]);
			if(PlayerPrefs.GetInt("Party" + realParty + "_Char0_CurrentLife") <= 0)
			{
				party3DeadPortrait1.gameObject.SetActive(true);
			}
			else
			{
				party3DeadPortrait1.gameObject.SetActive(false);
			}
			//Party 3 Char 2
			if(howManyChars >= 2)
			{
				party3Portrait2.SetActive(true);
				LoadCharInfo(party3Portrait2, pictureInfo[(scrollCtrl * 4) + 9], party3Portrait2Name, nameInfo[(scrollCtrl * 4) + 9], 
				             party3Portrait2Guild, guildInfo[(scrollCtrl * 4) + 9], party3Portrait2Level, levelInfo[(scrollCtrl * 4) + 9]);
				if(PlayerPrefs.GetInt("Party" + realParty + "_Char1_CurrentLife") <= 0)
				{
					party3DeadPortrait2.gameObject.SetActive(true);
				}
				else
				{
					party3DeadPortrait2.gameObject.SetActive(false);
				}
			}
			else
			{
				party3Portrait2.SetActive(false);
			}
			
			//Party 3 Char 3
			if(howManyChars >= 3)
			{
				party3Portrait3.SetActive(true);
				LoadCharInfo(party3Portrait3, pictureInfo[(scrollCtrl * 4) + 10], party3Portrait3Name, nameInfo[(scrollCtrl * 4) + 10], 
				             party3Portrait3Guild, guildInfo[(scrollCtrl * 4) + 10], party3Portrait3Level, levelInfo[(scrollCtrl * 4) + 10]);
				if(PlayerPrefs.GetInt("Party" + realParty + "_Char2_CurrentLife") <= 0)
				{
					party3DeadPortrait3.gameObject.SetActive(true);
				}
				else
				{
					party3DeadPortrait3.gameObject.SetActive(false);
				}
			}
			else
			{
				party3Portrait3.SetActive(false);
			}
			
			//Party 3 Char 4
			if(howManyChars >= 4)
			{
				party3Portrait4.SetActive(true);
				LoadCharInfo(party3Portrait4, pictureInfo[(scrollCtrl * 4) + 11], party3Portrait4Name, nameInfo[(scrollCtrl * 4) + 11], 
				             party3Portrait4Guild, guildInfo[(scrollCtrl * 4) + 11], party3Portrait4Level, levelInfo[(scrollCtrl * 4) + 11]);
				if(PlayerPrefs.GetInt("Party" + realParty + "_Char3_CurrentLife") <= 0)
				{
					party3DeadPortrait4.gameObject.SetActive(true);
				}
				else
				{
					party3DeadPortrait4.gameObject.SetActive(false);
				}
			}
			else
			{
				party3Portrait4.SetActive(false);
			}
		}
		else
		{
			partyBars[2].SetActive(false);
		}	
	}
	
	//Which 1/2/3 party is selected( selects the different bars)
	public void SetNewSelectedParty(int partySlctd)
	{
		// Ignored in add mode and while the delete box is open. Otherwise it moves the frame to
		// the chosen bar's x and y at depth -2 and stores the bar number.
		if(!deleteMessageBox.activeSelf && addNewChar <= 0)
		{
		selectedFrame.transform.position = new Vector3 (partyBars[partySlctd].transform.position.x, 
		                                                partyBars[partySlctd].transform.position.y, -2f);

			selected = partySlctd;
		}
	}
	
	//Which char is selected (out of 12)
	public void SetNewSelectedChar(int charSlctd)
	{	
		// charSlctd is bar*4 + member; for example 6 is bar 1's third portrait. The highlight
		// copies that portrait's x and y at depth -2.
		switch (charSlctd){
		case 0:

			selectedChar.transform.position = new Vector3 (party1Portrait1.transform.position.x, 
			                                               party1Portrait1.transform.position.y, -2f);
			
			break;
		case 1:

			selectedChar.transform.position = new Vector3 (party1Portrait2.transform.position.x, 
			                                               party1Portrait2.transform.position.y, -2f);
			
			break;
		case 2:

			selectedChar.transform.position = new Vector3 (party1Portrait3.transform.position.x, 
			                                               party1Portrait3.transform.position.y, -2f);
			
			break;
		case 3:

			selectedChar.transform.position = new Vector3 (party1Portrait4.transform.position.x, 
			                                               party1Portrait4.transform.position.y, -2f);
			
			break;
		case 4:

			selectedChar.transform.position = new Vector3 (party2Portrait1.transform.position.x, 
			                                               party2Portrait1.transform.position.y, -2f);
			
			break;
		case 5:

			selectedChar.transform.position = new Vector3 (party2Portrait2.transform.position.x, 
			                                               party2Portrait2.transform.position.y, -2f);
			
			break;
		case 6:

			selectedChar.transform.position = new Vector3 (party2Portrait3.transform.position.x, 
			                                               party2Portrait3.transform.position.y, -2f);
			
			break;
		case 7:

			selectedChar.transform.position = new Vector3 (party2Portrait4.transform.position.x, 
			                                               party2Portrait4.transform.position.y, -2f);
			
			break;
		case 8:

			selectedChar.transform.position = new Vector3 (party3Portrait1.transform.position.x, 
			                                               party3Portrait1.transform.position.y, -2f);
			
			break;
		case 9:

			selectedChar.transform.position = new Vector3 (party3Portrait2.transform.position.x, 
			                                               party3Portrait2.transform.position.y, -2f);
			
			break;
		case 10:

			selectedChar.transform.position = new Vector3 (party3Portrait3.transform.position.x, 
			                                               party3Portrait3.transform.position.y, -2f);
			
			break;
		case 11:

			selectedChar.transform.position = new Vector3 (party3Portrait4.transform.position.x, 
			                                               party3Portrait4.transform.position.y, -2f);
			
			break;
		// An index outside 0..11 leaves the highlight where it was, yet the line after the switch
		// still stores it in selected.
		default:
			break;
			
		}
		
		selected = charSlctd;
	}
	
	/// <summary>
	/// Hands the chosen party to the next scene through two keys: its real id in "PartySelected"
	/// and its slot in "PartySelectedRealNumber". Example: bar 2 at scroll 1 stores slot 4 and
	/// whatever id slot 4 holds. It does nothing in add mode or while the box is open.
	/// </summary>
	public void LoadGameWithSelectedParty(int partySlctd)
	{
		if(!deleteMessageBox.activeSelf && addNewChar <= 0)
		{
			int realSelectedParty = PlayerPrefs.GetInt("RealPartyNumber_" + (partySlctd + selectedScrollContor + 1));
			
			PlayerPrefs.SetInt("PartySelected", realSelectedParty);
			PlayerPrefs.SetInt("PartySelectedRealNumber", partySlctd + selectedScrollContor + 1);
			// Written to storage before the scene changes so the next scene reads the new
			// selection.
			PlayerPrefs.Flush();

			// A stored "_DungeonNumber" of zero or below, which includes a party without that key,
			// goes to Town; any positive value goes to Dungeon.
			if(PlayerPrefs.GetInt("Party" + realSelectedParty + "_DungeonNumber") <= 0)
			{	
				Application.LoadLevel("Town");
			}
			else
			{	
				Application.LoadLevel("Dungeon");
			}
		}
	}
	
	/// <summary>
	/// Moves the character under portrait charSlctd out of its party and appends it to the
	/// receiving party at slot addNewChar. If that character was its party's only member, the
	/// source party is deleted; otherwise the gap is closed. Every path ends by clearing add mode
	/// and loading Town.
	/// </summary>
	public void AddSelectedCharToCurrentParty(int charSlctd)
	{
		int selectedParty;
		int selectedChar;
		int deleteParty;
		bool noReload = false;
		
		// Splits the portrait index into a 1-based listed position, a member index and a bar.
		// Example: charSlctd 5 at scroll 0 gives listed position 2, member 1, bar 1.
		if(charSlctd <= 3)
		{
			selectedParty = selectedScrollContor + 1;
			selectedChar = charSlctd;
			deleteParty = 0;
		}
		else if(charSlctd <= 7)
		{
			selectedParty = selectedScrollContor + 2;
			selectedChar = charSlctd - 4;
			deleteParty = 1;
		}
		else
		{
			selectedParty = selectedScrollContor + 3;
			selectedChar = charSlctd - 8;
			deleteParty = 2;
		}
		
		// Turns the listed position into a slot by stepping past the receiving slot, and shifts
		// the bar number equally so that DeleteSelectedParty's bar + scroll + 1 reaches the same
		// slot. Example: addNewChar 2, position 2 becomes slot 3 and bar 2. noReload marks a
		// source slot before the receiving one.
		if(selectedParty >= addNewChar)
		{
			selectedParty ++;
			deleteParty ++;
			noReload = false;
		}
		else
		{
			noReload = true;
		}
		
		int realSelectedPartyNumber = PlayerPrefs.GetInt("RealPartyNumber_" + (selectedParty));
		// A toChar of -1 makes the copy append after the receiving party's current last member.
		CopySelectedCharIntoParty(realSelectedPartyNumber, 
		                          PlayerPrefs.GetInt("RealPartyNumber_" + (addNewChar)), 
		                          selectedChar, -1);
		
		// A last index of 0 means the moved character was the only member, so the whole source
		// party and its slot go rather than leaving an empty party behind.
		if(PlayerPrefs.GetInt("Party" + realSelectedPartyNumber + "_CharacterNumber") <= 0)
		{
			DeleteSelectedParty(deleteParty, 0);
			// Removing a slot below the receiving one shifts the receiving party down by one
			// position, so the selected-party keys are repointed to it. Example: addNewChar 3 with
			// source slot 1 means the receiving party is now at slot 2. A source slot above leaves
			// lower positions unchanged.
			if(noReload)
			{
				int realLastParty = PlayerPrefs.GetInt("RealPartyNumber_" + (addNewChar - 1));
				PlayerPrefs.SetInt("PartySelected", realLastParty);
				PlayerPrefs.SetInt("PartySelectedRealNumber", addNewChar - 1);
			}
		}
		else
		{
			// The source party keeps its other members; the bar number lets the helper's deletion
			// resolve to the same slot.
			RemoveSelectedCharFromSelectedParty(realSelectedPartyNumber, selectedChar, deleteParty);
		}
		// Add mode ends here, whichever branch ran, and the change is flushed before Town loads.
		PlayerPrefs.SetInt("AddNewChar", 0);
		PlayerPrefs.Flush();
		Application.LoadLevel("Town");
	}
	
	/// <summary>
	/// Copies every stored field of member fromChar in party fromParty to member toChar in party
	/// toParty, after raising toParty's "_CharacterNumber" by one. A negative toChar appends: a
	/// target last index of 1 becomes 2 and the character is written at index 2. Lists are copied
	/// up to the source counts and the target counts are set to match.
	/// </summary>
	private void CopySelectedCharIntoParty(int fromParty, int toParty, int fromChar, int toChar)
	{
		int toCharNr = PlayerPrefs.GetInt("Party" + toParty + "_CharacterNumber");
		toCharNr ++;
		PlayerPrefs.SetInt("Party" + toParty + "_CharacterNumber", toCharNr);
		if(toChar < 0)
		{
			toChar = toCharNr;
		}
		
		PlayerPrefs.SetString("Party" + toParty + "_Name" + toChar, PlayerPrefs.GetString("Party" + fromParty + "_Name" + fromChar));
		PlayerPrefs.SetString("Party" + toParty + "_Sex" + toChar, PlayerPrefs.GetString("Party" + fromParty + "_Sex" + fromChar));
		PlayerPrefs.SetString("Party" + toParty + "_Alignment" + toChar, PlayerPrefs.GetString("Party" + fromParty + "_Alignment" + fromChar));
		PlayerPrefs.SetInt("Party" + toParty + "_Portrait" + toChar, PlayerPrefs.GetInt("Party" + fromParty + "_Portrait" + fromChar));
		PlayerPrefs.SetString("Party" + toParty + "_PlayerRace" + toChar, PlayerPrefs.GetString("Party" + fromParty + "_PlayerRace" + fromChar));
		PlayerPrefs.SetFloat("Party" + toParty + "_RaceModifier" + toChar, PlayerPrefs.GetFloat("Party" + fromParty + "_RaceModifier" + fromChar));
		PlayerPrefs.SetFloat("Party" + toParty + "_Char" + toChar + "_GuildExperianceModifier", PlayerPrefs.GetFloat("Party" + fromParty + "_Char" + fromChar + "_GuildExperianceModifier"));
		PlayerPrefs.SetInt("Party" + toParty + "_Age" + toChar, PlayerPrefs.GetInt("Party" + fromParty + "_Age" + fromChar));
		PlayerPrefs.SetInt("Party" + toParty + "_MaxAge" + toChar, PlayerPrefs.GetInt("Party" + fromParty + "_MaxAge" + fromChar));
		PlayerPrefs.SetInt("Party" + toParty + "_Strength" + toChar, PlayerPrefs.GetInt("Party" + fromParty + "_Strength" + fromChar));
		PlayerPrefs.SetInt("Party" + toParty + "_Intelligence" + toChar, PlayerPrefs.GetInt("Party" + fromParty + "_Intelligence" + fromChar));
		PlayerPrefs.SetInt("Party" + toParty + "_Wisdom" + toChar, PlayerPrefs.GetInt("Party" + fromParty + "_Wisdom" + fromChar));
		PlayerPrefs.SetInt("Party" + toParty + "_Constitution" + toChar, PlayerPrefs.GetInt("Party" + fromParty + "_Constitution" + fromChar));
		PlayerPrefs.SetInt("Party" + toParty + "_Charisma" + toChar, PlayerPrefs.GetInt("Party" + fromParty + "_Charisma" + fromChar));
		PlayerPrefs.SetInt("Party" + toParty + "_Dexterity" + toChar, PlayerPrefs.GetInt("Party" + fromParty + "_Dexterity" + fromChar));
		PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Life", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Life"));
		PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_CurrentLife", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_CurrentLife"));
		PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_DamageMin", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_DamageMin"));
		PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_DamageMax", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_DamageMax"));
		PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Armor", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Armor"));
		PlayerPrefs.SetFloat("Party" + toParty + "_Char" + toChar + "_Gold", PlayerPrefs.GetFloat("Party" + fromParty + "_Char" + fromChar + "_Gold"));

		// All twelve guild entries are copied, so a character keeps every guild's name, level and
		// experience values, not only the default guild shown on the bars.
		for(int j = 0 ; j < 12 ; j ++)
		{
			PlayerPrefs.SetString("Party" + toParty + "_Char" + toChar + "_GuildName" + j, PlayerPrefs.GetString("Party" + fromParty + "_Char" + fromChar + "_GuildName" + j));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Level" + j, PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Level" + j));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_CurrentXP" + j, PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_CurrentXP" + j));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_XpNeededToLevelUp" + j, PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_XpNeededToLevelUp" + j));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_PinnedXP" + j, PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_PinnedXP" + j));
		}
		
		PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_DefaultGuild", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_DefaultGuild"));
		PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_StartingGuild", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_StartingGuild"));

		// The skill count comes from the source before the loop, and the target's count is written
		// after it. Target entries past that count are not touched.
		int currSkillNr = PlayerPrefs.GetInt("Party" + (fromParty) + "_Char" + fromChar + "_SkillContor");
		for(int l = 0 ; l < currSkillNr ; l++)
		{
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Skills" + l + "_Icon", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Skills" + l + "_Icon"));
			PlayerPrefs.SetString("Party" + toParty + "_Char" + toChar + "_Skills" + l + "_Name", PlayerPrefs.GetString("Party" + fromParty + "_Char" + fromChar + "_Skills" + l + "_Name"));
			PlayerPrefs.SetFloat("Party" + toParty + "_Char" + toChar + "_Skills" + l + "_Cd", PlayerPrefs.GetFloat("Party" + fromParty + "_Char" + fromChar + "_Skills" + l + "_Cd"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Skills" + l + "_Rank", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Skills" + l + "_Rank"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Skills" + l + "_StrengthRequired", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Skills" + l + "_StrengthRequired"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Skills" + l + "_IntelligenceRequired", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Skills" + l + "_IntelligenceRequired"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Skills" + l + "_WisdomRequired", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Skills" + l + "_WisdomRequired"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Skills" + l + "_ConstitutionRequired", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Skills" + l + "_ConstitutionRequired"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Skills" + l + "_CharismaRequired", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Skills" + l + "_CharismaRequired"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Skills" + l + "_DexterityRequired", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Skills" + l + "_DexterityRequired"));
			PlayerPrefs.SetFloat("Party" + toParty + "_Char" + toChar + "_Skills" + l + "_HowMuchDoesItLast", PlayerPrefs.GetFloat("Party" + fromParty + "_Char" + fromChar + "_Skills" + l + "_HowMuchDoesItLast"));
		}
		
		PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_SkillContor", currSkillNr);
		
		// The eleven equipped slots are copied whether or not they hold an item, matching the
		// fixed loop in DeleteSelectedParty.
		for(int m = 0 ; m < 11 ; m ++)
		{
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_ID", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_ID"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_Picture", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_Picture"));
			PlayerPrefs.SetString("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_Name", PlayerPrefs.GetString("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_Name"));
			PlayerPrefs.SetString("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_Type", PlayerPrefs.GetString("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_Type"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_IsCursed", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_IsCursed"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_IsIdentified", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_IsIdentified"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_MinimumStrength", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_MinimumStrength"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_MinimumIntelligence", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_MinimumIntelligence"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_MinimumWisdom", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_MinimumWisdom"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_MinimumConstitution", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_MinimumConstitution"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_MinimumCharisma", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_MinimumCharisma"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_MinimumDexterity", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_MinimumDexterity"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_GiveStrength", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_GiveStrength"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_GiveIntelligence", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_GiveIntelligence"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_GiveWisdom", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_GiveWisdom"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_GiveConstitution", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_GiveConstitution"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_GiveCharisma", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_GiveCharisma"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_GiveDexterity", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_GiveDexterity"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_GiveArmor", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_GiveArmor"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_GiveMinimumDamage", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_GiveMinimumDamage"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_GiveMaximumDamage", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_GiveMaximumDamage"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_SeeInvisible", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_SeeInvisible"));
			PlayerPrefs.SetString("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_GuildNameRequired", PlayerPrefs.GetString("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_GuildNameRequired"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_GuildLeveRequired", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_GuildLeveRequired"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_EquipedItems" + m + "_Price", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_EquipedItems" + m + "_Price"));
		}
		
		// Inventory follows the same pattern: the source count drives the loop and is then stored
		// as the target count.
		int currInvNr = PlayerPrefs.GetInt("Party" + (fromParty) + "_Char" + fromChar + "_InventoryContor");
		for(int w = 0 ; w < currInvNr ; w ++)
		{
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_ID", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_ID"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_Picture", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_Picture"));
			PlayerPrefs.SetString("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_Name", PlayerPrefs.GetString("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_Name"));
			PlayerPrefs.SetString("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_Type", PlayerPrefs.GetString("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_Type"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_IsCursed", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_IsCursed"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_IsIdentified", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_IsIdentified"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_MinimumStrength", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_MinimumStrength"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_MinimumIntelligence", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_MinimumIntelligence"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_MinimumWisdom", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_MinimumWisdom"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_MinimumConstitution", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_MinimumConstitution"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_MinimumCharisma", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_MinimumCharisma"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_MinimumDexterity", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_MinimumDexterity"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_GiveStrength", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_GiveStrength"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_GiveIntelligence", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_GiveIntelligence"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_GiveWisdom", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_GiveWisdom"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_GiveConstitution", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_GiveConstitution"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_GiveCharisma", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_GiveCharisma"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_GiveDexterity", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_GiveDexterity"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_GiveArmor", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_GiveArmor"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_GiveMinimumDamage", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_GiveMinimumDamage"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_GiveMaximumDamage", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_GiveMaximumDamage"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_SeeInvisible", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_SeeInvisible"));
			PlayerPrefs.SetString("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_GuildNameRequired", PlayerPrefs.GetString("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_GuildNameRequired"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_GuildLeveRequired", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_GuildLeveRequired"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_Inventory" + w + "_Price", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_Inventory" + w + "_Price"));
		}
		
		PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_InventoryContor", currInvNr);
		PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_InventoryCurrentlySelected", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_InventoryCurrentlySelected"));
		PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_InventoryScrolledContor", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_InventoryScrolledContor"));
		PlayerPrefs.SetFloat("Party" + toParty + "_Char" + toChar + "_Complication", PlayerPrefs.GetFloat("Party" + fromParty + "_Char" + fromChar + "_Complication"));
		PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_LifeGainedOnLevelUp", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_LifeGainedOnLevelUp"));
		PlayerPrefs.SetFloat("Party" + toParty + "_Char" + toChar + "_BankGold", PlayerPrefs.GetFloat("Party" + fromParty + "_Char" + fromChar + "_BankGold"));

		// Bank items use the source's bank count in the same way; the bank's selection and scroll
		// values are copied after the loop.
		int currBankInvNr = PlayerPrefs.GetInt("Party" + (fromParty) + "_Char" + fromChar + "_BankInventoryContor");
		for(int q = 0 ; q < currBankInvNr ; q ++)
		{
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_ID", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_ID"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_Picture", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_Picture"));
			PlayerPrefs.SetString("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_Name", PlayerPrefs.GetString("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_Name"));
			PlayerPrefs.SetString("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_Type", PlayerPrefs.GetString("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_Type"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_IsCursed", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_IsCursed"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_IsIdentified", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_IsIdentified"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_MinimumStrength", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_MinimumStrength"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_MinimumIntelligence", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_MinimumIntelligence"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_MinimumWisdom", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_MinimumWisdom"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_MinimumConstitution", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_MinimumConstitution"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_MinimumCharisma", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_MinimumCharisma"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_MinimumDexterity", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_MinimumDexterity"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_GiveStrength", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_GiveStrength"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_GiveIntelligence", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_GiveIntelligence"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_GiveWisdom", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_GiveWisdom"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_GiveConstitution", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_GiveConstitution"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_GiveCharisma", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_GiveCharisma"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_GiveDexterity", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_GiveDexterity"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_GiveArmor", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_GiveArmor"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_GiveMinimumDamage", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_GiveMinimumDamage"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_GiveMaximumDamage", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_GiveMaximumDamage"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_SeeInvisible", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_SeeInvisible"));
			PlayerPrefs.SetString("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_GuildNameRequired", PlayerPrefs.GetString("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_GuildNameRequired"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_GuildLeveRequired", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_GuildLeveRequired"));
			PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventory" + q + "_Price", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventory" + q + "_Price"));
		}
		
		PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventoryContor", currBankInvNr);
		PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventoryCurrentlySelected", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventoryCurrentlySelected"));
		PlayerPrefs.SetInt("Party" + toParty + "_Char" + toChar + "_BankInventoryScrolledContor", PlayerPrefs.GetInt("Party" + fromParty + "_Char" + fromChar + "_BankInventoryScrolledContor"));
		PlayerPrefs.SetFloat("Party" + toParty + "_Char" + toChar + "_BankGold", PlayerPrefs.GetFloat("Party" + fromParty + "_Char" + fromChar + "_BankGold"));
	}
	
	/// <summary>
	/// Closes the gap a moved character leaves by shifting each later member down one index, then
	/// clearing the old last index. Example: last index 2 and removing member 0 copies 1 to 0 and 2
	/// to 1, clears index 2 and stores last index 1.
	/// </summary>
	private void RemoveSelectedCharFromSelectedParty(int fromParty, int charSelected, int tempForDeleting)
	{
		int charNrFront = PlayerPrefs.GetInt("Party" + fromParty + "_CharacterNumber");
		for(int i = charSelected ; i < charNrFront ; i++)
		{
			// Each copy also raises "_CharacterNumber" as a side effect. The explicit write at the
			// end replaces that value, so it must come after all copies and after the delete.
			CopySelectedCharIntoParty(fromParty, fromParty, i + 1, i);
		}
		
		// A positive fromChar keeps the party-level keys and the slot list, clearing only members
		// from the old last index up to the raised counter. tempForDeleting must resolve through
		// bar + scroll + 1 to the same slot as fromParty, which the bar number from
		// AddSelectedCharToCurrentParty does.
		DeleteSelectedParty(tempForDeleting, charNrFront);
		PlayerPrefs.SetInt("Party" + fromParty + "_CharNumber", 0);
		// The stored value is a last index, so one member fewer means one less: a party with last
		// index 2 is stored with 1.
		charNrFront --;
		PlayerPrefs.SetInt("Party" + fromParty + "_CharacterNumber", charNrFront);
	}
}
