/*
 * Maps this object's name to a skill slot index and, when the object is clicked, asks the dungeon
 * controller found in Awake to select that slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillClickInDungeon : MonoBehaviour {
	
	private DungeonControllerScript thisDungeonControllerScript;

	private Transform thisTransform;

	private int skillSlot;
	private Ray ray;
	private RaycastHit2D hit;

	
	
	void Awake () {
		thisDungeonControllerScript = GameObject.Find ("_DungeonController").GetComponent <DungeonControllerScript>();
		thisTransform = transform;
	}
	
	
	void Start () {
		// Names other than SkillFixed1 to SkillFixed5 keep slot 0, so they select the first skill.
		skillSlot = 0;
		if (thisTransform.name == "SkillFixed1") {
			skillSlot = 0;
		} else if (thisTransform.name == "SkillFixed2") {
			skillSlot = 1;
		} else if (thisTransform.name == "SkillFixed3") {
			skillSlot = 2;
		} else if (thisTransform.name == "SkillFixed4") {
			skillSlot = 3;
		} else if (thisTransform.name == "SkillFixed5") {
			skillSlot = 4;
		}
	}
	
	
	void OnMouseDown () {
		thisDungeonControllerScript.DungeonSetNewSelectedSkill (skillSlot);
	}

}
