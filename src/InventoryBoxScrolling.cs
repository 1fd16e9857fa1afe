/*
 * Turns mouse drags over the inventory strip into scrolling, item pickup and item hand-off,
 * sending each action to the town or dungeon controller picked by the loaded scene name. A press
 * stores the cursor x. While dragging with nothing carried and the cursor no higher than the
 * strip's top edge, each 20 pixels of horizontal travel scrolls one step. Dragging above that edge
 * creates the carried item. On release a carried item is destroyed and, if a raycast finds a party
 * portrait, handed to that character's index.
 */
using UnityEngine;

public class InventoryBoxScrolling : MonoBehaviour
{
	TownControllerScript thisTownControllerScript;
	DungeonControllerScript thisDungeonControllerScript;

	/// <summary>
	/// Screen x in pixels of the last press or scroll step; each step moves this mark to the
	/// cursor, so the next step needs another full dragAmount of travel.
	/// </summary>
	float cursorPosition;
	Ray ray;
	RaycastHit2D hit;

	Transform thisTransform;
	/// <summary>
	/// Pixel threshold per scroll step: pressing at x=100 and dragging to 121 scrolls with true and
	/// moves the mark to 121, then dragging back to 100 is below 101, so it scrolls with false.
	/// </summary>
	float dragAmount = 20.0f;
	void Awake()
	{
		// Only the controller for the current scene is looked up; the other reference stays null.
		if (Application.loadedLevelName == "Town")
		{
			thisTownControllerScript = GameObject.Find("_TownController").GetComponent<TownControllerScript>();
		}
		else
		{
			thisDungeonControllerScript = GameObject.Find("_DungeonController").GetComponent<DungeonControllerScript>();
		}

		thisTransform = transform;

		dragAmount = 20.0f;
	}
	void OnMouseDown()
	{
		cursorPosition = Input.mousePosition.x;
	}

	void OnMouseUp()
	{
		if (Application.loadedLevelName == "Dungeon")
		{
			if (thisDungeonControllerScript.movingItem)
			{
				Destroy(thisDungeonControllerScript.movingItem);
				// The reference is cleared before the raycast, so the next drag can create a fresh
				// carried item.
				thisDungeonControllerScript.movingItem = null;

				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				
				hit = Physics2D.Raycast(ray.origin, ray.direction, 100.0f);
				// A miss, or a hit on any collider that is not a portrait, still destroys the
				// carried object without calling a transfer.
				if (hit.collider != null)
				{
					if (hit.collider.gameObject.name == "PortraitStats1")
					{
						thisDungeonControllerScript.DungeonGiveItemToAnotherCharacter(0);
					}
					if (hit.collider.gameObject.name == "PortraitStats2")
					{
						thisDungeonControllerScript.DungeonGiveItemToAnotherCharacter(1);
					}
					if (hit.collider.gameObject.name == "PortraitStats3")
					{
						thisDungeonControllerScript.DungeonGiveItemToAnotherCharacter(2);
					}
					if (hit.collider.gameObject.name == "PortraitStats4")
					{
						thisDungeonControllerScript.DungeonGiveItemToAnotherCharacter(3);
					}
				}
			}
		}
		else
		{
			if (thisTownControllerScript.movingItem)
			{
				Destroy(thisTownControllerScript.movingItem);
				thisTownControllerScript.movingItem = null;
				
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				
				hit = Physics2D.Raycast(ray.origin, ray.direction, 100.0f);
				if (hit.collider != null)
				{
					// Shop, character and bank screens each have their own portrait set, and all
					// of them map to the same party index 0–3.
					if (hit.collider.gameObject.name == "PortraitShop1" ||
					    hit.collider.gameObject.name == "PortraitCharacter1" ||
					    hit.collider.gameObject.name == "PortraitBank1")
					{
						thisTownControllerScript.GiveItemToAnotherCharacter(0);
					}
					if (hit.collider.gameObject.name == "PortraitShop2" || 
					    hit.collider.gameObject.name == "PortraitCharacter2" ||
					    hit.collider.gameObject.name == "PortraitBank2")
					{
						thisTownControllerScript.GiveItemToAnotherCharacter(1);
					}
					if (hit.collider.gameObject.name == "PortraitShop3" || 
					    hit.collider.gameObject.name == "PortraitCharacter3" ||
					    hit.collider.gameObject.name == "PortraitBank3")
					{
						thisTownControllerScript.GiveItemToAnotherCharacter(2);
					}
					if (hit.collider.gameObject.name == "PortraitShop4" || 
					    hit.collider.gameObject.name == "PortraitCharacter4" ||
					    hit.collider.gameObject.name == "PortraitBank4")
					{
						thisTownControllerScript.GiveItemToAnotherCharacter(3);
					}
				}
			}
		}
	}

	void OnMouseDrag()
	{
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

		bool movingItemIsNull;
		if (Application.loadedLevelName == "Town")
		{
			movingItemIsNull = !thisTownControllerScript.movingItem;
		}
		else
		{
			movingItemIsNull = !thisDungeonControllerScript.movingItem;
		}

		// The top edge is the transform's y plus half the collider height: with center y=-3 and
		// height 2 the edge is -2, so a cursor at -1.5 goes to the pickup branch.
		if (mousePos.y <= thisTransform.position.y + (GetComponent<Collider2D>().bounds.size.y / 2.0f) && movingItemIsNull)
		{
			if (Input.mousePosition.x > cursorPosition + dragAmount)
			{
				cursorPosition = Input.mousePosition.x;

				if (Application.loadedLevelName == "Town")
				{
					thisTownControllerScript.MoveItemsInInventory(true);
				}
				else
				{
					thisDungeonControllerScript.DungeonMoveItemsInInventory(true);
				}
			}
			if (Input.mousePosition.x < cursorPosition - dragAmount)
			{
				cursorPosition = Input.mousePosition.x;
				if (Application.loadedLevelName == "Town")
				{
					thisTownControllerScript.MoveItemsInInventory(false);
				}
				else
				{
					thisDungeonControllerScript.DungeonMoveItemsInInventory(false);
				}
			}
		}
		else if (Application.loadedLevelName == "Dungeon")
		{
			// The null check makes pickup happen once per drag; later frames with an item held
			// land here and do nothing.
			if (!thisDungeonControllerScript.movingItem)
			{
				thisDungeonControllerScript.DungeonInstantiateMovingItem();
			}
		}
		else
		{
			if (!thisTownControllerScript.movingItem)
			{
				thisTownControllerScript.InstantiateMovingItem();
			}
		}
	}
}
