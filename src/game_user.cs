/*
 * Runs a round from the player object. Start resets shared game_class state, and each physics step
 * checks the back button and counts boss_timer down. When the timer reaches zero, it may spawn a
 * boss prefab and then restarts the count. Hits from objects with game_boss_atk cost HP through
 * game_class.UpdateHP, and a false result loads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class game_user : MonoBehaviour {

	public GameObject bossObj_1, bossObj_2, bossObj_3;
	public int boss_timer=2;

	// Use this for initialization
	void Start () {
		game_class.resetVar ();
		// The spawn period, counted in physics steps, comes from game_class.
		boss_timer = game_class.default_boss_gen_timer;
	}

	void FixedUpdate() {
		game_class.BackButton ();

		boss_timer--;
		if (boss_timer == 0) {
			// Gives 1 to 7: 1, 4 and 7 pick bossObj_1 (3 in 7), 2 and 5 pick bossObj_2, and 3 and
			// 6 pick the third slot.
			int boss_choice = Random.Range (1, 8);
			if(boss_choice==1 || boss_choice==4 || boss_choice==7) {
				// The spawn happens only if game_class.checkEnemy allows that kind.
				if (game_class.checkEnemy ("boss")) {
					Instantiate (bossObj_1, bossObj_1.GetComponent<Transform> ().position, Quaternion.identity);
				}
			}
			if(boss_choice==2 || boss_choice==5) {
				if (game_class.checkEnemy ("dragon")) {
					Instantiate (bossObj_2, bossObj_2.GetComponent<Transform> ().position, Quaternion.identity);
				}
			}
			if (boss_choice == 3 || boss_choice == 6) {
				if (game_class.checkEnemy ("paradx")) {
					// Until userLevel exceeds 3, the third slot spawns bossObj_1 instead.
					if (game_class.userLevel > 3)
						Instantiate (bossObj_3, bossObj_3.GetComponent<Transform> ().position, Quaternion.identity);
					else 
						Instantiate (bossObj_1, bossObj_1.GetComponent<Transform> ().position, Quaternion.identity);
				}
			}
			boss_timer = game_class.default_boss_gen_timer;
		}
	}
	void OnCollisionEnter2D(Collision2D coll) {
		try {
			int coll_atk_hp = coll.gameObject.GetComponent<game_boss_atk> ().atk_hp;
			if (!game_class.UpdateHP (coll_atk_hp))
				Application.LoadLevel (0);//go to menu
		} catch {
		}
	}
}
