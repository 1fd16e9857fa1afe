/*
 * Survives scene loads and destroys itself once scene index 9 loads.
 */
using UnityEngine;
 
 public class DontDestroy : MonoBehaviour {
 
	void Awake() {
		DontDestroyOnLoad(transform.gameObject);
	}
	
	void OnLevelWasLoaded(int level) {
	     if (level == 9){
			Destroy(gameObject); 
	     }
   }
}
