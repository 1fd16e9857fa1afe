/*
 * Binds one clickable skill slot to the dungeon controller. On wake the object's name fixes which
 * skill slot it is and which character it belongs to, and a mouse press forwards that pair to
 * SkillPressed.
 */
using UnityEngine;

public class SkillBarController : MonoBehaviour {

	private DungeonControllerScript thisDungeonControllerScript;
	private int skillSelected;
	private int charNr;

	private void Awake() {
		thisDungeonControllerScript = GameObject.Find("_DungeonController").GetComponent<DungeonControllerScript>();
		skillSelected = -1;
		charNr = -1;
		// The names Skill1 to Skill5 map to skill indices 0 to 4 with charNr -1 for the main bar.
		// The CombatPortrait2 to CombatPortrait4 suffixes give charNr 0 to 2, the portrait number
		// minus two.
		switch(transform.name) {
			case "Skill1":skillSelected = 0;charNr = -1;break;
			case "Skill2":skillSelected = 1;charNr = -1;break;
			case "Skill3":skillSelected = 2;charNr = -1;break;
			case "Skill4":skillSelected = 3;charNr = -1;break;
			case "Skill5":skillSelected = 4;charNr = -1;break;
			
			case "Skill1CombatPortrait2":skillSelected = 0;charNr = 0;break;
			case "Skill2CombatPortrait2":skillSelected = 1;charNr = 0;break;
			case "Skill3CombatPortrait2":skillSelected = 2;charNr = 0;break;
			case "Skill4CombatPortrait2":skillSelected = 3;charNr = 0;break;
			case "Skill5CombatPortrait2":skillSelected = 4;charNr = 0;break;
			
			case "Skill1CombatPortrait3":skillSelected = 0;charNr = 1;break;
			case "Skill2CombatPortrait3":skillSelected = 1;charNr = 1;break;
			case "Skill3CombatPortrait3":skillSelected = 2;charNr = 1;break;
			case "Skill4CombatPortrait3":skillSelected = 3;charNr = 1;break;
			case "Skill5CombatPortrait3":skillSelected = 4;charNr = 1;break;
			
			case "Skill1CombatPortrait4":skillSelected = 0;charNr = 2;break;
			case "Skill2CombatPortrait4":skillSelected = 1;charNr = 2;break;
			case "Skill3CombatPortrait4":skillSelected = 2;charNr = 2;break;
			case "Skill4CombatPortrait4":skillSelected = 3;charNr = 2;break;
			case "Skill5CombatPortrait4":skillSelected = 4;charNr = 2;break;
		}
	}

	private void OnMouseDown() {
		// An object whose name matches no case keeps skillSelected at -1, so clicks on it are
		// ignored.
		if (skillSelected != -1) {
			thisDungeonControllerScript.SkillPressed(skillSelected, charNr);
		}
	}
}
