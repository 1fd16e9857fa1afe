/*
 * Turns sideways drags into bank inventory scrolling: each time the cursor passes dragAmount
 * pixels right or left of its anchor, the town controller moves the items one step.
 */
using UnityEngine;

public class BankInventoryBoxScrolling : MonoBehaviour {		

	private TownControllerScript thisTownControllerScript;
	private float cursorPosition;
	private float dragAmount = 20f;
	
	private void Awake(){
		thisTownControllerScript = GameObject.Find ("_TownController").GetComponent<TownControllerScript>();	
		dragAmount = 20f;
	}
	
	private void OnMouseDown(){
		cursorPosition = Input.mousePosition.x;
	}
	
	private void OnMouseDrag(){			
		if (Input.mousePosition.x > (cursorPosition + dragAmount)){
			// Re-anchoring here lets one long drag fire several steps, one per 20 pixels.
			cursorPosition = Input.mousePosition.x;
			thisTownControllerScript.BankMoveItemsInInventory(true);
		}
		if (Input.mousePosition.x < (cursorPosition - dragAmount)){
			cursorPosition = Input.mousePosition.x;
			thisTownControllerScript.BankMoveItemsInInventory(false);
		}
	}
	
}
