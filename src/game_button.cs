/*
 * On tap, spends MP and either fires a shot from the user toward the pointer or, for type 3,
 * raises the shared all-attack flag for 15 fixed steps.
 */
using UnityEngine;

public class game_button : MonoBehaviour
{
	public GameObject user_atk;
	public int atk_type;
	public int resetAllAtkTimer;
	public int atk_mp;
	// Use this for initialization
	void Start ()
	{

	}

	void OnMouseDown ()
	{
		//消費MP
		if (game_class.UpdateMP (atk_mp)) {
			if (atk_type != 3) {
				//角度修正
				Quaternion atkRotation = game_class.atk_rotation (GameObject.Find ("user").GetComponent<Transform> ().position, GameObject.Find ("user_pointer").GetComponent<Transform> ().position);
				Instantiate (user_atk, GameObject.Find ("user").GetComponent<Transform> ().position, atkRotation);

			} else {
				gameObject.GetComponent<AudioSource> ().Play ();

				//全体攻撃
				game_class.userAtkAll = true;
				resetAllAtkTimer = 15;
			}
		}
			

	}
	// Update is called once per frame
	void FixedUpdate ()
	{
		if (resetAllAtkTimer > 0) {
			resetAllAtkTimer--;
			if (resetAllAtkTimer == 0) {
				game_class.userAtkAll = false;
			}
		}
	}
}
