using UnityEngine;

public class game_atk_effect : MonoBehaviour
{
	public int destroy_timer;
	public string effect_type;
	public GameObject effect_obj;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		// Counts down once per physics step and acts only on the step it equals zero. A start
		// value of zero or less never reaches zero.
		destroy_timer = destroy_timer - 1;
		if (destroy_timer == 0) {
			// Only the snipe effect gives back 2 MP and spawns a follow-up effect before removal.
			if (effect_type == "effect_snipe") {
				game_class.UpdateMP (2);
				Instantiate (effect_obj, gameObject.GetComponent<Transform> ().position, Quaternion.identity);
			}
			Destroy (gameObject);
		}

	}
}
