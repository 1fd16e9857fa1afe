/*
 * Turns clicks on one of three party bars into a selection or a load. Start maps this object's
 * name to party index 0, 1 or 2. Update raycasts each mouse press on layer 10 and counts hits on
 * this object. A first hit asks the controller to select the party, and a second hit within 0.4 s
 * asks it to load that party.
 */
using UnityEngine;
using System.Collections.Generic; // List

public class LoadMenuPartySelection : MonoBehaviour
{
	private LoadMenuControllerScript thisLoadMenuControllerScript;
	private Transform thisTransform;
	
	private byte clickCount; 
	private float doubleClickTime;
	
	private int partySelected;

	
	private Ray ray;
	private RaycastHit2D hit;
	
	void  Awake ()
	{
		thisLoadMenuControllerScript = GameObject.Find("_LoadMenuController").GetComponent<LoadMenuControllerScript>();
		thisTransform = transform;
	}
	
	void Start()
	{
		clickCount = 0;
		doubleClickTime = 0;

		// A name other than the three bar names leaves partySelected at its default of 0.
		if(thisTransform.name == "party1Bar")
		{
			partySelected = 0;
		}
		else if(thisTransform.name == "party2Bar")
		{
			partySelected = 1;
		}
		else if(thisTransform.name == "party3Bar")
		{
			partySelected = 2;
		}

	}
	
	void Update()
	{
		doubleClickTime += Time.deltaTime;
		
		// The timer restarts on every hit, so a pending single click is dropped once more than 0.4
		// s passes without a second hit.
		if(doubleClickTime > 0.4f)
		{
			doubleClickTime = 0;
			
			if(clickCount != 0)
			{
				clickCount = 0;
			}
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			int layerMask = 1 << 10;
			
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			hit = Physics2D.Raycast(ray.origin, ray.direction, 16, layerMask);
			
			if(hit.collider != null && hit.collider.gameObject.name == thisTransform.name)
			{
				doubleClickTime = 0;
				clickCount++;
				
				if(clickCount == 1)
				{
					thisLoadMenuControllerScript.SetNewSelectedParty(partySelected);
				}
				
				if(clickCount >= 2)
				{
					clickCount = 0;
					
					thisLoadMenuControllerScript.LoadGameWithSelectedParty(partySelected);
					return;
				}
			}
		}
	}
}
