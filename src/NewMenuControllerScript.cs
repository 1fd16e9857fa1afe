/*
 * Runs a character-creation screen where the player picks sex, alignment, portrait and name for
 * one party slot, storing everything through PreviewLabs.PlayerPrefs. Awake either registers a new
 * party by raising the party counters or reads the current ones, then labels which slot, 0 to 3,
 * is being made. Update turns Escape and left clicks into actions by raycasting and matching
 * collider names. Most buttons switch to a pressed image and start WaitLittleTime, which after a
 * short delay restores the arrows and then goes back, saves and advances, or opens help. Going
 * back from slot 0 lowers the party counters and loads Main_Menu; from a later slot it lowers the
 * slot number and reloads New4Guilds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class NewMenuControllerScript : MonoBehaviour
{
	public InputField nameInputField;
	public Text namePlaceholder;
	public RectTransform helpPanel;
	
	/// <summary>
	/// While false, Update ignores clicks and Escape only closes the panel; option 3 of
	/// WaitLittleTime sets it false, and Escape or ReturnFromHelpPanel set it true.
	/// </summary>
	bool helpPanelOff = true;
	
	/// <summary>
	/// Indices 0 to 5 serve sex "M" and 6 to 11 serve "F", so the array needs at least 12 entries.
	/// </summary>
	public Material[] portraits;
	int portraitNumber;
	
	public AudioClip clickAudio;

	/// <summary>
	/// Each button pairs a normal and a pressed object, and the normal object's activeSelf shows
	/// whether that option is still unselected.
	/// </summary>
	public GameObject portrait, portraitRight, portraitRightClicked, portraitLeft, portraitLeftClicked,
		male, maleClicked, female, femaleClicked, 
		good, goodClicked, neutral, neutralClicked, evil, evilClicked,
		helpButton, helpButtonClicked, backQuad, backClicked, 
		nextQuad, nextClicked;
		
	public TextMesh numberOfChar;
		
	Ray ray;
	RaycastHit2D hit;
	
	int party = 0;
	int realPartyNumberContor;
	/// <summary>
	/// Slot being created, read from "Party{party}_CharacterNumber"; it picks the label and the key
	/// suffix used when saving.
	/// </summary>
	int CharacterNumber;
	string thisCharSex; 
	string thisCharAlignment;
	Vector3 thisTransformPosition;
	string charName;

	float soundVolume;
	bool soundOn;

	void Awake()
	{
		// Read once here and used for every click sound on this screen.
		soundVolume = PreviewLabs.PlayerPrefs.GetFloat ("SoundVolume");
		soundOn = PreviewLabs.PlayerPrefs.GetBool ("SoundOn");
		helpPanelOff = true;
		thisTransformPosition = this.transform.position;
		portraitNumber = 0;
		
		//Cream un partid nou, daca e vorba de un char nou , si modific key-urile necesare si salvez
		if (PreviewLabs.PlayerPrefs.GetInt("CreateNewParty")==1)
		{
			// Setting the flag to 2 makes later loads of this scene take the else branch, so
			// returning here does not register another party.
			PreviewLabs.PlayerPrefs.SetInt("CreateNewParty",2);
			// Example: contor 3 and Party 2 become contor 4 and Party 3, with RealPartyNumber_4 =
			// 3 and PartySelected = 3.
			realPartyNumberContor = PreviewLabs.PlayerPrefs.GetInt ("RealPartyNumberContor");
			realPartyNumberContor=realPartyNumberContor+1;
			PreviewLabs.PlayerPrefs.SetInt ("RealPartyNumberContor", realPartyNumberContor);
			PreviewLabs.PlayerPrefs.SetInt ("PartySelectedRealNumber", realPartyNumberContor);
			
			party = PreviewLabs.PlayerPrefs.GetInt("Party");
			party=party+1;
			PreviewLabs.PlayerPrefs.SetInt("Party",party);
			PreviewLabs.PlayerPrefs.SetInt("RealPartyNumber_"+realPartyNumberContor,party);
			PreviewLabs.PlayerPrefs.SetInt("PartySelected",party);
			PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_newParty",0);
			// newMap is set to 1 only while creating the first party and only if it is below 1.
			if (PreviewLabs.PlayerPrefs.GetInt("newMap")<1 && party <=1)
			{
				PreviewLabs.PlayerPrefs.SetInt("newMap",1);
			}
		}
		else
		{
			realPartyNumberContor=PreviewLabs.PlayerPrefs.GetInt("RealPartyNumberContor");
			party = PreviewLabs.PlayerPrefs.GetInt("Party");
		}

		// Any value above 3 leaves numberOfChar's text unchanged.
		CharacterNumber = PreviewLabs.PlayerPrefs.GetInt ("Party"+party+"_CharacterNumber");
		if (CharacterNumber==0)
		{
			numberOfChar.text="First Char";
		}
		else if (CharacterNumber==1)
		{
			numberOfChar.text="Second Char";
		}
		else if (CharacterNumber==2)
		{
			numberOfChar.text="Third Char";
		}
		else if (CharacterNumber==3)
		{
			numberOfChar.text="Fourth Char";
		}
		// Defaults are male, portrait 0 and Neutral; slot 0 gets the default name "Player1", shown
		// as the placeholder.
		thisCharSex = "M";
		thisCharAlignment = "Neutral";
		charName="Player"+(CharacterNumber+1).ToString();
		namePlaceholder.text = charName;
	}
	
	void Update () 
	{

		// Escape first closes an open help panel; only with the panel closed does it act as Back,
		// matching FrameXClose and BackQuad.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (!helpPanelOff)
			{
				helpPanelOff = true;
				helpPanel.gameObject.SetActive(false);
			}
			else
			{
				if (CharacterNumber<=0)//Deci e primul, scade numarul real al partidului si du-te in meniu
				{
					// Lowers the counters raised in Awake by one and stores party-1 as newGame
					// before leaving for the main menu.
					PreviewLabs.PlayerPrefs.SetInt("RealPartyNumberContor",realPartyNumberContor-1);
					PreviewLabs.PlayerPrefs.SetInt("Party",party-1);
					
					PreviewLabs.PlayerPrefs.SetInt("PartySelected",party-1);
					
					PreviewLabs.PlayerPrefs.SetInt ("newGame",party-1);
					
					PreviewLabs.PlayerPrefs.Flush();
					Application.LoadLevel("Main_Menu");
				}
				else
				{
					// Flushing before the load lets New4Guilds read the lowered slot number.
					CharacterNumber--;
					PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_CharacterNumber",CharacterNumber);
					PreviewLabs.PlayerPrefs.Flush();
					Application.LoadLevel("New4Guilds");
				}
			}
		}
		
		if (helpPanelOff)
		{
			if (Input.GetMouseButtonDown (0)) 
			{
				ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				// The ray reaches 16 units; the hit object's name picks the action, and each name
				// check below runs independently.
				hit = Physics2D.Raycast (ray.origin, ray.direction, 16f);
				
				if (hit.collider != null) 
				{
					// FrameXClose acts at once, with no click sound and no pressed image.
					if (hit.collider.gameObject.name.Equals("FrameXClose"))
					{
						if (CharacterNumber<=0)//Deci e primul, scade numarul real al partidului si du-te in meniu
						{
							PreviewLabs.PlayerPrefs.SetInt("RealPartyNumberContor",realPartyNumberContor-1);
							PreviewLabs.PlayerPrefs.SetInt("Party",party-1);
							
							PreviewLabs.PlayerPrefs.SetInt("PartySelected",party-1);
							
							PreviewLabs.PlayerPrefs.SetInt ("newGame",party-1);
							
							PreviewLabs.PlayerPrefs.Flush();
							Application.LoadLevel("Main_Menu");
						}
						else
						{
							CharacterNumber--;
							PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_CharacterNumber",CharacterNumber);
							PreviewLabs.PlayerPrefs.Flush();
							Application.LoadLevel("New4Guilds");
						}
					}
					if (hit.collider.gameObject.name.Equals("BackQuad"))
					{	
						if (soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
							
						// The pressed image stays until WaitLittleTime fires 0.01 seconds later
						// and performs the Back action.
						backClicked.SetActive (true);
						backQuad.SetActive(false);
						StartCoroutine (WaitLittleTime (0.01f,1));
					}
					if (hit.collider.gameObject.name.Equals("NextQuad"))
					{
						if (soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						
						nextClicked.SetActive (true);
						nextQuad.SetActive(false);
						StartCoroutine (WaitLittleTime (0.01f,2));
						
					}
					if (hit.collider.gameObject.name.Equals("HelpQuad"))
					{
						if (soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						
						helpButtonClicked.SetActive (true);
						helpButton.SetActive(false);
						StartCoroutine (WaitLittleTime (0.01f,3));
						
					}
					if (hit.collider.gameObject.name.Equals("PortraitLeft"))
					{	
						if (soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
							
						portraitLeftClicked.SetActive (true);
						portraitLeft.SetActive(false);
						// Option 0 only restores the arrow images.
						StartCoroutine (WaitLittleTime (0.01f,0));
						// Example: a male at 0 goes to -1 and wraps to 5; a female at 6 goes to 5,
						// falls below 6 and wraps to 11.
						portraitNumber=portraitNumber-1;
						if (thisCharSex.Equals("M"))
						{
							if (portraitNumber<0)
							{
								portraitNumber = 5;
							}
						}
						else
						{
							if (portraitNumber<6)
							{
								portraitNumber = 11;
							}
						}
						portrait.GetComponent<Renderer>().material=portraits[portraitNumber];
					}
					if (hit.collider.gameObject.name.Equals("PortraitRight"))
					{
						if (soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
							
						portraitRightClicked.SetActive (true);
						portraitRight.SetActive(false);
						StartCoroutine (WaitLittleTime (0.01f,0));
						// Example: a male at 5 goes to 6 and wraps to 0; a female at 11 goes to 12
						// and wraps to 6.
						portraitNumber=portraitNumber+1;
						if (thisCharSex.Equals("M"))
						{
							if (portraitNumber>5)
							{
								portraitNumber = 0;
							}
						}
						else
						{
							if (portraitNumber>11)
							{
								portraitNumber = 6;
							}
						}
						portrait.GetComponent<Renderer>().material=portraits[portraitNumber];
						
					}
					// The activeSelf check makes clicking the already chosen sex do nothing; a
					// switch resets the portrait to the first of that sex's range, 0 or 6.
					if (hit.collider.gameObject.name.Equals("MaleQuad") && male.activeSelf)
					{
						if (soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
							
						maleClicked.SetActive (true);
						male.SetActive(false);
						femaleClicked.SetActive (false);
						female.SetActive(true);
						thisCharSex = "M";
						portraitNumber = 0;
						portrait.GetComponent<Renderer>().material=portraits[portraitNumber];
						
					}
					
					// Female starts at portrait 6, the first index of its range.
					if (hit.collider.gameObject.name.Equals("FemaleQuad") && female.activeSelf)
					{
						if (soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
							
						femaleClicked.SetActive (true);
						female.SetActive(false);
						maleClicked.SetActive (false);
						male.SetActive(true);
						thisCharSex = "F";
						portraitNumber = 6;
						portrait.GetComponent<Renderer>().material=portraits[portraitNumber];
					}
					// Choosing an alignment returns the other two to their unselected images.
					if (hit.collider.gameObject.name.Equals("GoodQuad") && good.activeSelf)
					{
						if (soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
							
						goodClicked.SetActive (true);
						good.SetActive(false);
						if (!neutral.activeSelf)
						{
							neutralClicked.SetActive (false);
							neutral.SetActive(true);
						}
						if (!evil.activeSelf)
						{
							evilClicked.SetActive (false);
							evil.SetActive(true);
						}
						thisCharAlignment = "Good";
					}
					if (hit.collider.gameObject.name.Equals("NeutralQuad") && neutral.activeSelf)
					{
						if (soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
							
						neutralClicked.SetActive (true);
						neutral.SetActive(false);
						if (!good.activeSelf)
						{
							goodClicked.SetActive (false);
							good.SetActive(true);
						}
						if (!evil.activeSelf)
						{
							evilClicked.SetActive (false);
							evil.SetActive(true);
						}
						thisCharAlignment = "Neutral";
					}
					if (hit.collider.gameObject.name.Equals("EvilQuad") && evil.activeSelf)
					{
						if (soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
							
						evilClicked.SetActive (true);
						evil.SetActive(false);
						if (!good.activeSelf)
						{
							goodClicked.SetActive (false);
							good.SetActive(true);
						}
						if (!neutral.activeSelf)
						{
							neutralClicked.SetActive (false);
							neutral.SetActive(true);
						}
						thisCharAlignment = "Evil";
					}
				}
			}
		}
	}

	/// <summary>
	/// Waits the given seconds, then always restores both arrows before acting on option: 1 goes
	/// back, 2 saves the slot and advances, 3 opens help, and any other value does nothing more.
	/// </summary>
	IEnumerator WaitLittleTime(float time, int option)
	{
		yield return new WaitForSeconds(time);
		
		if (!portraitLeft.activeSelf)
		{
			portraitLeftClicked.SetActive (false);
			portraitLeft.SetActive(true);
		}
		if (!portraitRight.activeSelf)
		{
			portraitRightClicked.SetActive (false);
			portraitRight.SetActive(true);
		}
		if (option==1)
		{
			if (CharacterNumber<=0)//Deci e primul, scade numarul real al partidului si du-te in meniu
			{
				PreviewLabs.PlayerPrefs.SetInt("RealPartyNumberContor",realPartyNumberContor-1);
				PreviewLabs.PlayerPrefs.SetInt("Party",party-1);
				
				PreviewLabs.PlayerPrefs.SetInt("PartySelected",party-1);
				
				PreviewLabs.PlayerPrefs.SetInt ("newGame",party-1);
				
				PreviewLabs.PlayerPrefs.Flush();
				Application.LoadLevel("Main_Menu");
			}
			else
			{
				CharacterNumber--;
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_CharacterNumber",CharacterNumber);
				PreviewLabs.PlayerPrefs.Flush();
				Application.LoadLevel("New4Guilds");
			}
		}
		else if (option==2)
		{
			// charName holds the default unless GetNameFromInputField has run; any slot above 2 is
			// saved under suffix 3.
			if (CharacterNumber==0)
			{
				PreviewLabs.PlayerPrefs.SetString("Party"+party+"_Sex0",thisCharSex);
				PreviewLabs.PlayerPrefs.SetString("Party"+party+"_Alignment0",thisCharAlignment);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Portrait0",portraitNumber);
				// Every slot is saved with the same fixed value 5840.
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Age0",5840);
				PreviewLabs.PlayerPrefs.SetString("Party"+party+"_Name0",charName);
			}
			else if (CharacterNumber==1)
			{
				PreviewLabs.PlayerPrefs.SetString("Party"+party+"_Sex1",thisCharSex);
				PreviewLabs.PlayerPrefs.SetString("Party"+party+"_Alignment1",thisCharAlignment);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Portrait1",portraitNumber);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Age1",5840);
				PreviewLabs.PlayerPrefs.SetString("Party"+party+"_Name1",charName);
			}
			else if (CharacterNumber==2)
			{
				PreviewLabs.PlayerPrefs.SetString("Party"+party+"_Sex2",thisCharSex);
				PreviewLabs.PlayerPrefs.SetString("Party"+party+"_Alignment2",thisCharAlignment);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Portrait2",portraitNumber);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Age2",5840);
				PreviewLabs.PlayerPrefs.SetString("Party"+party+"_Name2",charName);
			}
			else
			{
				PreviewLabs.PlayerPrefs.SetString("Party"+party+"_Sex3",thisCharSex);
				PreviewLabs.PlayerPrefs.SetString("Party"+party+"_Alignment3",thisCharAlignment);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Portrait3",portraitNumber);
				PreviewLabs.PlayerPrefs.SetInt("Party"+party+"_Age3",5840);
				PreviewLabs.PlayerPrefs.SetString("Party"+party+"_Name3",charName);
			}
			
			// Flushing before the load lets New2Race read the saved keys.
			PreviewLabs.PlayerPrefs.Flush();
			Application.LoadLevel("New2Race");
		}
		else if (option==3)
		{
			// Update stops handling clicks until the panel is closed again.
			helpPanelOff = false;
			helpButton.SetActive(true);
			helpButtonClicked.SetActive(false);
			helpPanel.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Only this method copies the typed text into charName, so the input field must call it for a
	/// typed name to be saved. A cleared field keeps the default shown in the placeholder.
	/// </summary>
	public void GetNameFromInputField()
	{
		charName = nameInputField.text;
		if (charName=="")
		{
			charName = namePlaceholder.text;
		}
	}
	
	/// <summary>
	/// Closes the help panel like Escape does, but with a click sound, and lets Update handle
	/// clicks again.
	/// </summary>
	public void ReturnFromHelpPanel()
	{
		if (soundOn)
		{
			AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
		}
			
		helpPanelOff = true;
		helpPanel.gameObject.SetActive(false);
	}
}
