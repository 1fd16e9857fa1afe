/*
 * Converts horizontal mouse drags into stepped MoveSkillsInInventory calls, passing true for
 * rightward and false for leftward movement.
 */
using UnityEngine;

public class SkillsBoxScrolling : MonoBehaviour {
	
	private TownControllerScript thisTownControllerScript;

	private float cursorPosition;
	private float dragAmount = 20f;

	void Awake () {
		thisTownControllerScript = GameObject.Find ("_TownController").GetComponent <TownControllerScript>();
		dragAmount = 20f;
	}
	
	void OnMouseDown () {
		cursorPosition = Input.mousePosition.x;
	}
	
	void OnMouseDrag () {
		
		// A step needs more than 20 pixels from the last recorded x, which then moves to the
		// current x, so a 60-pixel jump in one frame gives one call.
		if (Input.mousePosition.x > cursorPosition + dragAmount) {
			cursorPosition = Input.mousePosition.x;
			thisTownControllerScript.MoveSkillsInInventory (true);
		}
		if (Input.mousePosition.x < cursorPosition - dragAmount) {
			cursorPosition = Input.mousePosition.x;
			thisTownControllerScript.MoveSkillsInInventory (false);
		}
	}
}
