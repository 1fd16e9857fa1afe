/*
 * Runs a race-picking screen for one party member, read from the prefs store as the "Party" index
 * and that party's character slot. Awake reads the slot's alignment and greys out races that
 * alignment may not take, then defaults to Human. Update turns Escape and mouse clicks into
 * choices: picking a race swaps its normal and pressed graphics through UncheckOthersWithout and
 * records the race, its modifier and its maximum age. Back, Next and Help start WaitLittleTime,
 * which either leaves the scene, saves the choice under slot-indexed keys, or opens the help
 * panel. The helpPanelOff flag, shared by Update, WaitLittleTime and ReturnFromHelpPnel, blocks
 * clicks while help is shown.
 */
using UnityEngine;
using System.Collections;

public class New2RaceMenuControllerScript : MonoBehaviour {
	public AudioClip clickAudio;
	public RectTransform helpPanel;
	public GameObject human;
	public GameObject humanClicked;
	public GameObject elf;
	public GameObject elfClicked;
	public GameObject giant;
	public GameObject giantClicked;
	/// <summary>
	/// Each race with a NotAvailable object can be locked; UncheckOthersWithout reads whether that
	/// object is active to decide whether to restore the race's normal graphic.
	/// </summary>
	public GameObject giantNotAvailable;
	public TextMesh giantNotAvailable3DText;
	public GameObject gnome;
	public GameObject gnomeClicked;
	public GameObject dwarf;
	public GameObject dwarfClicked;
	public GameObject dwarfNotAvailable;
	public TextMesh dwarfNotAvailable3DText;
	public GameObject ogre;
	public GameObject ogreClicked;
	public GameObject ogreNotAvailable;
	public TextMesh ogreNotAvailable3DText;
	public GameObject morloch;
	public GameObject morlochClicked;
	public GameObject morlochNotAvailable;
	public TextMesh morlochNotAvailable3DText;
	public GameObject osiri;
	public GameObject osiriClicked;
	public GameObject osiriNotAvailable;
	public TextMesh osiriNotAvailable3DText;
	public GameObject troll;
	public GameObject trollClicked;
	public GameObject trollNotAvailable;
	public TextMesh trollNotAvailable3DText;

	public GameObject helpQuad;
	public GameObject helpClicked;
	public GameObject backQuad;
	public GameObject backClicked;
	public GameObject nextQuad;
	public GameObject nextClicked;

	public TextMesh numberOfChar;

	private Ray ray;
	private RaycastHit2D hit;
	/// <summary>
	/// Party index and character slot together form the prefs key prefix, e.g. party 2 and slot 1
	/// give keys such as "Party2_Alignment1".
	/// </summary>
	private int party;
	private int CharacterNumber;
	private string thisCharRace;
	private string thisCharAlignment;
	private float expModifier;
	private Vector3 thisTransformPosition;
	private int raceAge;
	private float soundVolume;
	private bool soundOn;
	/// <summary>
	/// True while the help panel is hidden; clicks are ignored and Escape closes the panel instead
	/// of leaving while it is false.
	/// </summary>
	private bool helpPanelOff = true;
	
	void Awake() {
		soundVolume = PreviewLabs.PlayerPrefs.GetFloat ("SoundVolume");
		soundOn  = PreviewLabs.PlayerPrefs.GetBool ("SoundOn");
		helpPanelOff = true;
		thisTransformPosition = this.transform.position;
		party = PreviewLabs.PlayerPrefs.GetInt ("Party");
		// The slot number picks which of four alignment keys is read; a value outside 0–3 leaves
		// thisCharAlignment null and the label unchanged, so no race is locked.
		CharacterNumber = PreviewLabs.PlayerPrefs.GetInt ("Party" + party.ToString () + "_CharacterNumber");
		
		if (CharacterNumber == 0) {
			numberOfChar.text = "First Char";
			thisCharAlignment = PreviewLabs.PlayerPrefs.GetString ("Party" + party.ToString () + "_Alignment0");
		} else if(CharacterNumber == 1) {
			numberOfChar.text = "Second Char";
			thisCharAlignment = PreviewLabs.PlayerPrefs.GetString ("Party" + party.ToString () + "_Alignment1");
		} else if(CharacterNumber == 2) {
			numberOfChar.text = "Third Char";
			thisCharAlignment = PreviewLabs.PlayerPrefs.GetString ("Party" + party.ToString () + "_Alignment2");
		} else if(CharacterNumber == 3) {
			numberOfChar.text = "Fourth Char";
			thisCharAlignment = PreviewLabs.PlayerPrefs.GetString ("Party" + party.ToString () + "_Alignment3");
		}
		// Locking a race deactivates its normal graphic, which Update checks through activeSelf,
		// so a locked race cannot be clicked.
		if (thisCharAlignment == "Good") {
			// Ogre, Troll are not available
			ogreNotAvailable.SetActive (true);
			ogre.SetActive (false);
			ogreNotAvailable3DText.color = Color.gray;
			trollNotAvailable.SetActive (true);
			troll.SetActive (false);
			trollNotAvailable3DText.color = Color.gray;
		} else if (thisCharAlignment == "Neutral") {
			// Morloch
			morlochNotAvailable.SetActive (true);
			morloch.SetActive (false);
			morlochNotAvailable3DText.color = Color.gray;
		} else if (thisCharAlignment == "Evil") {
			// Dwarf, Osiri
			dwarf.SetActive (false);
			dwarfNotAvailable3DText.color = Color.gray;
			dwarfNotAvailable.SetActive (true);
			osiri.SetActive (false);
			osiriNotAvailable3DText.color = Color.gray;
			osiriNotAvailable.SetActive (true);
		}

		// Default: Human
		thisCharRace = "Human";
		expModifier = 1.00f;
		raceAge = 120;
	}

	void Update () {
		// Escape first closes an open help panel; only a second press with help hidden flushes the
		// prefs and returns to the "New" scene.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (!helpPanelOff) {
				helpPanelOff = true;
				helpPanel.gameObject.SetActive (false);
			} else {
				PreviewLabs.PlayerPrefs.Flush ();
				Application.LoadLevel("New");
			}
		}

		if (helpPanelOff && Input.GetMouseButtonDown(0)) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// The 3D ray is flattened to its x and y parts for a 2D raycast of length 16, and the
			// hit collider's GameObject name selects the action.
			hit = Physics2D.Raycast (new Vector2(ray.origin.x, ray.origin.y), new Vector2(ray.direction.x, ray.direction.y), 16f);
			if (hit.collider != null) {
				if(hit.collider.gameObject.name == "FrameXClose") {
					PreviewLabs.PlayerPrefs.Flush ();
					Application.LoadLevel("New");
				}
				
				if(hit.collider.gameObject.name == "BackQuad") {
					if (soundOn) {
						AudioSource.PlayClipAtPoint (clickAudio, thisTransformPosition, soundVolume);
					}
					backClicked.SetActive (true);
					backQuad.SetActive (false);
					// The number passed to WaitLittleTime picks the action: 1 is back, 2 is next,
					// 3 is help.
					StartCoroutine (WaitLittleTime(1));
				}
				if(hit.collider.gameObject.name == "NextQuad") {
					if (soundOn) {
						AudioSource.PlayClipAtPoint (clickAudio, thisTransformPosition, soundVolume);
					}
					nextClicked.SetActive (true);
					nextQuad.SetActive (false);
					StartCoroutine (WaitLittleTime(2));
				}
				if(hit.collider.gameObject.name == "HelpQuad") {
					if (soundOn) {
						AudioSource.PlayClipAtPoint (clickAudio, thisTransformPosition, soundVolume);
					}
					helpClicked.SetActive (true);
					helpQuad.SetActive (false);
					StartCoroutine (WaitLittleTime(3));
				}
				
				// A race quad reacts only while its normal graphic is active, so clicking the race
				// that is already selected or one that is locked does nothing.
				if ((hit.collider.gameObject.name)=="1HumanQuad" && human.activeSelf) {
					if (soundOn) {
						AudioSource.PlayClipAtPoint (clickAudio, thisTransformPosition, soundVolume);
					}
					humanClicked.SetActive (true);
					human.SetActive (false);
					// Called after the pressed graphic is shown, so every other race goes back to
					// unpressed and at most one race stays selected.
					UncheckOthersWithout ("Human");
					thisCharRace = "Human";
					expModifier = 1.00f;
					raceAge = 120;
				}
				if ((hit.collider.gameObject.name)=="2ElfQuad" && elf.activeSelf) {
					if (soundOn) {
						AudioSource.PlayClipAtPoint (clickAudio, thisTransformPosition, soundVolume);
					}
					elfClicked.SetActive (true);
					elf.SetActive (false);
					UncheckOthersWithout ("Elf");
					thisCharRace = "Elf";
					// Elf, Giant and Gnome share this modifier; each race's modifier and age are
					// saved by Next into the slot's RaceModifier and MaxAge keys.
					expModifier = 1.18544750f;
					raceAge = 400;
				}
				if ((hit.collider.gameObject.name)=="3GiantQuad" && giant.activeSelf) {
					if (soundOn) {
						AudioSource.PlayClipAtPoint (clickAudio, thisTransformPosition, soundVolume);
					}
					giantClicked.SetActive (true);
					giant.SetActive (false);
					UncheckOthersWithout ("Giant");
					thisCharRace = "Giant";
					expModifier = 1.18544750f;
					raceAge = 225;
				}
				if ((hit.collider.gameObject.name)=="4GnomeQuad" && gnome.activeSelf) {
					if (soundOn) {
						AudioSource.PlayClipAtPoint (clickAudio, thisTransformPosition, soundVolume);
					}
					gnomeClicked.SetActive (true);
					gnome.SetActive (false);
					UncheckOthersWithout ("Gnome");
					thisCharRace = "Gnome";
					expModifier = 1.18544750f;
					raceAge = 300;
				}
				if ((hit.collider.gameObject.name)=="5DwarfQuad" && dwarf.activeSelf) {
					if (soundOn) {
						AudioSource.PlayClipAtPoint (clickAudio, thisTransformPosition, soundVolume);
					}
					dwarfClicked.SetActive (true);
					dwarf.SetActive (false);
					UncheckOthersWithout ("Dwarf");
					thisCharRace = "Dwarf";
					expModifier = 1.1055199f;
					raceAge = 275;
				}
				if ((hit.collider.gameObject.name)=="6OgreQuad" && ogre.activeSelf) {
					if (soundOn) {
						AudioSource.PlayClipAtPoint (clickAudio, thisTransformPosition, soundVolume);
					}
					ogreClicked.SetActive (true);
					ogre.SetActive (false);
					UncheckOthersWithout ("Ogre");
					thisCharRace = "Ogre";
					expModifier = 1.147146f;
					raceAge = 265;
				}
				if ((hit.collider.gameObject.name)=="7MorlochQuad" && morloch.activeSelf) {
					if (soundOn) {
						AudioSource.PlayClipAtPoint (clickAudio, thisTransformPosition, soundVolume);
					}
					morlochClicked.SetActive (true);
					morloch.SetActive (false);
					UncheckOthersWithout ("Morloch");
					thisCharRace = "Morloch";
					expModifier = 1.05819130f;
					raceAge = 175;
				}
				if ((hit.collider.gameObject.name)=="8OsiriQuad" && osiri.activeSelf) {
					if (soundOn) {
						AudioSource.PlayClipAtPoint (clickAudio, thisTransformPosition, soundVolume);
					}
					osiriClicked.SetActive (true);
					osiri.SetActive (false);
					UncheckOthersWithout ("Osiri");
					thisCharRace = "Osiri";
					expModifier = 1.22165870f;
					raceAge = 325;
				}
				if ((hit.collider.gameObject.name)=="9TrollQuad" && troll.activeSelf) {
					if (soundOn) {
						AudioSource.PlayClipAtPoint (clickAudio, thisTransformPosition, soundVolume);
					}
					trollClicked.SetActive (true);
					troll.SetActive (false);
					UncheckOthersWithout ("Troll");
					thisCharRace = "Troll";
					expModifier = 1.25647910f;
					raceAge = 285;
				}
			}
		}
	}
	
	/// <summary>
	/// Restores the normal graphic and hides the pressed one for every race except raceName; a race
	/// whose NotAvailable object is active is skipped, so a locked race keeps its normal graphic
	/// hidden.
	/// </summary>
	void UncheckOthersWithout(string raceName) {
		if (raceName != "Human") {
			human.SetActive (true);
			humanClicked.SetActive (false);
		}
		if (raceName != "Elf") {
			elf.SetActive (true);
			elfClicked.SetActive (false);
		}
		if (raceName != "Giant" && !giantNotAvailable.activeSelf) {
			giant.SetActive (true);
			giantClicked.SetActive (false);
		}
		if (raceName != "Gnome") {
			gnome.SetActive (true);
			gnomeClicked.SetActive (false);
		}
		if (raceName != "Dwarf" && !dwarfNotAvailable.activeSelf) {
			dwarf.SetActive (true);
			dwarfClicked.SetActive (false);
		}
		if (raceName != "Ogre" && !ogreNotAvailable.activeSelf) {
			ogre.SetActive (true);
			ogreClicked.SetActive (false);
		}
		if (raceName != "Morloch" && !morlochNotAvailable.activeSelf) {
			morloch.SetActive (true);
			morlochClicked.SetActive (false);
		}
		if (raceName != "Osiri" && !osiriNotAvailable.activeSelf) {
			osiri.SetActive (true);
			osiriClicked.SetActive (false);
		}
		if (raceName != "Troll" && !trollNotAvailable.activeSelf) {
			troll.SetActive (true);
			trollClicked.SetActive (false);
		}
	}
	
	IEnumerator WaitLittleTime(int option) {
		// The short wait lets the pressed graphic turned on by Update render before the action
		// runs.
		yield return new WaitForSeconds(0.01f);
		if (option == 1) {
			PreviewLabs.PlayerPrefs.Flush ();
			Application.LoadLevel("New");
		} else if (option == 2) { // Next
			if (CharacterNumber == 0) {
				PreviewLabs.PlayerPrefs.SetString ("Party" + party.ToString () + "_PlayerRace0", thisCharRace);
				PreviewLabs.PlayerPrefs.SetFloat ("Party" + party.ToString () + "_RaceModifier0", expModifier);
				PreviewLabs.PlayerPrefs.SetInt ("Party" + party.ToString () + "_MaxAge0", raceAge);
			} else if (CharacterNumber == 1) {
				PreviewLabs.PlayerPrefs.SetString ("Party" + party.ToString () + "_PlayerRace1", thisCharRace);
				PreviewLabs.PlayerPrefs.SetFloat ("Party" + party.ToString () + "_RaceModifier1", expModifier);
				PreviewLabs.PlayerPrefs.SetInt ("Party" + party.ToString () + "_MaxAge1", raceAge);
			} else if (CharacterNumber == 2) {
				PreviewLabs.PlayerPrefs.SetString ("Party" + party.ToString () + "_PlayerRace2", thisCharRace);
				PreviewLabs.PlayerPrefs.SetFloat ("Party" + party.ToString () + "_RaceModifier2", expModifier);
				PreviewLabs.PlayerPrefs.SetInt ("Party" + party.ToString () + "_MaxAge2", raceAge);
			} else {
				PreviewLabs.PlayerPrefs.SetString ("Party" + party.ToString () + "_PlayerRace3", thisCharRace);
				PreviewLabs.PlayerPrefs.SetFloat ("Party" + party.ToString () + "_RaceModifier3", expModifier);
				PreviewLabs.PlayerPrefs.SetInt ("Party" + party.ToString () + "_MaxAge3", raceAge);
			}
			// Flushing before the scene change persists the three values for the next scene to
			// read.
			PreviewLabs.PlayerPrefs.Flush ();
			Application.LoadLevel("New3Stats");
		} else if (option == 3) {
			// Setting the flag to false makes Update ignore clicks and lets Escape close the
			// panel; the help button is restored to its unpressed graphic.
			helpPanelOff = false;
			helpQuad.SetActive (true);
			helpClicked.SetActive (false);
			helpPanel.gameObject.SetActive (true);
		}
	}
	
	/// <summary>
	/// Hides the help panel and resets the flag so Update accepts clicks again, with the same click
	/// sound as the other buttons.
	/// </summary>
	public void ReturnFromHelpPnel() {
		if (soundOn) {
			AudioSource.PlayClipAtPoint (clickAudio, thisTransformPosition, soundVolume);
		}
		helpPanelOff = true;
		helpPanel.gameObject.SetActive (false);
	}
}
