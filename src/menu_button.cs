/*
 * A menu button whose button_type picks the click action: "go" loads scene 1, and "share" opens a
 * WhatsApp link with the player's best level.
 */
using UnityEngine;
using UnityEngine.UI;

public class menu_button : MonoBehaviour {

	/// <summary>
	/// Compared exactly, so any other value does nothing.
	/// </summary>
	public string button_type;
	// Use this for initialization
	void Start () {
		
	}

	void OnMouseDown () {
		if (button_type == "go") {
			 Application.LoadLevel (1);
		}
		if (button_type == "share") {
			string shareText = "I've reached Level " + game_class.user_max_level + " in BANG BANG CRUISER.";
			Application.OpenURL ("whatsapp://send?text=" + shareText + "   https://play.google.com/store/apps/dev?id=0000000000000000000");
		}
	}
}
