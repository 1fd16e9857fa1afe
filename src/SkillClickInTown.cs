/*
 * Turns clicks on a town skill icon into select and swap requests to the town controller. Each
 * frame, Update advances a click timer and casts a 2D ray from the mouse. A hit counts as a click
 * when the hit object's name equals this one's. A first click selects the slot, and a second click
 * within the time window calls ExchangeSkillBetweenFixedAndUnused. The bool passed is true only
 * for SkillFixed icons.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillClickInTown : MonoBehaviour {

	private TownControllerScript thisTownControllerScript;
	
	private Transform thisTransform;

	private byte clickCount;
	private float doubleClickTime;

	private int skillSlot;
	private Ray ray;
	private RaycastHit2D hit;

	
	
	void Awake () {
		thisTownControllerScript = GameObject.Find ("_TownController").GetComponent <TownControllerScript>();
		thisTransform = transform;
	}
	
	
	void Start () {
		clickCount = 0;
		doubleClickTime = 0f;
		// SkillFixedN and SkillAllN share slot N-1; unmatched names leave skillSlot at its default
		// 0.
		if (thisTransform.name == "SkillFixed1" || thisTransform.name == "SkillAll1") {
			skillSlot = 0;
		} else if (thisTransform.name == "SkillFixed2" || thisTransform.name == "SkillAll2") {
			skillSlot = 1;
		} else if (thisTransform.name == "SkillFixed3" || thisTransform.name == "SkillAll3") {
			skillSlot = 2;
		} else if (thisTransform.name == "SkillFixed4" || thisTransform.name == "SkillAll4") {
			skillSlot = 3;
		} else if (thisTransform.name == "SkillFixed5" || thisTransform.name == "SkillAll5") {
			skillSlot = 4;
		}
	}
	
	
	void Update () {
		doubleClickTime += Time.deltaTime;
		// Each click resets the timer, so clicks 0.3 s apart form a double click, while clicks 0.5
		// s apart count as two single clicks.
		if (doubleClickTime > 0.4f) {
			doubleClickTime = 0f;
			if (clickCount != 0) {
				clickCount = 0;
			}
		}

		if (Input.GetMouseButtonDown (0) ){
			// Only colliders on layer 9 within 16 units are hit.
			int layerMask = 1 << 9;
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			hit = Physics2D.Raycast (ray.origin, ray.direction, 16f, layerMask);
			// Matching is by name, not by instance, so every icon sharing the hit object's name
			// reacts to the same click.
			if (hit.collider != null && hit.collider.gameObject.name == thisTransform.name) {
				doubleClickTime = 0f;
				clickCount ++;
				if (clickCount == 1) {
					if (thisTransform.name == "SkillFixed1" || thisTransform.name == "SkillFixed2" || thisTransform.name == "SkillFixed3" || thisTransform.name == "SkillFixed4" || thisTransform.name == "SkillFixed5") {
						thisTownControllerScript.SetNewSelectedSkill (skillSlot, true);
					} else {
						thisTownControllerScript.SetNewSelectedSkill (skillSlot, false);
					}
				}
				// The count returns to 0 after a double click, so a third quick click selects
				// again.
				if (clickCount >= 2) {
					clickCount = 0;
					if (thisTransform.name == "SkillFixed1" || thisTransform.name == "SkillFixed2" || thisTransform.name == "SkillFixed3" || thisTransform.name == "SkillFixed4" || thisTransform.name == "SkillFixed5") {
						thisTownControllerScript.ExchangeSkillBetweenFixedAndUnused (skillSlot, true);
					} else {
						thisTownControllerScript.ExchangeSkillBetweenFixedAndUnused (skillSlot, false);
					}
				}
			}
		}
	}

}
