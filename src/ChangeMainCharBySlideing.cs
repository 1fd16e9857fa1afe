/*
 * Switches the selected character with a swipe, checked on release. A leftward swipe of more than
 * 30 pixels from the press point selects the next living party member, and a rightward one selects
 * the previous. The search wraps around the party and skips anyone with CurrentLife at or below
 * zero. It then reloads that character's stats through the dungeon controller.
 */
using UnityEngine;

public class ChangeMainCharBySlideing : MonoBehaviour {

	private DungeonControllerScript thisDungeonControllerScript;
	private float cursorPosition;
	private float dragAmount = 30f;
	
	
	private void Awake(){
		thisDungeonControllerScript = GameObject.Find("_DungeonController").GetComponent<DungeonControllerScript>();
	}
	
	
	private void OnMouseDown(){
		cursorPosition = Input.mousePosition.x;
	}
	
	private void OnMouseUp(){		
		
		int tmpInt = 0;
		int tmpInt2 = 0;
		
		// Left swipe steps forward and wraps past the last index: with howManyChars 4 and
		// charNumber 3, the search tries 0, then 1, and so on.
		if (Input.mousePosition.x < (cursorPosition - dragAmount)){
			// The static timer is set on any qualifying swipe, even when nobody living is found.
			DungeonControllerScript.timeBeforeCanEnterPortraitMenu = 0.1f;
			tmpInt = thisDungeonControllerScript.charNumber;
			tmpInt2 = tmpInt;
			do {
				tmpInt++;
				if (tmpInt > (thisDungeonControllerScript.howManyChars - 1)){
					tmpInt = 0;	
				} 
				// Coming back to the start index sets tmpInt2 to -1, which ends the loop and skips
				// the switch. If only the current character is alive, nothing changes.
				if (tmpInt == tmpInt2){
					//have gone through the entire party and no one is alive
					tmpInt2 = -1;
				}
			} while (thisDungeonControllerScript.players[tmpInt].CurrentLife <= 0 && tmpInt2 >= 0);				

			//if found someone alive, continue
			if (tmpInt2 >= 0){
				// The combat portrait call runs before and after the load, with false then true.
				// This happens only during combat when isNotCombatPortraits is false.
				if (thisDungeonControllerScript.combatOn && !thisDungeonControllerScript.isNotCombatPortraits) thisDungeonControllerScript.ShowCombatPortraits(false, false);
				
				thisDungeonControllerScript.LoadSelectedCharStats(tmpInt + 1);			
			
				if (thisDungeonControllerScript.combatOn && !thisDungeonControllerScript.isNotCombatPortraits) thisDungeonControllerScript.ShowCombatPortraits(true, false);
			}
		}
		// Mirrors the left swipe, stepping backwards and wrapping from 0 to howManyChars - 1.
		if (Input.mousePosition.x > (cursorPosition + dragAmount)){
			DungeonControllerScript.timeBeforeCanEnterPortraitMenu = 0.1f;
			tmpInt = thisDungeonControllerScript.charNumber; 
			tmpInt2 = tmpInt;
			do {
				tmpInt--;
				if (tmpInt < 0){
					tmpInt = thisDungeonControllerScript.howManyChars - 1;	
				} 
				if (tmpInt == tmpInt2){
					//have gone through the entire party and no one is alive
					tmpInt2 = -1;
				}
			} while (thisDungeonControllerScript.players[tmpInt].CurrentLife <= 0 && tmpInt2 >= 0);				

			//if found someone alive, continue
			if (tmpInt2 >= 0){
				if (thisDungeonControllerScript.combatOn && !thisDungeonControllerScript.isNotCombatPortraits) thisDungeonControllerScript.ShowCombatPortraits(false, false);
			
				thisDungeonControllerScript.LoadSelectedCharStats(tmpInt + 1);			
			
				if (thisDungeonControllerScript.combatOn && !thisDungeonControllerScript.isNotCombatPortraits) thisDungeonControllerScript.ShowCombatPortraits(true, false);
			}
		}
	}
}
