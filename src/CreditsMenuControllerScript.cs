/*
 * Reads the sound settings once in Awake. Escape or ReturnToMainMenu loads the Main_Menu scene,
 * and the button path plays a click only when sound is on.
 */
using UnityEngine;

public class CreditsMenuControllerScript : MonoBehaviour {


	public AudioClip clickAudio;

	
	private float soundVolume;
	private bool  soundOn;
	
	
	void Awake(){
		soundVolume = PreviewLabs.PlayerPrefs.GetFloat("SoundVolume");
		soundOn = PreviewLabs.PlayerPrefs.GetBool("SoundOn");
	}	
	
	void Update(){
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("Main_Menu");	
		}
	}
	
	
	public void ReturnToMainMenu () {
		if (soundOn) AudioSource.PlayClipAtPoint(clickAudio, transform.position, soundVolume);

		Application.LoadLevel("Main_Menu");
		
	}
	
}
