/*
 * Stores the pointer position in the shared game_class.pointer_pos, which other scripts read, and
 * logs each update.
 */
using UnityEngine;
using UnityEngine.UI;

public class game_panel : MonoBehaviour {

    // Use this for initialization
	void Start () {
	}

	void checkPointerPos(){
		for (int i = 0; i < Input.touchCount; i++) {
			// Each touch overwrites the last, leaving the final touch's raw screen position,
			// unscaled.
			game_class.pointer_pos = Input.GetTouch (i).position;
			Debug.Log (game_class.pointer_pos);
		}
	}

    void OnMouseDown() {
		// Puts screen centre at 0,0 and scales width to 18 units and height to 10, so the right
		// edge gives x 9 and the top edge y 5; z stays -2.
		game_class.pointer_pos = new Vector3 ( (Input.mousePosition.x-Screen.width/2f)/(Screen.width/18f), (Input.mousePosition.y-Screen.height/2f)/(Screen.height/10f), -2);
		Debug.Log (game_class.pointer_pos + " " + Input.mousePosition);
	}
}
