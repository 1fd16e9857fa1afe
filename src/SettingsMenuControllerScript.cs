/*
 * Runs the settings screen: it loads saved music, sound and combat-portrait preferences into the
 * UI controls on wake, and in each frame handles the Escape key and left clicks raycast against
 * named 2D colliders. A click swaps a button for its pressed image and starts WaitLittleTime,
 * which after a short delay carries out the chosen action by its code number. Any way of leaving
 * the screen writes the current control values back to PreviewLabs.PlayerPrefs and flushes them
 * before the main menu loads.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SettingsMenuControllerScript : MonoBehaviour {

	public GameObject resetWarningMessageBox;
	public GameObject noButton;
	public GameObject noButtonClicked;
	public GameObject yesButton;
	public GameObject yesButtonClicked;
	public GameObject resetButton;
	public GameObject resetButtonClicked;
	public Slider musicSlider;
	public Toggle musicToggle;
	public Slider soundSlider;
	public Toggle soundToggle;
	public Toggle combatPortraitsToggle;
	public AudioClip clickAudio;
	public GameObject backQuad;
	public GameObject backClicked;

	private Ray ray;
	private RaycastHit2D hit;

	private void Awake() {
		musicSlider.value = PreviewLabs.PlayerPrefs.GetFloat("MusicVolume");
		musicToggle.isOn = PreviewLabs.PlayerPrefs.GetBool("MusicOn");
		soundSlider.value = PreviewLabs.PlayerPrefs.GetFloat("SoundVolume");
		soundToggle.isOn = PreviewLabs.PlayerPrefs.GetBool("SoundOn");
		// The stored flag holds the opposite of the toggle, and SaveMusicAnSoundSettings inverts
		// it again, so the value keeps its meaning across a load and save.
		combatPortraitsToggle.isOn = !PreviewLabs.PlayerPrefs.GetBool("IsCombatPortraits");
	}
	
	private void Update () {

		if (Input.GetKeyDown(KeyCode.Escape)) {
			// With the reset warning open, Escape only closes the warning and stays on this
			// screen.
			if (resetWarningMessageBox.activeSelf) {
				resetWarningMessageBox.SetActive(false);
			} else {
				SaveMusicAnSoundSettings();
				Application.LoadLevel("Main_Menu");
			}
		}

		if (Input.GetMouseButtonDown(0)) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// The hit test uses a 2D raycast from the camera ray's origin, capped at a distance of
			// 16, so only colliders within that range respond.
			hit = Physics2D.Raycast(ray.origin, ray.direction, 16);
			if (hit.collider != null) {
				if (resetWarningMessageBox.activeSelf) {
					if (hit.collider.gameObject.name == "NoButton") { 
						noButtonClicked.SetActive(true); noButton.SetActive(false);
						StartCoroutine(WaitLittleTime(2));
					}
					if (hit.collider.gameObject.name == "YesButton") { 
						yesButtonClicked.SetActive(true); yesButton.SetActive(false);
						StartCoroutine(WaitLittleTime(3));
					}
				} else { 
					if (hit.collider.gameObject.name == "ResetQuad") { 
						resetButtonClicked.SetActive(true); resetButton.SetActive(false);
						StartCoroutine(WaitLittleTime(4));
					}
					// The close frame saves and leaves at once, with no click sound or delay,
					// unlike BackQuad.
					if (hit.collider.gameObject.name == "FrameXClose") { 
						SaveMusicAnSoundSettings();
						Application.LoadLevel("Main_Menu");
					}
					if (hit.collider.gameObject.name == "BackQuad") { 
						if (soundToggle.isOn) AudioSource.PlayClipAtPoint(clickAudio, transform.position, soundSlider.value);
						backClicked.SetActive(true); backQuad.SetActive(false);
						SaveMusicAnSoundSettings();
						// Code 1 loads the main menu after the delay, so the pressed image stays
						// visible and the click sound plays first.
						StartCoroutine(WaitLittleTime(1));
					}
				}
			}
		}
	}
		
	private void SaveMusicAnSoundSettings() {
		PreviewLabs.PlayerPrefs.SetFloat("MusicVolume", musicSlider.value);
		PreviewLabs.PlayerPrefs.SetBool("MusicOn", musicToggle.isOn);
		PreviewLabs.PlayerPrefs.SetFloat("SoundVolume", soundSlider.value);
		PreviewLabs.PlayerPrefs.SetBool("SoundOn", soundToggle.isOn);
		PreviewLabs.PlayerPrefs.SetBool("IsCombatPortraits", !combatPortraitsToggle.isOn);
		PreviewLabs.PlayerPrefs.Flush();
	}

	/// <summary>
	/// nrChoice selects the action: 1 leaves, 2 cancels the warning, 3 resets all preferences, 4
	/// opens the warning. Other values do nothing after the 0.1 second wait.
	/// </summary>
	IEnumerator WaitLittleTime(int nrChoice) {
		yield return new WaitForSeconds(.1f);

		if (nrChoice == 1) {
			Application.LoadLevel("Main_Menu");
		} else if (nrChoice == 2) {
			noButton.SetActive(true); noButtonClicked.SetActive(false);
			resetWarningMessageBox.SetActive(false);
		} else if (nrChoice == 3) {
			yesButton.SetActive(true); yesButtonClicked.SetActive(false);
			PreviewLabs.PlayerPrefs.DeleteAll();
			PreviewLabs.PlayerPrefs.Flush();
			// The reset wipes every key, then marks first start and calls
			// SaveMusicAnSoundSettings, so the current slider and toggle values are written back
			// and flushed again.
			PreviewLabs.PlayerPrefs.SetInt("FirstTimeStartingGame", 1);
			SaveMusicAnSoundSettings();
			resetWarningMessageBox.SetActive(false);
		} else if (nrChoice == 4) {
			resetWarningMessageBox.SetActive(true);
			resetButton.SetActive(true); resetButtonClicked.SetActive(false);
		}
	}
}
