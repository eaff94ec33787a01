using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test builds the levels as the example does and drives them through the host: clicks, keys
/// and steps. persistentDataPath is a new temporary folder.
/// </summary>
public class GameTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own empty folder, and
	/// Dispose removes it with everything in it.
	/// </summary>
	string folder = Directory.CreateTempSubdirectory ().FullName;
	string file;
	StringWriter output = new StringWriter ();

	public GameTests ()
	{
		Application.persistentDataPath = folder;
		file = folder + "/user_info.xml";
		// These statics outlive a test, so they are reset before Levels.Start builds the menu.
		game_class.user_max_level = 1;
		game_class.pointer_pos = new Vector3 ();
		// Debug.Log writes to the console, so redirecting it lets tests search the logged lines,
		// such as the opened URL or the sound line.
		Console.SetOut (output);
		Levels.Start ();
	}

	public void Dispose ()
	{
		Directory.Delete (folder, true);
	}

	static string Label (string name)
	{
		// Find looks only at live scene objects, so this throws when the label is not in the
		// loaded level.
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	static T[] All<T> ()
	{
		// Only scene objects are scanned, so prefabs such as the user's boss templates are never
		// counted.
		return Host.scene.Select (o => o.GetComponent<T> ()).Where (c => c != null).ToArray ();
	}

	/// <summary>
	/// From the menu to the first step of the game.
	/// </summary>
	static void Game ()
	{
		// The first step runs the menu's Start methods. The click's own step swaps in level 1 at
		// its end, and the last step runs the new objects' Start.
		Host.Step ();
		Host.Click ("button_go", 900, 500);
		Host.Step ();
	}

	static void StepUntil (Func<bool> done, int bound)
	{
		int steps = 0;
		while (!done () && steps < bound) {
			Host.Step ();
			steps++;
		}
		// The condition is checked again so that running out of steps fails with the bound in the
		// message.
		Assert.True (done (), "not within " + bound + " steps");
	}

	/// <summary>
	/// A boss from the user's prefab, placed in the shot's lane and standing still.
	/// </summary>
	static game_boss Boss (GameObject prefab)
	{
		// Instantiate adds the clone at once, but its Start runs only in the next step.
		GameObject boss = UnityEngine.Object.Instantiate (prefab, new Vector3 (0, 0, 0), Quaternion.identity);
		Host.Step ();
		// The velocity is zeroed after the step that runs Start, so it stays zero whatever Start
		// sets.
		boss.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
		return boss.GetComponent<game_boss> ();
	}

	static void Snipe (float x, float y)
	{
		// Units become pixels at 100 per unit around the screen centre: x 1 gives pixel 1000 of
		// 1800.
		Host.Click ("panel", 900 + x * 100, 500 + y * 100);
		Host.Click ("button_snipe", 900, 500);
	}

	[Fact]
	public void MenuShowsTheSavedBestLevelAndWritesOneWhenAbsent ()
	{
		// The file is written before any step, so it is already there when the menu's Start
		// methods first run.
		File.WriteAllText (file, "<info><app_version>1</app_version><user_score>5</user_score></info>");
		Host.Step ();
		Assert.Equal ("Best Level: 5", Label ("display_best_level"));

		File.Delete (file);
		game_class.user_max_level = 1;
		// Restarting rebuilds level 0 with unstarted components, so the next step reads the now
		// missing file again.
		Levels.Start ();
		Host.Step ();
		Assert.Equal ("Best Level: 1", Label ("display_best_level"));
		Assert.Contains ("<user_score>1</user_score>", File.ReadAllText (file));
	}

	[Fact]
	public void GoOpensTheGameAndEscapeGoesBackThenQuits ()
	{
		Game ();
		Assert.Equal (1, Application.loadedLevel);
		Assert.NotNull (GameObject.Find ("user"));
		Host.Press (KeyCode.Escape);
		Assert.Equal (0, Application.loadedLevel);
		Assert.False (Host.quit);
		Host.Press (KeyCode.Escape);
		Assert.True (Host.quit);
	}

	[Fact]
	public void ShareOpensTheMessengerWithTheBestLevel ()
	{
		File.WriteAllText (file, "<info><user_score>3</user_score></info>");
		Host.Step ();
		Host.Click ("button_share", 900, 500);
		// Single also asserts that exactly one URL was opened.
		string url = output.ToString ().Split ('\n').Single (l => l.StartsWith ("Open URL: "));
		Assert.StartsWith ("Open URL: whatsapp://send?text=", url);
		Assert.Contains ("Level 3 ", url);
	}

	[Fact]
	public void AShotCostsMpAndFliesTowardThePointer ()
	{
		Game ();
		Host.Click ("panel", 1500, 600);
		// Pixel (1500, 600) maps to ((1500 - 900) / 100, (600 - 500) / 100) = (6, 1).
		Assert.Equal (new Vector3 (6, 1, -2), game_class.pointer_pos);
		Host.Click ("button_snipe", 900, 500);
		Assert.Equal (90, game_class.user_mp);
		Host.Step ();
		Vector2 velocity = All<game_user_atk> ().Single ().gameObject.GetComponent<Rigidbody2D> ().velocity;
		Assert.True (velocity.x > 0);
		// The ratio matches the line from the user's spot (-7, 0) to (6, 1): dy 1 over dx 13.
		Assert.Equal (1f / 13, velocity.y / velocity.x, 4);

		// With 5 MP the snipe's cost of 10 is refused, so MP stays put and no second shot appears.
		game_class.user_mp = 5;
		Host.Click ("button_snipe", 900, 500);
		Assert.Equal (5, game_class.user_mp);
		Assert.Single (All<game_user_atk> ());
	}

	[Fact]
	public void HitsLowerBossHpAndAKillGivesItsRewards ()
	{
		Game ();
		game_user user = GameObject.Find ("user").GetComponent<game_user> ();
		game_boss boss = Boss (user.bossObj_1);
		Snipe (0, 0);
		StepUntil (() => boss.boss_hp < 4, 30);
		// The first boss starts with 4 HP and a snipe's atk_hp is 2, so one hit leaves 2.
		Assert.Equal (2, boss.boss_hp);
		Host.Step (20);
		int mp = game_class.user_mp;
		Snipe (0, 0);
		StepUntil (() => !Host.scene.Contains (boss.gameObject), 30);
		// The second shot costs 10 MP and the kill gives 30 back.
		Assert.Equal (mp - 10 + 30, game_class.user_mp);

		game_boss paradx = Boss (user.bossObj_3);
		paradx.boss_hp = 1;
		Host.Step (20);
		mp = game_class.user_mp;
		int hp = game_class.user_hp;
		Snipe (0, 0);
		StepUntil (() => !Host.scene.Contains (paradx.gameObject), 30);
		Assert.Equal (mp - 10 + 30, game_class.user_mp);
		Assert.Equal (hp + 30, game_class.user_hp);
	}

	[Fact]
	public void TheScreenWideAttackCostsMpAndEndsTheBosses ()
	{
		Game ();
		game_boss boss = Boss (GameObject.Find ("user").GetComponent<game_user> ().bossObj_1);
		Host.Click ("button_all", 900, 500);
		// The screen-wide attack costs 50 of the starting 100 MP.
		Assert.Equal (50, game_class.user_mp);
		Assert.Contains ("button_all: sound plays", output.ToString ());
		Host.Step (13);
		Assert.True (game_class.userAtkAll);
		Host.Step ();
		Assert.False (game_class.userAtkAll);
		Host.Step (6);
		Assert.Contains (boss.gameObject, Host.scene);
		Host.Step ();
		Assert.DoesNotContain (boss.gameObject, Host.scene);
	}

	[Fact]
	public void BossesSpawnOnTheTimerAndTheFourthRaisesTheLevel ()
	{
		Game ();
		Host.Step (148);
		Assert.Empty (All<game_boss> ());
		Host.Step ();
		Assert.Single (All<game_boss> ());
		GameObject prefab = GameObject.Find ("user").GetComponent<game_user> ().bossObj_1;
		for (int i = 0; i < 2; i++) {
			UnityEngine.Object.Instantiate (prefab, new Vector3 (6, 1, 0), Quaternion.identity);
			Host.Step ();
		}
		Assert.Equal (1, game_class.userLevel);
		UnityEngine.Object.Instantiate (prefab, new Vector3 (6, 1, 0), Quaternion.identity);
		Host.Step ();
		Assert.Equal (2, game_class.userLevel);
		Assert.Equal (110, game_class.default_boss_gen_timer);
		Assert.Equal (new [] { 130, 120, 120 }, new [] { game_class.user_mp, game_class.user_hp, game_class.nico_hp });
		Assert.Contains ("<user_score>2</user_score>", File.ReadAllText (file));
	}

	[Fact]
	public void BossShotsHurtTheSniperAndNicoAndALastHitEndsTheGame ()
	{
		Game ();
		GameObject shot = GameObject.Find ("user").GetComponent<game_user> ().bossObj_1.GetComponent<game_boss> ().enemy_atk;
		// The shot starts 1.5 units right of the user at (-7, 0), outside the 1-unit contact
		// range, so it must move before it hits.
		UnityEngine.Object.Instantiate (shot, new Vector3 (-5.5f, 0, 0), Quaternion.identity);
		StepUntil (() => game_class.user_hp < 100, 20);
		Assert.Equal (new [] { 90, 110 }, new [] { game_class.user_hp, game_class.user_mp });

		Vector3 nico = GameObject.Find ("nico").GetComponent<Transform> ().position;
		// 1.2 units right of nico puts the shot just outside contact range, so its hit is a new
		// contact.
		UnityEngine.Object.Instantiate (shot, new Vector3 (nico.x + 1.2f, nico.y, 0), Quaternion.identity);
		StepUntil (() => game_class.nico_hp < 100, 10);
		Assert.Equal (new [] { 90, 130 }, new [] { game_class.nico_hp, game_class.user_mp });

		game_class.user_hp = 5;
		UnityEngine.Object.Instantiate (shot, new Vector3 (-5.5f, 0, 0), Quaternion.identity);
		StepUntil (() => Application.loadedLevel == 0, 20);
		// The loss of 10 is refused at 5 HP, so the HP is unchanged while the game returns to the
		// menu.
		Assert.Equal (5, game_class.user_hp);
	}

	[Fact]
	public void TheSnipeEffectGivesMpAndLeavesItsFollowUp ()
	{
		Game ();
		GameObject effect = GameObject.Find ("button_snipe").GetComponent<game_button> ().user_atk.GetComponent<game_user_atk> ().effect_obj;
		UnityEngine.Object.Instantiate (effect, new Vector3 (3, 0, 0), Quaternion.identity);
		Host.Step (10);
		// The snipe effect gives 2 MP: 100 becomes 102.
		Assert.Equal (102, game_class.user_mp);
		Assert.Equal ("effect_snipe_end", All<game_atk_effect> ().Single ().effect_type);
	}

	[Fact]
	public void TheLabelsShowTheValues ()
	{
		Game ();
		game_class.nico_hp = 40;
		game_class.user_hp = 60;
		game_class.user_mp = 70;
		game_class.userLevel = 3;
		Host.Step ();
		Assert.Equal ("Nico HP: 40", Label ("display_nico"));
		Assert.Equal ("Sniper HP: 60", Label ("display_hp"));
		Assert.Equal ("Sniper MP: 70", Label ("display_mp"));
		Assert.Equal ("Level: 3", Label ("display_level"));
	}

	[Fact]
	public void TheMenuRequestsTheBannerAndLogsItsLoad ()
	{
		Host.Step ();
		Assert.Contains ("at the Top", output.ToString ());
		Assert.Contains ("HandleAdLoaded event received.", output.ToString ());
	}

	[Fact]
	public void MpAndHpRefuseLossesBelowZeroAndSkipGainsAboveTheirCaps ()
	{
		game_class.resetVar ();
		Assert.False (game_class.UpdateMP (-101));
		Assert.False (game_class.UpdateHP (-101));
		Assert.False (game_class.UpdateNicoHP (-101));
		Assert.Equal (new [] { 100, 100, 100 }, new [] { game_class.user_mp, game_class.user_hp, game_class.nico_hp });

		game_class.user_mp = 190;
		// 190 + 30 = 220 is accepted; at 220 the same gain still returns true but changes nothing.
		Assert.True (game_class.UpdateMP (30));
		Assert.Equal (220, game_class.user_mp);
		Assert.True (game_class.UpdateMP (30));
		Assert.Equal (220, game_class.user_mp);

		game_class.user_hp = 201;
		Assert.True (game_class.UpdateHP (20));
		Assert.Equal (201, game_class.user_hp);
		game_class.nico_hp = 101;
		Assert.True (game_class.UpdateNicoHP (20));
		Assert.Equal (101, game_class.nico_hp);
	}

	[Fact]
	public void EnemyCountsHaveALevelCapAndClampAtZero ()
	{
		game_class.resetVar ();
		game_class.UpdateEnemy ("dragon", 1);
		Assert.True (game_class.checkEnemy ("dragon"));
		game_class.UpdateEnemy ("dragon", 1);
		Assert.False (game_class.checkEnemy ("dragon"));
		game_class.total_boss = 2;
		game_class.total_paradx = 2;
		Assert.False (game_class.checkEnemy ("boss"));
		Assert.False (game_class.checkEnemy ("paradx"));
		// A type that is none of the three is always allowed.
		Assert.True (game_class.checkEnemy ("unknown"));

		game_class.UpdateEnemy ("boss", -5);
		game_class.UpdateEnemy ("dragon", -5);
		game_class.UpdateEnemy ("paradx", -5);
		Assert.Equal (new [] { 0, 0, 0 }, new [] { game_class.total_boss, game_class.total_dragon, game_class.total_paradx });
	}

	[Fact]
	public void AttackRotationPointsAtThePointer ()
	{
		// Atan2(2, 2) is π/4, which is 45 degrees, compared to three decimals.
		Assert.Equal (45, game_class.atk_rotation (new Vector3 (0, 0, 0), new Vector3 (2, 2, 0)).eulerAngles.z, 3);
	}
}
