/*
 * Shows game stats on UI text, choosing which by the object's own name and refreshing every fixed
 * step; the best-level object loads the saved best at start and also listens for the back key.
 */
using UnityEngine;
using UnityEngine.UI;

public class game_display : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		if (gameObject.name == "display_best_level") {
			game_class.read_user_info ();
			gameObject.GetComponent<Text> ().text = "Best Level: " + game_class.user_max_level;
		}
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		if (gameObject.name == "display_nico") {
			gameObject.GetComponent<Text> ().text = "Nico HP: " + game_class.nico_hp;
		}
		
		if (gameObject.name == "display_hp") {
			gameObject.GetComponent<Text> ().text = "Sniper HP: " + game_class.user_hp;
		}
		
		if (gameObject.name == "display_mp") {
			gameObject.GetComponent<Text> ().text = "Sniper MP: " + game_class.user_mp;
		}
		
		if (gameObject.name == "display_level") {
			gameObject.GetComponent<Text> ().text = "Level: " + game_class.userLevel;
		}
		//画面消息
		if (gameObject.name == "display_best_level") {
			// Escape is polled from this object each fixed step.
			game_class.BackButton ();
		}
	}
}
