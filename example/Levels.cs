// The two levels that the scenes would hold, built in code from the scripts with the inspector
// values that they need.
using UnityEngine;
using UnityEngine.UI;

public static class Levels
{
	/// <summary>
	/// Hands the levels to the engine and opens the menu, on an 1800 × 1000 screen: game_panel's
	/// mapping gives 100 pixels to a unit.
	/// </summary>
	public static void Start ()
	{
		Screen.width = 1800;
		Screen.height = 1000;
		Host.Start (Build);
	}

	static void Build (int level)
	{
		if (level == 0) {
			Host.Add ("button_go", -2, 0, new menu_button { button_type = "go" });
			Host.Add ("button_share", 2, 0, new menu_button { button_type = "share" });
			Label ("display_best_level", 2);
			Host.Add ("ads", 0, 4, new GoogleAdsScript ());
			return;
		}
		GameObject hit = Effect ("effect_hit", null);
		GameObject all = Effect ("effect_all", null);
		GameObject shot = Host.Make ("boss_atk", 0, 0, new game_boss_atk { speed_x = -5, atk_hp = -10, effect_obj = hit, effect_all_atk = all }, new Rigidbody2D ());
		GameObject paradx_shot = Host.Make ("paradx_atk", 0, 0, new game_boss_atk { speed_x = -10, atk_hp = -20, effect_obj = hit, effect_all_atk = all }, new Rigidbody2D ());
		GameObject user_atk = Host.Make ("user_atk", 0, 0, new game_user_atk { atk_speed = 40, atk_hp = 2, effect_obj = Effect ("effect_snipe", Effect ("effect_snipe_end", null)) }, new Rigidbody2D ());
		// The bosses move between y -1 and 4; nico keeps 1.5 units behind the sniper.
		Host.Add ("user", -7, 0, new game_user {
			bossObj_1 = Boss ("boss", 6, 1, 4, shot, all),
			bossObj_2 = Boss ("dragon", 7, 3, 6, shot, all),
			bossObj_3 = Boss ("paradx", 8, -1, 4, paradx_shot, all)
		}, new Rigidbody2D ());
		Host.Add ("nico", -8.5f, 1, new game_nico (), new Rigidbody2D ());
		Host.Add ("user_pointer", 0, 0, new game_pointer ());
		Host.Add ("panel", 0, 0, new game_panel ());
		Host.Add ("button_snipe", -2, -4, new game_button { atk_type = 1, atk_mp = -10, user_atk = user_atk });
		Host.Add ("button_all", 2, -4, new game_button { atk_type = 3, atk_mp = -50 }, new AudioSource ());
		Label ("display_nico", 4);
		Label ("display_hp", 3.5f);
		Label ("display_mp", 3);
		Label ("display_level", 2.5f);
	}

	static void Label (string name, float y)
	{
		Host.Add (name, -6, y, new Text (), new game_display ());
	}

	static GameObject Effect (string effect_type, GameObject follow_up)
	{
		return Host.Make (effect_type, 0, 0, new game_atk_effect { destroy_timer = 10, effect_type = effect_type, effect_obj = follow_up });
	}

	static GameObject Boss (string boss_type, float x, float y, int boss_hp, GameObject enemy_atk, GameObject effect_all_atk)
	{
		return Host.Make (boss_type, x, y, new game_boss {
			boss_type = boss_type,
			boss_hp = boss_hp,
			default_atk_timer = 100,
			destroy_timer = 600,
			enemy_atk = enemy_atk,
			effect_all_atk = effect_all_atk
		}, new Rigidbody2D ());
	}
}
