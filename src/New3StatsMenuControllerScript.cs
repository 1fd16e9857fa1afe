/*
 * Lets the player spend a race-specific pool of points on six ability scores for one character of
 * the current party, then saves those scores. Awake reads the party, the character slot and the
 * race from the PreviewLabs PlayerPrefs, then sets the starting values, the range labels and the
 * point pool. Update raycasts each mouse click against named 2D colliders; a plus or minus click
 * is checked against the race bounds in NotBelowMinimum and NotAboveMaximum, then moves one point
 * between availablePoints and the number text. The number TextMeshes are the only place the
 * current scores are kept, and they are parsed again on every click and on save. Each pressed
 * button swaps to its clicked object, and a short coroutine restores it, greys it out if the next
 * step would leave the range, or carries out Back, Next or Help.
 */
using UnityEngine;
using System.Collections;
using PreviewLabs;
using System.Collections.Generic;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class New3StatsMenuControllerScript : MonoBehaviour {
		
	/// <summary>
	/// Played at thisTransformPosition for every accepted click, but only when soundOn is true.
	/// </summary>
	public AudioClip clickAudio;
	/// <summary>
	/// While this panel is shown, helpPanelOff is false: Update ignores mouse clicks and Escape
	/// only closes the panel.
	/// </summary>
	public RectTransform helpPanel;
	/// <summary>
	/// Labels showing each stat's name and range; Awake writes the range text separately from the
	/// bounds in NotBelowMinimum and NotAboveMaximum, so a range change must be made in all three
	/// places.
	/// </summary>
	public TextMesh strength3DText;
	public TextMesh intelligence3DText;
	public TextMesh wisdom3DText;
	public TextMesh constitution3DText;
	public TextMesh charisma3DText;
	public TextMesh dexterity3DText;
	/// <summary>
	/// Current values as two-character text, padded by formatNumber (" 9", "12"); int.Parse reads
	/// them back on every click and on save, and it accepts the leading space, so these must hold
	/// nothing but a padded integer.
	/// </summary>
	public TextMesh strengthNumber3DText;
	public TextMesh intelligenceNumber3DText;
	public TextMesh wisdomNumber3DText;
	public TextMesh constitutionNumber3DText;
	public TextMesh charismaNumber3DText;
	public TextMesh dexterityNumber3DText;
	/// <summary>
	/// Shows availablePoints in the same padded form, refreshed after every accepted change.
	/// </summary>
	public TextMesh points3DText;
	/// <summary>
	/// Each stat has a minus and a plus button, each with a normal, a clicked and a not-available
	/// object. The code switches them in pairs; an active not-available object is what makes Update
	/// reject a click on that button.
	/// </summary>
	public GameObject strengthMinus;
	public GameObject strengthMinusClicked;
	public GameObject strengthMinusNotAvailable;
	public GameObject strengthPlus;
	public GameObject strengthPlusClicked;
	public GameObject strengthPlusNotAvailable;
	public GameObject intelligenceMinus;
	public GameObject intelligenceMinusClicked;
	public GameObject intelligenceMinusNotAvailable;
	public GameObject intelligencePlus;
	public GameObject intelligencePlusClicked;
	public GameObject intelligencePlusNotAvailable;
	public GameObject wisdomMinus;
	public GameObject wisdomMinusClicked;
	public GameObject wisdomMinusNotAvailable;
	public GameObject wisdomPlus;
	public GameObject wisdomPlusClicked;
	public GameObject wisdomPlusNotAvailable;
	public GameObject constitutionMinus;
	public GameObject constitutionMinusClicked;
	public GameObject constitutionMinusNotAvailable;
	public GameObject constitutionPlus;
	public GameObject constitutionPlusClicked;
	public GameObject constitutionPlusNotAvailable;
	public GameObject charismaMinus;
	public GameObject charismaMinusClicked;
	public GameObject charismaMinusNotAvailable;
	public GameObject charismaPlus;
	public GameObject charismaPlusClicked;
	public GameObject charismaPlusNotAvailable;
	public GameObject dexterityMinus;
	public GameObject dexterityMinusClicked;
	public GameObject dexterityMinusNotAvailable;
	public GameObject dexterityPlus;
	public GameObject dexterityPlusClicked;
	public GameObject dexterityPlusNotAvailable;
	/// <summary>
	/// Help, Back and Next each swap to their clicked object on press, and WaitLittleTimeButtons
	/// acts after the delay.
	/// </summary>
	public GameObject helpQuad;
	public GameObject helpClicked;
	public GameObject backQuad;
	public GameObject backClicked;
	public GameObject nextQuad;
	public GameObject nextClicked;
	/// <summary>
	/// Set in Awake to the ordinal of the character slot being edited.
	/// </summary>
	public TextMesh numberOfChar;
	
	/// <summary>
	/// Reused for each click; only the result of the latest raycast matters.
	/// </summary>
	private Ray ray;
	private RaycastHit2D hit;
	/// <summary>
	/// Scratch value: the parsed text of the clicked stat plus or minus one, checked before it is
	/// written back.
	/// </summary>
	private int statNumber;
	/// <summary>
	/// Points left to spend. Minus adds one and plus subtracts one, so the stat total plus this
	/// pool stays the same as after Awake.
	/// </summary>
	private int availablePoints;
	/// <summary>
	/// Selects the branch in Awake and in both bound checks. With an unknown or null race,
	/// availablePoints stays 0 and both checks return false, so every plus and minus click is
	/// rejected.
	/// </summary>
	private string thisCharRace;
    private int party;
    /// <summary>
    /// Slot 0 to 3 within the party; it picks the key suffix for the race read here and for the six
    /// scores saved by WaitLittleTimeButtons.
    /// </summary>
    private int CharacterNumber;
	/// <summary>
	/// Cached once, because every click sound is played at this point.
	/// </summary>
	private Vector3 thisTransformPosition;
	/// <summary>
	/// Starts true so clicks work until Help opens the panel.
	/// </summary>
	private bool helpPanelOff = true;
	private float soundVolume;
	private bool soundOn;

	/// <summary>
	/// Loads settings and the current character, then fills in the screen before the first Update.
	/// Only the text is set here; the button objects keep the states they have in the scene.
	/// </summary>
	void Awake () {
		// Sound settings are read only here, so every click sound on this screen uses these
		// values.
		soundVolume = PlayerPrefs.GetFloat ("SoundVolume");
		soundOn = PlayerPrefs.GetBool ("SoundOn");
		helpPanelOff = true;
		thisTransformPosition = this.transform.position;
        party = PlayerPrefs.GetInt("Party");
        // The key is built from the party index: party 2 reads "Party2_CharacterNumber". The same
        // prefix is used for every key this class reads and writes.
        CharacterNumber = PlayerPrefs.GetInt("Party" + party + "_CharacterNumber");
        // The slot picks the label and the race key suffix; for example, party 2 slot 1 reads
        // "Party2_PlayerRace1". Any value outside 0 to 3 leaves thisCharRace null, and no race
        // branch below matches.
        if (CharacterNumber == 0) { numberOfChar.text = "First Char"; thisCharRace = PlayerPrefs.GetString("Party" + party + "_PlayerRace0"); }
        else if (CharacterNumber == 1) { numberOfChar.text = "Second Char"; thisCharRace = PlayerPrefs.GetString("Party" + party + "_PlayerRace1"); }
        else if (CharacterNumber == 2) { numberOfChar.text = "Third Char"; thisCharRace = PlayerPrefs.GetString("Party" + party + "_PlayerRace2"); }
        else if (CharacterNumber == 3) { numberOfChar.text = "Fourth Char"; thisCharRace = PlayerPrefs.GetString("Party" + party + "_PlayerRace3"); }
		
		// Each race branch sets the starting text, the point pool and the range labels. The
		// starting numbers are already written in formatNumber's two-character form, so the first
		// int.Parse sees the same layout as later values.
		if (thisCharRace == "Human") {
			// Human pool: for example, 5 points could raise Strength from 9 to 14, which is still
			// within the 4-17 label.
			availablePoints = 5;
			strengthNumber3DText.text = " 9"; intelligenceNumber3DText.text = " 9"; wisdomNumber3DText.text = " 9"; constitutionNumber3DText.text = "11"; charismaNumber3DText.text = "10"; dexterityNumber3DText.text = "11";
			strength3DText.text = "Strength (4-17)";
			intelligence3DText.text = "Intelligence (4-18)";
			wisdom3DText.text = "Wisdom (4-18)";
			constitution3DText.text = "Constitution (6-17)";
			charisma3DText.text = "Charisma (5-18)";
			dexterity3DText.text = "Dexterity (6-18)";
		}
		else if (thisCharRace == "Elf") {
			// Elf pool of 7; Elf Intelligence starts at 12 of 7-21, so all 7 points fit there (12
			// + 7 = 19).
			availablePoints = 7;
			strengthNumber3DText.text = " 7"; intelligenceNumber3DText.text = "12"; wisdomNumber3DText.text = "12"; constitutionNumber3DText.text = " 7"; charismaNumber3DText.text = " 9"; dexterityNumber3DText.text = " 9";
			strength3DText.text = "Strength (2-14)";
			intelligence3DText.text = "Intelligence (7-21)";
			wisdom3DText.text = "Wisdom (7-20)";
			constitution3DText.text = "Constitution (2-15)";
			charisma3DText.text = "Charisma (4-18)";
			dexterity3DText.text = "Dexterity (4-19)";
		}
		else if (thisCharRace == "Giant") {
			// Giant Strength starts at 15 of 10-24, so it can go down by 5 to get 5 more points to
			// spend.
			availablePoints = 6;
			strengthNumber3DText.text = "15"; intelligenceNumber3DText.text = " 8"; wisdomNumber3DText.text = " 8"; constitutionNumber3DText.text = "13"; charismaNumber3DText.text = " 7"; dexterityNumber3DText.text = " 9";
			strength3DText.text = "Strength (10-24)";
			intelligence3DText.text = "Intelligence (3-17)";
			wisdom3DText.text = "Wisdom (3-17)";
			constitution3DText.text = "Constitution (8-18)";
			charisma3DText.text = "Charisma (2-15)";
			dexterity3DText.text = "Dexterity (4-18)";
		}
		else if (thisCharRace == "Gnome") {
			// Gnome has the smallest pool (2); more points can only come from lowering stats, for
			// example Charisma from 13 towards its minimum of 8.
			availablePoints = 2;
			strengthNumber3DText.text = " 8"; intelligenceNumber3DText.text = "11"; wisdomNumber3DText.text = "11"; constitutionNumber3DText.text = " 8"; charismaNumber3DText.text = "13"; dexterityNumber3DText.text = "11";
			strength3DText.text = "Strength (3-17)";
			intelligence3DText.text = "Intelligence (6-19)";
			wisdom3DText.text = "Wisdom (6-19)";
			constitution3DText.text = "Constitution (3-18)";
			charisma3DText.text = "Charisma (8-23)";
			dexterity3DText.text = "Dexterity (6-18)";
		}
		else if (thisCharRace == "Dwarf") {
			// Dwarf pool of 10, the only pool here that reaches two digits, so the points line
			// below starts without the padding space.
			availablePoints = 10;
			strengthNumber3DText.text = " 9"; intelligenceNumber3DText.text = " 8"; wisdomNumber3DText.text = "11"; constitutionNumber3DText.text = " 9"; charismaNumber3DText.text = " 7"; dexterityNumber3DText.text = " 9";
			strength3DText.text = "Strength (4-19)";
			intelligence3DText.text = "Intelligence (3-18)";
			wisdom3DText.text = "Wisdom (6-19)";
			constitution3DText.text = "Constitution (4-19)";
			charisma3DText.text = "Charisma (2-16)";
			dexterity3DText.text = "Dexterity (4-18)";
		}
		else if (thisCharRace == "Ogre") {
			availablePoints = 5;
			strengthNumber3DText.text = "13"; intelligenceNumber3DText.text = " 7"; wisdomNumber3DText.text = " 7"; constitutionNumber3DText.text = "15"; charismaNumber3DText.text = " 9"; dexterityNumber3DText.text = "10";
			strength3DText.text = "Strength (8-21)";
			intelligence3DText.text = "Intelligence (2-16)";
			wisdom3DText.text = "Wisdom (2-16)";
			constitution3DText.text = "Constitution (10-20)";
			charisma3DText.text = "Charisma (4-18)";
			dexterity3DText.text = "Dexterity (5-16)";
		}
		else if (thisCharRace == "Morloch") {
			availablePoints = 8;
			strengthNumber3DText.text = "12"; intelligenceNumber3DText.text = " 9"; wisdomNumber3DText.text = " 9"; constitutionNumber3DText.text = " 8"; charismaNumber3DText.text = " 7"; dexterityNumber3DText.text = " 9";
			strength3DText.text = "Strength (7-19)";
			intelligence3DText.text = "Intelligence (4-18)";
			wisdom3DText.text = "Wisdom (4-19)";
			constitution3DText.text = "Constitution (3-15)";
			charisma3DText.text = "Charisma (2-14)";
			dexterity3DText.text = "Dexterity (4-20)";
		}
		else if (thisCharRace == "Osiri") {
			availablePoints = 5;
			strengthNumber3DText.text = " 9"; intelligenceNumber3DText.text = " 9"; wisdomNumber3DText.text = " 8"; constitutionNumber3DText.text = "11"; charismaNumber3DText.text = " 9"; dexterityNumber3DText.text = "15";
			strength3DText.text = "Strength (4-17)";
			intelligence3DText.text = "Intelligence (4-18)";
			wisdom3DText.text = "Wisdom (3-18)";
			constitution3DText.text = "Constitution (6-17)";
			charisma3DText.text = "Charisma (4-17)";
			dexterity3DText.text = "Dexterity (10-23)";
		}
		else if (thisCharRace == "Troll") {
			availablePoints = 6;
			strengthNumber3DText.text = "13"; intelligenceNumber3DText.text = " 9"; wisdomNumber3DText.text = " 7"; constitutionNumber3DText.text = "10"; charismaNumber3DText.text = " 7"; dexterityNumber3DText.text = "12";
			strength3DText.text = "Strength (8-20)";
			intelligence3DText.text = "Intelligence (4-18)";
			wisdom3DText.text = "Wisdom (2-18)";
			constitution3DText.text = "Constitution (5-18)";
			charisma3DText.text = "Charisma (2-16)";
			dexterity3DText.text = "Dexterity (7-20)";
		}
		
		// Pads single digits to keep the width: 5 becomes "Points:  5" through the " 0" custom
		// format, while 10 becomes "Points: 10". RefreshAvailablePoints repeats this rule.
		if (availablePoints >= 10)
			points3DText.text = "Points: " + availablePoints.ToString();
		else points3DText.text = "Points: " + availablePoints.ToString(" 0");
	}

	/// <summary>
	/// Runs every frame. Escape is checked before clicks; clicks are only handled while the help
	/// panel is hidden.
	/// </summary>
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// When the help panel is open, Escape only closes it; otherwise it leaves the screen
			// without saving the scores.
			if (helpPanelOff == false) {
				helpPanelOff = true;
				helpPanel.gameObject.SetActive(false);
			}
			else {
				// Every scene load in this class is preceded by a Flush of the PreviewLabs
				// PlayerPrefs.
				PlayerPrefs.Flush();
				Application.LoadLevel("New2Race");
			}
		}
		// The camera ray's origin and direction are Vector3 and are converted to Vector2 for
		// Physics2D.Raycast, so only their x and y parts are used; 16 is the maximum cast
		// distance.
		if (helpPanelOff == true && Input.GetMouseButtonDown(0)) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			hit = Physics2D.Raycast(ray.origin, ray.direction, 16.0f);
			// The checks that follow are separate ifs on the collider's name, so the scene object
			// names must match these strings exactly; a click on any other collider does nothing.
			if (hit.collider != null) {
				// Close leaves at once, with no sound and no clicked-state delay, unlike Back.
				if (hit.collider.gameObject.name == "FrameXClose") { 
					PlayerPrefs.Flush();
					Application.LoadLevel("New2Race"); 
				}
				// Back shows the pressed look, then option 1 in WaitLittleTimeButtons loads the
				// previous scene after the delay.
				if (hit.collider.gameObject.name == "BackQuad") {
                    if (soundOn)
                        AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
                    backClicked.SetActive(true);
					backQuad.SetActive(false);
					StartCoroutine(WaitLittleTimeButtons(1));
				}
				// Next saves the six scores through option 2. Unspent points are not checked, so
				// the player can continue with points left over.
				if (hit.collider.gameObject.name == "NextQuad") {
                    if (soundOn)
                        AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
                    nextClicked.SetActive(true);
					nextQuad.SetActive(false);
					StartCoroutine(WaitLittleTimeButtons(2));
				}
				// Help opens the panel through option 3 after the delay; until then helpPanelOff
				// is still true.
				if (hit.collider.gameObject.name == "HelpQuad") {
                    if (soundOn)
                        AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
                    helpClicked.SetActive(true);
					helpQuad.SetActive(false);
					StartCoroutine(WaitLittleTimeButtons(3));
				}				
				// Lowering a stat: it is blocked if the minus button is greyed or if the value
				// minus one is under the race minimum. For example, Human Strength at 5 becomes 4,
				// which is allowed, and one point is refunded.
				if (hit.collider.gameObject.name == "StrengthMinusQuad") { if (strengthMinusNotAvailable.activeSelf == false) {
					statNumber = int.Parse (strengthNumber3DText.text); statNumber -= 1;
					if (NotBelowMinimum(statNumber, "Strength")) {
						if (soundOn)
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
                        // Lowering a stat moves it off its maximum, so a greyed plus button is
                        // enabled again.
                        if (strengthPlusNotAvailable.activeSelf)
							{ strengthPlus.SetActive(true); strengthPlusNotAvailable.SetActive(false); }
						strengthMinusClicked.SetActive(true); strengthMinus.SetActive(false);
						// Passes the value one step further down, so the coroutine greys the minus
						// button when the next press would break the minimum: Human Strength at 4
						// passes 3, which fails. StartCoroutine runs only up to the first yield,
						// which comes first in WaitLittleTime, so the text updates below happen
						// before the check.
						StartCoroutine (WaitLittleTime (statNumber - 1, 0.01f));
						availablePoints += 1; strengthNumber3DText.text = formatNumber(statNumber); 
						RefreshAvailablePoints();
					}
				} }
				// Raising a stat also needs at least one point. The plus button is not greyed when
				// the points run out; this availablePoints check is what blocks it.
				if (hit.collider.gameObject.name == "StrengthPlusQuad") { if (availablePoints > 0 && strengthPlusNotAvailable.activeSelf == false) {
					statNumber = int.Parse(strengthNumber3DText.text); statNumber += 1;
					// Human Strength at 16 becomes 17, which is allowed; the coroutine then checks
					// 18 and greys the plus button.
					if (NotAboveMaximum(statNumber, "Strength")) {
						if (soundOn)
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						if (strengthMinusNotAvailable.activeSelf)
							{ strengthMinus.SetActive(true); strengthMinusNotAvailable.SetActive(false); }
						strengthPlusClicked.SetActive(true); strengthPlus.SetActive(false);
						StartCoroutine (WaitLittleTime (statNumber + 1, 0.01f));
						// Writes the new value back through formatNumber so that the next
						// int.Parse and the save read the same two-character layout.
						availablePoints -= 1; strengthNumber3DText.text = formatNumber(statNumber);
						RefreshAvailablePoints();
					}
				} }

				// Has the same steps as the Strength minus block. The stat name must match a case
				// label in NotBelowMinimum exactly, or the check returns false and every click is
				// ignored.
				if (hit.collider.gameObject.name == "IntelligenceMinusQuad") { if (intelligenceMinusNotAvailable.activeSelf == false) {
					statNumber = int.Parse (intelligenceNumber3DText.text); statNumber -= 1;
					if (NotBelowMinimum(statNumber, "Intelligence")) {
						if (soundOn)
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						if (intelligencePlusNotAvailable.activeSelf)
							{ intelligencePlus.SetActive(true); intelligencePlusNotAvailable.SetActive(false); }
						intelligenceMinusClicked.SetActive(true); intelligenceMinus.SetActive(false);
						StartCoroutine (WaitLittleTime (statNumber - 1, 0.01f));
						availablePoints += 1; intelligenceNumber3DText.text = formatNumber(statNumber);
						RefreshAvailablePoints();
					}
				} }
				// The points test comes before parsing, so with 0 points left nothing changes and
				// no sound plays.
				if (hit.collider.gameObject.name == "IntelligencePlusQuad") { if (availablePoints > 0 && intelligencePlusNotAvailable.activeSelf == false) {
					statNumber = int.Parse(intelligenceNumber3DText.text); statNumber += 1;
					if (NotAboveMaximum(statNumber, "Intelligence")) {	
						if (soundOn)
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						if (intelligenceMinusNotAvailable.activeSelf)
							{ intelligenceMinus.SetActive(true); intelligenceMinusNotAvailable.SetActive(false); }
						intelligencePlusClicked.SetActive(true); intelligencePlus.SetActive(false);
						StartCoroutine (WaitLittleTime (statNumber + 1, 0.01f));
						availablePoints -= 1; intelligenceNumber3DText.text = formatNumber(statNumber);
						RefreshAvailablePoints();
					}
				} }

				// Elf Wisdom starts at 12 with a minimum of 7, so five presses here refund 5
				// points before the button greys out.
				if (hit.collider.gameObject.name == "WisdomMinusQuad") { if (wisdomMinusNotAvailable.activeSelf == false) {
					statNumber = int.Parse (wisdomNumber3DText.text); statNumber -= 1;
					if (NotBelowMinimum(statNumber, "Wisdom")) {
						if (soundOn)
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						if (wisdomPlusNotAvailable.activeSelf)
							{ wisdomPlus.SetActive(true); wisdomPlusNotAvailable.SetActive(false); }
						wisdomMinusClicked.SetActive(true); wisdomMinus.SetActive(false);
						StartCoroutine (WaitLittleTime (statNumber - 1, 0.01f));
						availablePoints += 1; wisdomNumber3DText.text = formatNumber(statNumber);
						RefreshAvailablePoints();
					}
				} }
				// Elf Wisdom can rise to 20; from 12 that takes 8 points, one more than the Elf
				// pool.
				if (hit.collider.gameObject.name == "WisdomPlusQuad") { if (availablePoints > 0 && wisdomPlusNotAvailable.activeSelf == false) {
					statNumber = int.Parse(wisdomNumber3DText.text); statNumber += 1; 
					if (NotAboveMaximum(statNumber, "Wisdom")) {
						if (soundOn)
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						if (wisdomMinusNotAvailable.activeSelf)
							{ wisdomMinus.SetActive(true); wisdomMinusNotAvailable.SetActive(false); }
						wisdomPlusClicked.SetActive(true); wisdomPlus.SetActive(false);
						StartCoroutine (WaitLittleTime (statNumber + 1, 0.01f));
						availablePoints -= 1; wisdomNumber3DText.text = formatNumber(statNumber);
						RefreshAvailablePoints();
					}
				} }

				// Ogre Constitution starts at 15 with a minimum of 10, so the minus button greys
				// after the fifth press.
				if (hit.collider.gameObject.name == "ConstitutionMinusQuad") { if (constitutionMinusNotAvailable.activeSelf == false) {
					statNumber = int.Parse (constitutionNumber3DText.text); statNumber -= 1;
					if (NotBelowMinimum(statNumber, "Constitution")) {
						if (soundOn)
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						if (constitutionPlusNotAvailable.activeSelf)
							{ constitutionPlus.SetActive(true); constitutionPlusNotAvailable.SetActive(false); }
						constitutionMinusClicked.SetActive(true); constitutionMinus.SetActive(false);
						StartCoroutine (WaitLittleTime (statNumber - 1, 0.01f));
						availablePoints += 1; constitutionNumber3DText.text = formatNumber(statNumber);
						RefreshAvailablePoints();
					}
				} }
				// Human Constitution can go from 11 to 17, but the pool of 5 stops it at 16 unless
				// points are freed elsewhere.
				if (hit.collider.gameObject.name == "ConstitutionPlusQuad") { if (availablePoints > 0 && constitutionPlusNotAvailable.activeSelf == false) {
					statNumber = int.Parse(constitutionNumber3DText.text); statNumber += 1;
					if (NotAboveMaximum(statNumber, "Constitution")) {	
						if (soundOn)
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						if (constitutionMinusNotAvailable.activeSelf)
							{ constitutionMinus.SetActive(true); constitutionMinusNotAvailable.SetActive(false); }
						constitutionPlusClicked.SetActive(true); constitutionPlus.SetActive(false);
						StartCoroutine (WaitLittleTime (statNumber + 1, 0.01f));
						availablePoints -= 1; constitutionNumber3DText.text = formatNumber(statNumber);
						RefreshAvailablePoints();
					}
				} }

				// Gnome Charisma starts at 13 in 8-23; lowering it is the main way a Gnome gains
				// points beyond its pool of 2.
				if (hit.collider.gameObject.name == "CharismaMinusQuad") { if (charismaMinusNotAvailable.activeSelf == false) {
					statNumber = int.Parse (charismaNumber3DText.text); statNumber -= 1;
					if (NotBelowMinimum(statNumber, "Charisma")) {
						if (soundOn)
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						if (charismaPlusNotAvailable.activeSelf)
							{ charismaPlus.SetActive(true); charismaPlusNotAvailable.SetActive(false); }
						charismaMinusClicked.SetActive(true); charismaMinus.SetActive(false);
						StartCoroutine (WaitLittleTime (statNumber - 1, 0.01f));
						availablePoints += 1; charismaNumber3DText.text = formatNumber(statNumber);
						RefreshAvailablePoints();
					}
				} }
				// Each accepted press moves exactly one point between the pool and the stat, the
				// same as for every other stat.
				if (hit.collider.gameObject.name == "CharismaPlusQuad") { if (availablePoints > 0 && charismaPlusNotAvailable.activeSelf == false) {
					statNumber = int.Parse (charismaNumber3DText.text); statNumber += 1;
					if (NotAboveMaximum(statNumber, "Charisma")) {
						if (soundOn)
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						if (charismaMinusNotAvailable.activeSelf)
							{ charismaMinus.SetActive(true); charismaMinusNotAvailable.SetActive(false); }
						charismaPlusClicked.SetActive(true); charismaPlus.SetActive(false);
						StartCoroutine (WaitLittleTime (statNumber + 1, 0.01f));
						availablePoints -= 1; charismaNumber3DText.text = formatNumber(statNumber);
						RefreshAvailablePoints();
					}
				} }
				// Osiri Dexterity starts at 15 with a minimum of 10, the highest Dexterity floor
				// here.
				if (hit.collider.gameObject.name == "DexterityMinusQuad") { if (dexterityMinusNotAvailable.activeSelf == false) {
					statNumber = int.Parse (dexterityNumber3DText.text); statNumber -= 1;
					if (NotBelowMinimum(statNumber, "Dexterity")) {
						if (soundOn)
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						if (dexterityPlusNotAvailable.activeSelf)
							{ dexterityPlus.SetActive(true); dexterityPlusNotAvailable.SetActive(false); }
						dexterityMinusClicked.SetActive(true); dexterityMinus.SetActive(false);
						StartCoroutine (WaitLittleTime (statNumber - 1, 0.01f));
						availablePoints += 1; dexterityNumber3DText.text = formatNumber(statNumber);
						RefreshAvailablePoints();
					}
				} }
				// Osiri Dexterity can reach 20 with the pool of 5, still under its maximum of 23.
				if (hit.collider.gameObject.name == "DexterityPlusQuad") { if (availablePoints > 0 && dexterityPlusNotAvailable.activeSelf == false) {
					statNumber = int.Parse (dexterityNumber3DText.text); statNumber += 1;
					if (NotAboveMaximum(statNumber, "Dexterity")) {
						if (soundOn)
							AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
						if (dexterityMinusNotAvailable.activeSelf)
							{ dexterityMinus.SetActive(true); dexterityMinusNotAvailable.SetActive(false); }
						dexterityPlusClicked.SetActive(true); dexterityPlus.SetActive(false);
						StartCoroutine (WaitLittleTime (statNumber + 1, 0.01f));
						availablePoints -= 1; dexterityNumber3DText.text = formatNumber(statNumber);
						RefreshAvailablePoints();
					}
				} }
			}
		}
	}
	
	/// <summary>
	/// Returns true only when both the race and the stat name match a case and statNr is at or
	/// above that minimum. Every break leads to the final return false, which also covers an
	/// unknown race or stat. For example, Giant Strength gives true at 10 and false at 9.
	/// </summary>
	bool NotBelowMinimum(int statNr, string statName) {
		switch (thisCharRace) {
		case ("Human"):
			switch (statName) {
			case ("Strength"):
				if (statNr >= 4) {return true; } break;
			case ("Intelligence"):
				if (statNr >= 4) {return true; } break;
			case ("Wisdom"):
				if (statNr >= 4) {return true; } break;
			case ("Constitution"):
				if (statNr >= 6) {return true; } break;
			case ("Charisma"):
				if (statNr >= 5) {return true; } break;
			case ("Dexterity"):
				if (statNr >= 6) {return true; } break;
			} break;
		case ("Elf"):
			switch (statName) {
			case ("Strength"):
				if (statNr >= 2) {return true; } break;
			case ("Intelligence"):
				if (statNr >= 7) {return true; } break;
			case ("Wisdom"):
				if (statNr >= 7) {return true; } break;
			case ("Constitution"):
				if (statNr >= 2) {return true; } break;
			case ("Charisma"):
				if (statNr >= 4) {return true; } break;
			case ("Dexterity"):
				if (statNr >= 4) {return true; } break;
			} break;
		case ("Giant"):
			switch (statName) {
			case ("Strength"):
				if (statNr >= 10) {return true; } break;
			case ("Intelligence"):
				if (statNr >= 3) {return true; } break;
			case ("Wisdom"):
				if (statNr >= 3) {return true; } break;
			case ("Constitution"):
				if (statNr >= 8) {return true; } break;
			case ("Charisma"):
				if (statNr >= 2) {return true; } break;
			case ("Dexterity"):
				if (statNr >= 4) {return true; } break;
			} break;
		case ("Gnome"):
			switch (statName) {
			case ("Strength"):
				if (statNr >= 3) {return true; } break;
			case ("Intelligence"):
				if (statNr >= 6) {return true; } break;
			case ("Wisdom"):
				if (statNr >= 6) {return true; } break;
			case ("Constitution"):
				if (statNr >= 3) {return true; } break;
			case ("Charisma"):
				if (statNr >= 8) {return true; } break;
			case ("Dexterity"):
				if (statNr >= 6) {return true; } break;
			} break;
		case ("Dwarf"):
			switch (statName) {
			case ("Strength"):
				if (statNr >= 4) {return true; } break;
			case ("Intelligence"):
				if (statNr >= 3) {return true; } break;
			case ("Wisdom"):
				if (statNr >= 6) {return true; } break;
			case ("Constitution"):
				if (statNr >= 4) {return true; } break;
			case ("Charisma"):
				if (statNr >= 2) {return true; } break;
			case ("Dexterity"):
				if (statNr >= 4) {return true; } break;
			} break;
		case ("Ogre"):
			switch (statName) {
			case ("Strength"):
				if (statNr >= 8) {return true; } break;
			case ("Intelligence"):
				if (statNr >= 2) {return true; } break;
			case ("Wisdom"):
				if (statNr >= 2) {return true; } break;
			case ("Constitution"):
				if (statNr >= 10) {return true; } break;
			case ("Charisma"):
				if (statNr >= 4) {return true; } break;
			case ("Dexterity"):
				if (statNr >= 5) {return true; } break;
			} break;
		case ("Morloch"):
			switch (statName) {
			case ("Strength"):
				if (statNr >= 7) {return true; } break;
			case ("Intelligence"):
				if (statNr >= 4) {return true; } break;
			case ("Wisdom"):
				if (statNr >= 4) {return true; } break;
			case ("Constitution"):
				if (statNr >= 3) {return true; } break;
			case ("Charisma"):
				if (statNr >= 2) {return true; } break;
			case ("Dexterity"):
				if (statNr >= 4) {return true; } break;
			} break;
		case ("Osiri"):
			switch (statName) {
			case ("Strength"):
				if (statNr >= 4) {return true; } break;
			case ("Intelligence"):
				if (statNr >= 4) {return true; } break;
			case ("Wisdom"):
				if (statNr >= 3) {return true; } break;
			case ("Constitution"):
				if (statNr >= 6) {return true; } break;
			case ("Charisma"):
				if (statNr >= 4) {return true; } break;
			case ("Dexterity"):
				if (statNr >= 10) {return true; } break;
			} break;
		case ("Troll"):
			switch (statName) {
			case ("Strength"):
				if (statNr >= 8) {return true; } break;
			case ("Intelligence"):
				if (statNr >= 4) {return true; } break;
			case ("Wisdom"):
				if (statNr >= 2) {return true; } break;
			case ("Constitution"):
				if (statNr >= 5) {return true; } break;
			case ("Charisma"):
				if (statNr >= 2) {return true; } break;
			case ("Dexterity"):
				if (statNr >= 7) {return true; } break;
			} break;
		}		
		// Reached for a value below the minimum and for any race or stat name not listed above.
		return false;
	}
	
	/// <summary>
	/// Mirrors NotBelowMinimum with upper bounds: true only for a listed race and stat with statNr
	/// at or under the maximum. For example, Gnome Charisma gives true at 23 and false at 24; an
	/// unknown race gives false.
	/// </summary>
	bool NotAboveMaximum(int statNr, string statName) {
		switch (thisCharRace) {
		case ("Human"):
			switch (statName) {
			case ("Strength"):
				if (statNr <= 17) {return true; } break;
			case ("Intelligence"):
				if (statNr <= 18) {return true; } break;
			case ("Wisdom"):
				if (statNr <= 18) {return true; } break;
			case ("Constitution"):
				if (statNr <= 17) {return true; } break;
			case ("Charisma"):
				if (statNr <= 18) {return true; } break;
			case ("Dexterity"):
				if (statNr <= 18) {return true; } break;
			} break;
		case ("Elf"):
			switch (statName) {
			case ("Strength"):
				if (statNr <= 14) {return true; } break;
			case ("Intelligence"):
				if (statNr <= 21) {return true; } break;
			case ("Wisdom"):
				if (statNr <= 20) {return true; } break;
			case ("Constitution"):
				if (statNr <= 15) {return true; } break;
			case ("Charisma"):
				if (statNr <= 18) {return true; } break;
			case ("Dexterity"):
				if (statNr <= 19) {return true; } break;
			} break;
		case ("Giant"):
			switch (statName) {
			case ("Strength"):
				if (statNr <= 24) {return true; } break;
			case ("Intelligence"):
				if (statNr <= 17) {return true; } break;
			case ("Wisdom"):
				if (statNr <= 17) {return true; } break;
			case ("Constitution"):
				if (statNr <= 18) {return true; } break;
			case ("Charisma"):
				if (statNr <= 15) {return true; } break;
			case ("Dexterity"):
				if (statNr <= 18) {return true; } break;
			} break;
		case ("Gnome"):
			switch (statName) {
			case ("Strength"):
				if (statNr <= 17) {return true; } break;
			case ("Intelligence"):
				if (statNr <= 19) {return true; } break;
			case ("Wisdom"):
				if (statNr <= 19) {return true; } break;
			case ("Constitution"):
				if (statNr <= 18) {return true; } break;
			case ("Charisma"):
				if (statNr <= 23) {return true; } break;
			case ("Dexterity"):
				if (statNr <= 18) {return true; } break;
			} break;
		case ("Dwarf"):
			switch (statName) {
			case ("Strength"):
				if (statNr <= 19) {return true; } break;
			case ("Intelligence"):
				if (statNr <= 18) {return true; } break;
			case ("Wisdom"):
				if (statNr <= 19) {return true; } break;
			case ("Constitution"):
				if (statNr <= 19) {return true; } break;
			case ("Charisma"):
				if (statNr <= 16) {return true; } break;
			case ("Dexterity"):
				if (statNr <= 18) {return true; } break;
			} break;
		case ("Ogre"):
			switch (statName) {
			case ("Strength"):
				if (statNr <= 21) {return true; } break;
			case ("Intelligence"):
				if (statNr <= 16) {return true; } break;
			case ("Wisdom"):
				if (statNr <= 16) {return true; } break;
			case ("Constitution"):
				if (statNr <= 20) {return true; } break;
			case ("Charisma"):
				if (statNr <= 18) {return true; } break;
			case ("Dexterity"):
				if (statNr <= 16) {return true; } break;
			} break;
		case ("Morloch"):
			switch (statName) {
			case ("Strength"):
				if (statNr <= 19) {return true; } break;
			case ("Intelligence"):
				if (statNr <= 18) {return true; } break;
			case ("Wisdom"):
				if (statNr <= 19) {return true; } break;
			case ("Constitution"):
				if (statNr <= 15) {return true; } break;
			case ("Charisma"):
				if (statNr <= 14) {return true; } break;
			case ("Dexterity"):
				if (statNr <= 20) {return true; } break;
			} break;
		case ("Osiri"):
			switch (statName) {
			case ("Strength"):
				if (statNr <= 17) {return true; } break;
			case ("Intelligence"):
				if (statNr <= 18) {return true; } break;
			case ("Wisdom"):
				if (statNr <= 18) {return true; } break;
			case ("Constitution"):
				if (statNr <= 17) {return true; } break;
			case ("Charisma"):
				if (statNr <= 17) {return true; } break;
			case ("Dexterity"):
				if (statNr <= 23) {return true; } break;
			} break;
		case ("Troll"):
			switch (statName) {
			case ("Strength"):
				if (statNr <= 20) {return true; } break;
			case ("Intelligence"):
				if (statNr <= 18) {return true; } break;
			case ("Wisdom"):
				if (statNr <= 18) {return true; } break;
			case ("Constitution"):
				if (statNr <= 18) {return true; } break;
			case ("Charisma"):
				if (statNr <= 16) {return true; } break;
			case ("Dexterity"):
				if (statNr <= 20) {return true; } break;
			} break;
		}		
		// Reached for a value above the maximum and for any unlisted race or stat name.
		return false;
	}	

	/// <summary>
	/// Uses the same padding rule as the end of Awake: 0 gives "Points:  0", and 12 gives "Points:
	/// 12".
	/// </summary>
	void RefreshAvailablePoints() {
		if (availablePoints >= 10)
			points3DText.text = "Points: " + availablePoints.ToString();
		else points3DText.text = "Points: " + availablePoints.ToString(" 0");
	}

	/// <summary>
	/// Waits 0.01 seconds so the clicked object is in place before acting. Option 1 goes back,
	/// option 2 saves and continues, and option 3 opens help.
	/// </summary>
	IEnumerator WaitLittleTimeButtons(int option) {
		yield return new WaitForSeconds(0.01f);
		if (option == 1) {
			PlayerPrefs.Flush();
			Application.LoadLevel("New2Race"); }
		if (option == 2) {
			// Scores are written under keys that end in the slot number; for example, party 1 slot
			// 2 saves "Party1_Strength2". The final else covers slot 3 and any other value.
			if (CharacterNumber == 0) {
                PlayerPrefs.SetInt("Party" + party + "_Strength0", int.Parse(strengthNumber3DText.text));
                PlayerPrefs.SetInt("Party" + party + "_Intelligence0", int.Parse(intelligenceNumber3DText.text));
                PlayerPrefs.SetInt("Party" + party + "_Wisdom0", int.Parse(wisdomNumber3DText.text));
                PlayerPrefs.SetInt("Party" + party + "_Constitution0", int.Parse(constitutionNumber3DText.text));
                PlayerPrefs.SetInt("Party" + party + "_Charisma0", int.Parse(charismaNumber3DText.text));
                PlayerPrefs.SetInt("Party" + party + "_Dexterity0", int.Parse(dexterityNumber3DText.text));
		    } else if (CharacterNumber == 1) {
                PlayerPrefs.SetInt("Party" + party + "_Strength1", int.Parse(strengthNumber3DText.text));
                PlayerPrefs.SetInt("Party" + party + "_Intelligence1", int.Parse(intelligenceNumber3DText.text));
                PlayerPrefs.SetInt("Party" + party + "_Wisdom1", int.Parse(wisdomNumber3DText.text));
                PlayerPrefs.SetInt("Party" + party + "_Constitution1", int.Parse(constitutionNumber3DText.text));
                PlayerPrefs.SetInt("Party" + party + "_Charisma1", int.Parse(charismaNumber3DText.text));
                PlayerPrefs.SetInt("Party" + party + "_Dexterity1", int.Parse(dexterityNumber3DText.text));
			} else if (CharacterNumber == 2) {
                PlayerPrefs.SetInt("Party" + party + "_Strength2", int.Parse(strengthNumber3DText.text));
                PlayerPrefs.SetInt("Party" + party + "_Intelligence2", int.Parse(intelligenceNumber3DText.text));
                PlayerPrefs.SetInt("Party" + party + "_Wisdom2", int.Parse(wisdomNumber3DText.text));
                PlayerPrefs.SetInt("Party" + party + "_Constitution2", int.Parse(constitutionNumber3DText.text));
                PlayerPrefs.SetInt("Party" + party + "_Charisma2", int.Parse(charismaNumber3DText.text));
                PlayerPrefs.SetInt("Party" + party + "_Dexterity2", int.Parse(dexterityNumber3DText.text));
			} else {
                PlayerPrefs.SetInt("Party" + party + "_Strength3", int.Parse(strengthNumber3DText.text));
                PlayerPrefs.SetInt("Party" + party + "_Intelligence3", int.Parse(intelligenceNumber3DText.text));
                PlayerPrefs.SetInt("Party" + party + "_Wisdom3", int.Parse(wisdomNumber3DText.text));
                PlayerPrefs.SetInt("Party" + party + "_Constitution3", int.Parse(constitutionNumber3DText.text));
                PlayerPrefs.SetInt("Party" + party + "_Charisma3", int.Parse(charismaNumber3DText.text));
                PlayerPrefs.SetInt("Party" + party + "_Dexterity3", int.Parse(dexterityNumber3DText.text));
			}
			// Flushes so the six scores just set are written out before the next scene loads.
			PlayerPrefs.Flush();
			Application.LoadLevel("New4Guilds"); 
		}
		if (option == 3)
		{
			// Setting helpPanelOff to false stops click handling in Update and turns Escape into a
			// close-panel key. The Help button is restored before the panel is shown.
			helpPanelOff = false;
			helpQuad.SetActive(true);
			helpClicked.SetActive(false);
			helpPanel.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// After the delay, restores whichever stat buttons are in the clicked state, then tests the
	/// passed value, which is one step past the new value, against that stat's bound. If the test
	/// fails, the button greys out. For example, Dwarf Charisma lowered to 2 passes 1,
	/// NotBelowMinimum fails, and minus is greyed. Within each stat, minus is checked before plus.
	/// </summary>
	IEnumerator WaitLittleTime(int statNumber, float time) {
		yield return new WaitForSeconds(time);
		// The same statNumber is tested for every stat whose clicked object is active, because the
		// method is not told which stat was pressed.
		if (strengthMinusClicked.activeSelf) { 
			strengthMinus.SetActive(true); strengthMinusClicked.SetActive(false);
			if (NotBelowMinimum(statNumber, "Strength") == false)
				{ strengthMinusNotAvailable.SetActive(true); strengthMinus.SetActive(false); }
			}
		else if (strengthPlusClicked.activeSelf) { 
			strengthPlus.SetActive(true); strengthPlusClicked.SetActive(false);
			if (NotAboveMaximum(statNumber, "Strength") == false)
				{ strengthPlusNotAvailable.SetActive(true); strengthPlus.SetActive(false); }
			}
		if (intelligenceMinusClicked.activeSelf) { 
			intelligenceMinus.SetActive(true); intelligenceMinusClicked.SetActive(false);
			if (NotBelowMinimum(statNumber, "Intelligence") == false)
				{ intelligenceMinusNotAvailable.SetActive(true); intelligenceMinus.SetActive(false); }
			}
		else if (intelligencePlusClicked.activeSelf) { 
			intelligencePlus.SetActive(true); intelligencePlusClicked.SetActive(false);
			if (NotAboveMaximum(statNumber, "Intelligence") == false)
				{ intelligencePlusNotAvailable.SetActive(true); intelligencePlus.SetActive(false); }
			}
		if (wisdomMinusClicked.activeSelf) { 
			wisdomMinus.SetActive(true); wisdomMinusClicked.SetActive(false);
			if (NotBelowMinimum(statNumber, "Wisdom") == false)
				{ wisdomMinusNotAvailable.SetActive(true); wisdomMinus.SetActive(false); }
			}
		else if (wisdomPlusClicked.activeSelf) { 
			wisdomPlus.SetActive(true); wisdomPlusClicked.SetActive(false);
			if (NotAboveMaximum(statNumber, "Wisdom") == false)
				{ wisdomPlusNotAvailable.SetActive(true); wisdomPlus.SetActive(false); }
			}
		if (constitutionMinusClicked.activeSelf) { 
			constitutionMinus.SetActive(true); constitutionMinusClicked.SetActive(false);
			if (NotBelowMinimum(statNumber, "Constitution") == false)
				{ constitutionMinusNotAvailable.SetActive(true); constitutionMinus.SetActive(false); }
			}
		else if (constitutionPlusClicked.activeSelf) { 
			constitutionPlus.SetActive(true); constitutionPlusClicked.SetActive(false); 
			if (NotAboveMaximum(statNumber, "Constitution") == false)
				{ constitutionPlusNotAvailable.SetActive(true); constitutionPlus.SetActive(false); }
			}
		if (charismaMinusClicked.activeSelf) { 
			charismaMinus.SetActive(true); charismaMinusClicked.SetActive(false); 
			if (NotBelowMinimum(statNumber, "Charisma") == false)
				{ charismaMinusNotAvailable.SetActive(true); charismaMinus.SetActive(false); }
			}
		else if (charismaPlusClicked.activeSelf) { 
			charismaPlus.SetActive(true); charismaPlusClicked.SetActive(false); 
			if (NotAboveMaximum(statNumber, "Charisma") == false)
				{ charismaPlusNotAvailable.SetActive(true); charismaPlus.SetActive(false); }
			}
		if (dexterityMinusClicked.activeSelf) { 
			dexterityMinus.SetActive(true); dexterityMinusClicked.SetActive(false); 
			if (NotBelowMinimum(statNumber, "Dexterity") == false)
				{ dexterityMinusNotAvailable.SetActive(true); dexterityMinus.SetActive(false); }
			}
		else if (dexterityPlusClicked.activeSelf) { 
			dexterityPlus.SetActive(true); dexterityPlusClicked.SetActive(false);
			if (NotAboveMaximum(statNumber, "Dexterity") == false)
				{ dexterityPlusNotAvailable.SetActive(true); dexterityPlus.SetActive(false); }
			}
	}

	/// <summary>
	/// Keeps stat text two characters wide: 7 becomes " 7" and 15 stays "15". int.Parse accepts the
	/// leading space when the value is read back.
	/// </summary>
	string formatNumber(int number) { if (number >= 10) return number.ToString(); else return number.ToString(" 0"); }
	
	/// <summary>
	/// Public method that closes the help panel with a click sound. Setting helpPanelOff to true
	/// lets Update handle clicks again, which is the same effect as Escape.
	/// </summary>
	public void ReturnFromHelpPnel() { 
		if (soundOn)
			AudioSource.PlayClipAtPoint(clickAudio, thisTransformPosition, soundVolume);
		helpPanelOff = true;
		helpPanel.gameObject.SetActive(false); 
	}
}
