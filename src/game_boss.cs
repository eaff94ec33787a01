/*
 * Runs one boss: spawning counts toward the level tally, a fixed-step timer fires its attack
 * prefab, and it despawns when its lifetime runs out or its HP reaches zero, granting MP.
 * Non-"paradx" bosses bounce between fixed heights and shorten their lifetime once the all-attack
 * flag turns on.
 */
using System;

using UnityEngine;

public class game_boss : MonoBehaviour
{
	public GameObject enemy_atk;
	public GameObject effect_all_atk;
	public int atk_timer = 1;
	public int default_atk_timer;
	public int destroy_timer;
	public string boss_type;
	public bool init_all_atk;
	public int boss_hp;
	// Use this for initialization
	void Start ()
	{
		game_class.UpdateBoss ();
		atk_timer = default_atk_timer;
		if (boss_type != "paradx") {
			// Range with int bounds excludes the max, so this yields 1 or 2, an even chance of
			// starting down or up.
			if (UnityEngine.Random.Range(1, 3) == 1) {
				gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0f, -2f);
			} else {
				gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0f, 2f);
			}
		}
		
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		if (atk_timer > 0) {
			atk_timer = atk_timer - 1;
		} else {
			if (boss_type == "paradx") {
				// This writes to the prefab's component, so the clone made next inherits a
				// vertical speed of 10 to 19.
				enemy_atk.GetComponent<game_boss_atk> ().speed_y = UnityEngine.Random.Range (10, 20);
			}
			Instantiate (enemy_atk, gameObject.GetComponent<Transform> ().position, Quaternion.identity);
			atk_timer = default_atk_timer;
		}
		if (destroy_timer > 0) {
			destroy_timer--;
		} else {
			Destroy (gameObject);
		}

		if (boss_type != "paradx") {
			//全体攻撃初期化
			if (game_class.userAtkAll && !init_all_atk) {
				destroy_timer = 20;
				init_all_atk = true;
				Instantiate (effect_all_atk, gameObject.GetComponent<Transform> ().position, Quaternion.identity);
			}
			//动态限制境界线
			if (gameObject.GetComponent<Transform> ().position.y > 4f) {
				gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0f, -2f);
			}
			if (gameObject.GetComponent<Transform> ().position.y < -1f) {
				gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0f, 2f);
			}
		}


	}
	//被攻撃アクション
	void OnCollisionEnter2D (Collision2D coll)
	{
		//single 攻撃
		try {
			// A collider without game_user_atk makes this throw; the catch logs its name and HP
			// stays unchanged.
			boss_hp = boss_hp - coll.gameObject.GetComponent<game_user_atk> ().atk_hp;
		} catch {
			Debug.Log (coll.gameObject.name);
		}
		if (boss_hp <= 0) {
			Destroy (gameObject);
			if (boss_type != "paradx") {
				game_class.UpdateMP (30);
			} else {
				game_class.UpdateMP (30);
				game_class.UpdateHP (30);
			}
		}
			
	}
}
