/*
 * Turns horizontal mouse drags on the shop inventory box into single-step shifts of the items
 * shown, which it passes to the town controller.
 */
using UnityEngine;

public class ShopInventoryBoxScrolling : MonoBehaviour {

	private TownControllerScript thisTownControllerScript;
	private float cursorPosition;
	private float dragAmount = 20;

	private void Awake() {
		thisTownControllerScript = GameObject.Find("_TownController").GetComponent<TownControllerScript>();
		dragAmount = 20;
	}

	private void OnMouseDown() {
		cursorPosition = Input.mousePosition.x;
	}

	/// <summary>
	/// Each time the cursor passes 20 pixels beyond the last anchor, the anchor moves to the cursor
	/// and the items shift one step. A press at x=100 dragged to x=125 calls
	/// ShopMoveItemsInInventory(true) once and sets the anchor to 125.
	/// </summary>
	private void OnMouseDrag() {
		if (Input.mousePosition.x > cursorPosition+dragAmount) {
			cursorPosition = Input.mousePosition.x;
			thisTownControllerScript.ShopMoveItemsInInventory(true);
		}
		if (Input.mousePosition.x < cursorPosition-dragAmount) {
			cursorPosition = Input.mousePosition.x;
			thisTownControllerScript.ShopMoveItemsInInventory(false);
		}
	}
}
