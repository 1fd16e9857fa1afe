/*
 * Lets a portrait be dragged sideways to reorder the party. Pressing it raises its picture,
 * records its character index and stores its screen depth. While dragging, the portrait follows
 * the mouse x within fixed bounds. Each trigger contact with another portrait moves that portrait
 * into the slot the dragged one left and asks the dungeon controller to swap the two characters.
 * On release, every portrait goes back to its start position, and the portraits and the selected
 * character's stats are reloaded.
 */
using UnityEngine;

public class DragObjects : MonoBehaviour {	
	public Camera mainCamera;
	
	public Transform portrait1Parent;
	public Transform portrait2Parent;
	public Transform portrait3Parent;
	public Transform portrait4Parent;
	
	public Transform portrait1;
	public Transform portrait2;
	public Transform portrait3;
	public Transform portrait4;
	
	/// <summary>
	/// Recorded in Awake; OnMouseUp restores all four after the refresh.
	/// </summary>
	private Vector3 portrait1OriginalPosition;
	private Vector3 portrait2OriginalPosition;
	private Vector3 portrait3OriginalPosition;
	private Vector3 portrait4OriginalPosition;	
	
	private bool isDragging;
	
	private Vector3 screenPoint;
	
	private Transform thisTransformParent;
	private Transform thisTransformChild;
	
	/// <summary>
	/// The slot the dragged portrait will drop into. Each swap replaces it with the displaced
	/// portrait's old position.
	/// </summary>
	private Vector3 originalPosition;
	
	private int nextPortrait;
	/// <summary>
	/// Character index of the dragged portrait, kept in step with every swap so that the release
	/// loads the right stats.
	/// </summary>
	private int currentPortrait;
	
	
	private DungeonControllerScript thisDungeonControllerScript;
	
	
	private void Awake(){	
		thisDungeonControllerScript = GameObject.Find("_DungeonController").GetComponent<DungeonControllerScript>();
		
		isDragging = false;
		
		portrait1OriginalPosition = portrait1Parent.position;
		portrait2OriginalPosition = portrait2Parent.position;
		portrait3OriginalPosition = portrait3Parent.position;
		portrait4OriginalPosition = portrait4Parent.position;	
		
		thisTransformParent = transform;
	}
	
	
	/// <summary>
	/// Sets the z of the picture whose parent has this object's name: -2 while held and -1 on
	/// release. Any name other than PortraitStats1 to PortraitStats4 changes nothing.
	/// </summary>
	private void ElevatePictureWhileDragging(float elevate){
		if (thisTransformParent.name == "PortraitStats1"){
			portrait1.position = new Vector3(portrait1.position.x, portrait1.position.y, elevate);
		} else if (thisTransformParent.name == "PortraitStats2"){
			portrait2.position = new Vector3(portrait2.position.x, portrait2.position.y, elevate);
		} else if (thisTransformParent.name == "PortraitStats3"){
			portrait3.position = new Vector3(portrait3.position.x, portrait3.position.y, elevate);
		} else if (thisTransformParent.name == "PortraitStats4"){
			portrait4.position = new Vector3(portrait4.position.x, portrait4.position.y, elevate);
		}
	}
	
	private void OnMouseDown(){
		ElevatePictureWhileDragging(-2f);
		
		currentPortrait = thisDungeonControllerScript.FindCharacterOnPortrait(thisTransformParent.name);		
		originalPosition = thisTransformParent.position;
		isDragging = true;
		// Stores the screen depth so that OnMouseDrag converts mouse coordinates back to world
		// space at the same distance from the camera.
		screenPoint = mainCamera.WorldToScreenPoint(thisTransformParent.position);
	}
	
	private void ChangePositions(string nextPortrait){
		// Contacts when no press is active are ignored.
		if (isDragging){
			int tmpInt = currentPortrait;
			
			if (nextPortrait == "PortraitStats1"){
				Vector3 tmpVect = portrait1Parent.position;
				portrait1Parent.position = originalPosition;
				originalPosition = tmpVect;
				// If the dragged character's index is lower than the other's, it moves up by one,
				// otherwise down by one. For example, dragging index 1 over index 2 leaves
				// currentPortrait at 2.
				if (currentPortrait < thisDungeonControllerScript.FindCharacterOnPortrait(portrait1Parent.name)){
					tmpInt++;
				} else {
					tmpInt--;
				}
				// The other portrait's character index is read again here, before the swap call.
				thisDungeonControllerScript.ChangeCharactersPosition(currentPortrait, thisDungeonControllerScript.FindCharacterOnPortrait(portrait1Parent.name));
			
			} else if (nextPortrait == "PortraitStats2"){			
				Vector3 tmpVect = portrait2Parent.position;
				portrait2Parent.position = originalPosition;
				originalPosition = tmpVect;	
				if (currentPortrait < thisDungeonControllerScript.FindCharacterOnPortrait(portrait2Parent.name)){
					tmpInt++;
				} else {
					tmpInt--;
				}			
				thisDungeonControllerScript.ChangeCharactersPosition(currentPortrait, thisDungeonControllerScript.FindCharacterOnPortrait(portrait2Parent.name));
			
			} else if (nextPortrait == "PortraitStats3"){
				Vector3 tmpVect = portrait3Parent.position;
				portrait3Parent.position = originalPosition;
				originalPosition = tmpVect;
				if (currentPortrait < thisDungeonControllerScript.FindCharacterOnPortrait(portrait3Parent.name)){
					tmpInt++;
				} else {
					tmpInt--;
				}		
				thisDungeonControllerScript.ChangeCharactersPosition(currentPortrait, thisDungeonControllerScript.FindCharacterOnPortrait(portrait3Parent.name));
				
			} else if (nextPortrait == "PortraitStats4"){
				Vector3 tmpVect = portrait4Parent.position;
				portrait4Parent.position = originalPosition;
				originalPosition = tmpVect;
				if (currentPortrait < thisDungeonControllerScript.FindCharacterOnPortrait(portrait4Parent.name)){
					tmpInt++;
				} else {
					tmpInt--;
				}			
				thisDungeonControllerScript.ChangeCharactersPosition(currentPortrait, thisDungeonControllerScript.FindCharacterOnPortrait(portrait4Parent.name));
				
			}
			
			// For a name that matches no portrait, tmpInt stays unchanged, so this reassignment
			// does nothing.
			currentPortrait = tmpInt;
		}
	}
	
	private void OnMouseDrag(){
		Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);		
		Vector3 currentPosition = mainCamera.ScreenToWorldPoint(currentScreenPoint);
		// Only x tracks the mouse, clamped to the fixed range; y and z keep their values.
		thisTransformParent.position = new Vector3(Mathf.Clamp(currentPosition.x, -2.381271f, 2.409311f), thisTransformParent.position.y, thisTransformParent.position.z);
	}
	
	private void OnTriggerEnter2D(Collider2D other){		
		// The colliding object's name decides which portrait slot is swapped.
		ChangePositions(other.gameObject.name);		
	}
	
	private void OnMouseUp(){		
		isDragging = false;
		// The dragged portrait first drops into the last vacated slot. Once the portraits are
		// refreshed and the stats are loaded, all four parents return to their Awake positions.
		thisTransformParent.position = originalPosition;		
		ElevatePictureWhileDragging(-1f);		
		thisDungeonControllerScript.RefreshPortraits();
		thisDungeonControllerScript.LoadSelectedCharStats(currentPortrait + 1);		
		portrait1Parent.position = portrait1OriginalPosition;
		portrait2Parent.position = portrait2OriginalPosition;
		portrait3Parent.position = portrait3OriginalPosition;
		portrait4Parent.position = portrait4OriginalPosition;		
	}	
}
