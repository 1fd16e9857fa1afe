/*
 * Runs the main menu. Awake initializes the Soomla store, writes default audio settings to
 * PlayerPrefs on a first run, and reads the sound settings. Each frame, Update handles Escape and
 * raycast clicks on named quads. A click plays the click sound if sound is on, swaps the quad for
 * its pressed variant, and starts WaitLittleTime with an option code; after 0.1 s that either
 * flushes prefs and loads a scene, quits, or opens the donation panel. While the panel is open,
 * DonationsPanelOff is false and menu clicks are ignored until Escape or DonationBackButtonClicked
 * closes it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class MainMenuControllerScript : MonoBehaviour
{
	public AudioClip clickAudio;


	public RectTransform donationPanel;
	public GameObject newQuad;
	public GameObject loadQuad;
	public GameObject settingsQuad;
	public GameObject creditsQuad;
	public GameObject donateQuad;
	public GameObject exitQuad;

	public GameObject newClicked;
	public GameObject loadClicked;
	public GameObject settingsClicked;
	public GameObject creditsClicked;
	public GameObject donateClicked;
	public GameObject exitClicked;

	private Ray ray;
	private RaycastHit2D hit;

	private bool DonationsPanelOff = true;

	private Vector3 thisTransformPosition;

	private float soundVolume ;
	private bool soundOn;
	
	
	void Awake()
	{
		Soomla.Store.SoomlaStore.Initialize(new Soomla.Store.Example.sommlaAssets());
		DonationsPanelOff = true;

		// A stored value of zero or less counts as a first run; the 1 written just below makes
		// every later Awake take the else branch.
		if(PlayerPrefs.GetInt("FirstTimeStartingGame") <= 0)
		{
			PlayerPrefs.SetInt("FirstTimeStartingGame", 1); 
			PlayerPrefs.SetFloat("MusicVolume", 0.6f);
			PlayerPrefs.SetBool("MusicOn", true); 
			PlayerPrefs.SetFloat("SoundVolume", 1);
			PlayerPrefs.SetBool("SoundOn", true); 
			PlayerPrefs.Flush();

			// These match the defaults just stored, so the fields agree with the prefs without
			// reading them back.
			soundVolume = 1;
			soundOn = true;
		}
		else
		{
			soundVolume = PlayerPrefs.GetFloat("SoundVolume");
			soundOn = PlayerPrefs.GetBool("SoundOn");
		}
		// The position is cached once, and every click sound is played at this point.
		thisTransformPosition = transform.position;
		
		// This is reset on each Awake but not flushed here; it reaches storage on the next Flush,
		// which runs when a scene-loading option fires or on quit.
		PlayerPrefs.SetInt("AddNewChar", 0); 
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape closes an open donation panel first, and quits only when no panel is showing.
			if(DonationsPanelOff == false)
			{
				DonationsPanelOff = true;
				donationPanel.gameObject.SetActive(false);
			}
			else
			{
				Application.Quit();
			}
		}
		
		if(DonationsPanelOff)
		{
			if (Input.GetMouseButtonDown(0))
			{
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				// No layer mask is used, so the first collider along the ray within 16 units
				// decides which button was hit.
				hit = Physics2D.Raycast(ray.origin, ray.direction, 16);
				
				if(hit.collider != null)
				{
					if(hit.collider.gameObject.name == "NewQuad")
					{
						 if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						newClicked.SetActive(true);
						newQuad.SetActive(false);
						StartCoroutine(WaitLittleTime(1));
					}
					if(hit.collider.gameObject.name == "LoadQuad")
					{
						 if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						loadClicked.SetActive(true);
						loadQuad.SetActive(false);
						StartCoroutine(WaitLittleTime(2));
					}
					if(hit.collider.gameObject.name == "CreditsQuad")
					{
						 if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						creditsClicked.SetActive(true);
						creditsQuad.SetActive(false);
						StartCoroutine(WaitLittleTime(3));
					}
					if(hit.collider.gameObject.name == "SettingsQuad")
					{
						 if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						settingsClicked.SetActive(true);
						settingsQuad.SetActive(false);
						StartCoroutine(WaitLittleTime(4));
					}
					if(hit.collider.gameObject.name == "DonateQuad")
					{
						 if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						donateClicked.SetActive(true);
						donateQuad.SetActive(false);
						// Option codes do not follow the button order (donate is 6, exit is 5).
						// They must match the branches in WaitLittleTime.
						StartCoroutine(WaitLittleTime(6));
					}
					if(hit.collider.gameObject.name == "ExitQuad")
					{
						 if(soundOn)
						{
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						}
						exitClicked.SetActive(true);
						exitQuad.SetActive(false);
						StartCoroutine(WaitLittleTime(5));
					}
					// This quits at once, with no sound and no delay; the flush comes from
					// OnApplicationQuit.
					if(hit.collider.gameObject.name == "FrameXClose")
					{
						Application.Quit();
					}
				}
			}
		}
	}
	
	
	IEnumerator WaitLittleTime(int option)
	{
		// The pressed graphic stays on screen for this 0.1 s before the option takes effect.
		yield return new WaitForSeconds(0.1f);
		
		if(option == 1) // Create New Character
		{
			// The flag is flushed before the scene change so that the New scene can read it from
			// storage.
			PlayerPrefs.SetInt("CreateNewParty", 1);
			PlayerPrefs.Flush();

			Application.LoadLevel("New");
		}
		else if(option == 2) // Loadgame
		{
			PlayerPrefs.Flush();
			
			Application.LoadLevel("Load");
		}
		else if(option == 3) // Go Credit
		{
			PlayerPrefs.Flush();
			
			Application.LoadLevel("Credits");
		}
		else if(option == 4) // Go Settings
		{
			PlayerPrefs.Flush();
			
			Application.LoadLevel("Settings");
		}
		else if(option == 5) // Exit game
		{
			Application.Quit();
		}
		else if(option == 6)
		{
			// Donations Panel
			donationPanel.gameObject.SetActive(true);
			// Setting this to false stops Update from handling menu clicks. The donate quad is
			// restored here because this option stays in the same scene, unlike the scene-loading
			// options.
			DonationsPanelOff = false;
			
			donateQuad.SetActive(true);
			donateClicked.SetActive(false);
		}
	}
	
	public void OnApplicationQuit()
	{
		PlayerPrefs.Flush();
	}
	
	/// <summary>
	/// This does the same as the Escape branch in Update: it hides the panel and turns menu clicks
	/// back on.
	/// </summary>
	public void DonationBackButtonClicked()
	{
		donationPanel.gameObject.SetActive(false);
		DonationsPanelOff = true;
	}
}
