/*
 * Each inventory slot object turns left clicks into selection and double-click actions on the
 * scene's controller. Start maps its own name to slot 0–5, and Update polls the mouse, raycasts on
 * layer 8 and acts only if the hit object's name equals its own. A first click selects the slot in
 * the main, bank or shop inventory, chosen by the parent's name. A second click within 0.4 seconds
 * runs the action for whichever town menu is open, or the equip swap in the dungeon.
 */
using UnityEngine;

public class InventoryItems : MonoBehaviour {

	byte clickCount;
	float doubleClickTime;
	int inventorySlot;
	
	TownControllerScript thisTownControllerScript;
	DungeonControllerScript thisDungeonControllerScript;
	Transform thisTransform;
	/// <summary>
	/// Read once in Awake, so the object must have a parent, and moving it under another parent
	/// later does not change which box it reports.
	/// </summary>
	string parentTransformName;
	
	Ray ray;
	RaycastHit2D hit;

	void Awake()
	{
		if (Application.loadedLevelName == "Town")
		{
			thisTownControllerScript = GameObject.Find("_TownController").GetComponent<TownControllerScript>();
		}
		else
		{
			thisDungeonControllerScript = GameObject.Find("_DungeonController").GetComponent<DungeonControllerScript>();
		}
		thisTransform = transform;
		parentTransformName = thisTransform.parent.name;
	}
	void Start()
	{
		clickCount = 0;
		doubleClickTime = 0.0f;


		// A name outside these patterns leaves inventorySlot at its default of 0.
		if (thisTransform.name == "InventoryItem1" || thisTransform.name == "InventoryShopItem1" || thisTransform.name == "InventoryBankItem1")
		{
			inventorySlot = 0;
		}
		else if (thisTransform.name == "InventoryItem2" || thisTransform.name == "InventoryShopItem2" || thisTransform.name == "InventoryBankItem2")
		{
			inventorySlot = 1;
		}
		else if (thisTransform.name == "InventoryItem3" || thisTransform.name == "InventoryShopItem3" || thisTransform.name == "InventoryBankItem3")
		{
			inventorySlot = 2;
		}
		else if (thisTransform.name == "InventoryItem4" || thisTransform.name == "InventoryShopItem4" || thisTransform.name == "InventoryBankItem4")
		{
			inventorySlot = 3;
		}
		else if (thisTransform.name == "InventoryItem5" || thisTransform.name == "InventoryShopItem5" || thisTransform.name == "InventoryBankItem5")
		{
			inventorySlot = 4;
		}
		else if (thisTransform.name == "InventoryItem6" || thisTransform.name == "InventoryShopItem6" || thisTransform.name == "InventoryBankItem6")
		{
			inventorySlot = 5;
		}
	}
	void Update()
	{
		doubleClickTime += Time.deltaTime;

		// The timer is zeroed on every click, so clicks 0.3 s apart count as a double click, while
		// with 0.5 s between them the count is cleared first.
		if (doubleClickTime > 0.4f)
		{
			doubleClickTime = 0.0f;
			
			if (clickCount != 0)
			{
				clickCount = 0;
			}
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			// Bit 8 of the mask limits hits to colliders on layer 8, within 16 units.
			int layer = 1 << 8;
			
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			hit = Physics2D.Raycast(ray.origin, ray.direction, 16.0f, layer);
			if (hit.collider != null && hit.collider.gameObject.name == thisTransform.name)
			{
				doubleClickTime = 0.0f;
				clickCount++;

				if (clickCount == 1)
				{
					if (Application.loadedLevelName == "Town")
					{
						if (parentTransformName == "InventoryBox")
						{
							thisTownControllerScript.SetNewSelectedItemInInventory(inventorySlot);
						}
						else if (parentTransformName == "InventoryBankBox")
						{
							thisTownControllerScript.BankSetNewSelectedItemInInventory(inventorySlot);
						}
						else
						{
							thisTownControllerScript.ShopSetNewSelectedItemInInventory(inventorySlot);
						}
					}
					else
					{
						thisDungeonControllerScript.DungeonSetNewSelectedItemInInventory(inventorySlot);
					}
				}
				if (clickCount >= 2)
				{
					clickCount = 0;

					if (Application.loadedLevelName == "Town")
					{
						// Menus are checked in this order and the first active one wins; with none
						// active a double click does nothing.
						if (thisTownControllerScript.charactersMenu.activeSelf)
						{
							thisTownControllerScript.ChangeEquipedItemWithInventoryItem(true);
						}
						else if (thisTownControllerScript.bankMenu.activeSelf)
						{
							if (parentTransformName == "InventoryBankBox")
							{
								thisTownControllerScript.PutBankItemInInventory();
							}
							else
							{
								thisTownControllerScript.PutInventoryItemInBank();
							}
						}
						else if (thisTownControllerScript.shopMenu.activeSelf)
						{
							// In the shop a slot under InventoryBox sells; a slot under any other
							// box buys.
							if (parentTransformName == "InventoryBox")
							{
								thisTownControllerScript.SellItemFromInventory();
							}
							else
							{
								thisTownControllerScript.BuyItemFromShop();
							}
						}
					}
					else
					{
						thisDungeonControllerScript.DungeonChangeEquipedItemWithInventoryItem();
					}
				}
			}
		}
	}
}
