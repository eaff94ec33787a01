/*
 * A projectile that flies the way its z rotation faces at atk_speed. On any collision it spawns
 * effect_obj and destroys itself. Otherwise it removes itself after destroy_timer physics steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class game_user_atk : MonoBehaviour {

    public float atk_speed;
    public Vector2 atk_speed_xy;
    public int atk_hp;
    public GameObject effect_obj;
    /// <summary>
    /// At Unity's default 0.02 s fixed step, 600 steps is 12 seconds.
    /// </summary>
    public int destroy_timer = 600;

	// Use this for initialization
	void Start () {
        // Converts degrees to radians. For example, 90° gives π/2, so the velocity becomes (0,
        // atk_speed), straight up.
        float gameObject_z_angle_to_radian = 2 * Mathf.PI * gameObject.GetComponent<Transform>().rotation.eulerAngles.z / 360;
        float x = atk_speed * Mathf.Cos(gameObject_z_angle_to_radian);
        float y = atk_speed * Mathf.Sin(gameObject_z_angle_to_radian);
        atk_speed_xy = new Vector2(x,y);
        gameObject.GetComponent<Rigidbody2D>().velocity = atk_speed_xy;
	}

    void OnCollisionEnter2D(Collision2D coll)
    {
        Instantiate(effect_obj, gameObject.GetComponent<Transform>().position, Quaternion.identity);//boom when hit boss or nico
        Destroy(gameObject);//destroy itself if hit
    }

    void FixedUpdate()
    {
        destroy_timer--;
        if (destroy_timer == 0)
        { 
            Destroy(this.gameObject); 
        }
    }




}
