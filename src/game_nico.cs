/*
 * Moves an object up and down between two heights, starting in a random direction. On collision
 * with an object that has game_boss_atk, it passes that object's atk_hp to game_class.UpdateNicoHP
 * and loads scene 0 when that returns false.
 */
using UnityEngine;
using UnityEngine.UI;

public class game_nico : MonoBehaviour {
 
    // Use this for initialization
	void Start () {
        // The integer Random.Range excludes its max, so this gives 1 or 2, a 50/50 choice of
        // direction.
        if (Random.Range(1, 3) == 1)
        {
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, -2f);
        }
        else
        {
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 2f);
        }
	}
	
    void FixedUpdate()
    {
        if (gameObject.GetComponent<Transform>().position.y > 4f) { gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, -2f); } //if y over 4 go down
        if (gameObject.GetComponent<Transform>().position.y < -2.5) { gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 2f); }  //if y under -2.5 go up

    }


    void OnCollisionEnter2D(Collision2D coll)
    {
        // A collider without game_boss_atk throws when atk_hp is read, and the empty catch ignores
        // that hit.
        try
        {
            int coll_atk_hp = coll.gameObject.GetComponent<game_boss_atk>().atk_hp;
            if (!game_class.UpdateNicoHP(coll_atk_hp)) { Application.LoadLevel(0); }  //go to menu     

        }
        catch { }
    }
}
