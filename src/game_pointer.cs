using UnityEngine;
using UnityEngine.UI;

public class game_pointer : MonoBehaviour {
   
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Follows the shared pointer position every frame, including its z of -2.
		gameObject.GetComponent<Transform> ().position = game_class.pointer_pos;
	}
}
