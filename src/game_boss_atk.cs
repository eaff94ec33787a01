/*
 * Boss projectile: it moves at its set speed, bursts into an effect and disappears on any
 * collision, and otherwise expires after 600 fixed steps, or 20 steps once the all-attack flag is
 * seen.
 */
using UnityEngine;

public class game_boss_atk : MonoBehaviour
{
	public float speed_x;
	public float speed_y;
	public int destroy_timer = 600;
	public GameObject effect_all_atk;
	public bool init_all_atk;
	public int atk_hp;
	public GameObject effect_obj;
	// Use this for initialization
	void Start ()
	{
		gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (speed_x, speed_y);
	}

	void OnCollisionEnter2D (Collision2D coll)
	{
		Instantiate (effect_obj, gameObject.GetComponent<Transform> ().position, Quaternion.identity);
		Destroy (gameObject);
	}
	// Update is called once per frame
	void FixedUpdate ()
	{
		destroy_timer--;
		if (destroy_timer == 0) {
			Destroy (gameObject);
		}
		//全体攻撃初期化
		if (game_class.userAtkAll && !init_all_atk) {
			// init_all_atk keeps this from re-arming on every step.
			destroy_timer = 20;
			init_all_atk = true;
			Instantiate (effect_all_atk, gameObject.GetComponent<Transform> ().position, Quaternion.identity);
		}
	}
}
