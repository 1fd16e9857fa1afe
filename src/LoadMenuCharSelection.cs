/*
 * Makes each character portrait on the load menu selectable. Start maps the object's name to an
 * index, and Update treats a click on layer 10 whose hit name matches as a selection, while a
 * second click within 0.4 seconds adds that character to the current party.
 */
using UnityEngine;

public class LoadMenuCharSelection : MonoBehaviour {

	LoadMenuControllerScript thisLoadMenuControllerScript;

	Transform thisTransform;
	byte clickCount;
	float doubleClickTime;
	int charSelected;
	
	Ray ray;
	RaycastHit2D hit;
	
	void Awake()
	{
		thisLoadMenuControllerScript = GameObject.Find("_LoadMenuController").GetComponent<LoadMenuControllerScript>();



		thisTransform = transform;




	}
	void Start()
	{
		clickCount = 0;
		doubleClickTime = 0.0f;

		// Index is (party − 1) × 4 + (portrait − 1): Party2Portrait3 gives 4 + 2 = 6, and an
		// unmatched name keeps 0.
		if (thisTransform.name == "Party1Portrait1")
		{
			charSelected = 0;
		}
		else if (thisTransform.name == "Party1Portrait2")
		{
			charSelected = 1;
		}
		else if (thisTransform.name == "Party1Portrait3")
		{
			charSelected = 2;
		}
		else if (thisTransform.name == "Party1Portrait4")
		{
			charSelected = 3;
		}
		else if (thisTransform.name == "Party2Portrait1")
		{
			charSelected = 4;
		}
		else if (thisTransform.name == "Party2Portrait2")
		{
			charSelected = 5;
		}
		else if (thisTransform.name == "Party2Portrait3")
		{
			charSelected = 6;
		}
		else if (thisTransform.name == "Party2Portrait4")
		{
			charSelected = 7;
		}
		else if (thisTransform.name == "Party3Portrait1")
		{
			charSelected = 8;
		}
		else if (thisTransform.name == "Party3Portrait2")
		{
			charSelected = 9;
		}
		else if (thisTransform.name == "Party3Portrait3")
		{
			charSelected = 10;
		}
		else if (thisTransform.name == "Party3Portrait4")
		{
			charSelected = 11;
		}
	}
	void Update()
	{
		doubleClickTime += Time.deltaTime;
		
		// Each click resets the timer, so the second click must land within 0.4 s of the first;
		// otherwise clickCount is cleared.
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
			// Only colliders on layer 10 within 16 units are hit.
			int layer = 1 << 10;
			
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			hit = Physics2D.Raycast(ray.origin, ray.direction, 16.0f, layer);
			if (hit.collider != null && hit.collider.gameObject.name == thisTransform.name)
			{
				doubleClickTime = 0.0f;
				clickCount++;
				
				if (clickCount == 1)
				{
					thisLoadMenuControllerScript.SetNewSelectedChar(charSelected);
				}
				if (clickCount >= 2)
				{
					clickCount = 0;
					thisLoadMenuControllerScript.AddSelectedCharToCurrentParty(charSelected);
				}
			}
		}
	}
}
