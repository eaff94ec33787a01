/*
 * Holds the game's shared static state (level, HP, MP, escort HP, enemy counts, all-attack flag)
 * and the rules scene objects call to change it. Bosses report spawns through UpdateBoss, which
 * raises the level and the best level; stat changes go through the Update methods, which refuse to
 * go negative and stop adding past a cap. The best level is saved to and read from an XML file in
 * the persistent data path, and resetVar restores starting values without touching it.
 */
using System;

using UnityEngine;
using System.IO;
using System.Xml;
using System.Text;

public class game_class
{
	public static Vector3 pointer_pos;
	public static int default_boss_gen_timer = 150;
	//玩家等级
	public static int userLevel = 1;
	//玩家历史最高等级
	public static int user_max_level = 1;
	//玩家HP
	public static int user_hp = 100;
	//玩家MP
	public static int user_mp = 100;
	//护卫HP
	public static int nico_hp = 100;
	//boss统计
	public static int total_boss;
	public static int total_dragon;
	public static int total_paradx;
	public static int total_enemy;
	//全体攻撃状態
	public static bool userAtkAll = false;
	//リセット
	public static void resetVar(){
		user_hp = 100;
		user_mp = 100;
		nico_hp = 100;
		total_boss = 0;
		total_dragon = 0;
		total_paradx = 0;
		total_enemy = 0;
		userAtkAll = false;
		userLevel = 1;
		default_boss_gen_timer = 150;
	}
	public static void BackButton(){
		//back button
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (Application.loadedLevel == 0) {
				Application.Quit ();
			}
			if (Application.loadedLevel == 1) {
				Application.LoadLevel (0);
			}
			
		}
	}
	//統計
	public static void UpdateBoss ()
	{
		total_boss++;
		// Integer division: total_boss/2 exceeds 1 only from 4 on, so on any level the fourth
		// counted spawn levels up, e.g. at level 2, 4/2*2 = 4 > 2.
		if (total_boss / 2 * userLevel > userLevel) {
			total_boss = 0;
			userLevel++;
			// The check uses the old value, so the timer goes 110, 90, 70, 50 on levels 2 to 5;
			// after that neither the timer nor the bonuses change.
			if (default_boss_gen_timer > 50) {
				default_boss_gen_timer = 150 - userLevel * 20;
				UpdateMP (30);
				UpdateHP (20);
				UpdateNicoHP (20);
			}
			//最高level
			if (userLevel > user_max_level) {
				user_max_level = userLevel;
				write_xml ();
			}
		}
	
	}
		
	public static bool UpdateMP (int tempMP)
	{
		if (user_mp + tempMP < 0) return false;
		// Gains are skipped only once MP exceeds 200, so MP can end above 200, e.g. 190 + 30 =
		// 220.
		if (tempMP > 0 && user_mp > 200)	return true;
		user_mp += tempMP;
		return true;
	}

	public static bool UpdateHP (int tempHP)
	{
		if (user_hp + tempHP < 0) return false;
		if (tempHP > 0 && user_hp > 200)	return true;
		user_hp += tempHP;
		if (tempHP < 0) {
			// Losing HP adds the same amount of MP.
			UpdateMP (-tempHP);
		}	
		return true;
	}

	public static bool UpdateNicoHP (int tempHP)
	{
		if (nico_hp + tempHP < 0) return false;
		if (tempHP > 0 && nico_hp > 100)	return true;
		nico_hp += tempHP;
		//被ぶん殴り消費MP2倍
		if (tempHP < 0) {
			// A loss adds twice its size to MP, e.g. -10 HP gives +20 MP.
			UpdateMP (-tempHP * 2);
		}	
		return true;
	}

	public static Quaternion atk_rotation (Vector3 user_pos, Vector3 pointer_pos)
	{
		float x = pointer_pos.x - user_pos.x;
		float y = pointer_pos.y - user_pos.y;
		// 360/2 is the integer 180, and dividing by PI turns radians into degrees. Atan2 takes the
		// signs of x and y, so the angle spans -180 to 180 and a pointer left of the user is aimed
		// at too.
		float degree = ((360 / 2 / Mathf.PI) * Mathf.Atan2 (y, x));
		
		return Quaternion.Euler (0f, 0f, degree);
	}

	public static  bool checkEnemy (string enemy_type)
	{
		float rate;
		if (enemy_type == "boss") {
			// Up to 1 + userLevel of each kind may exist; any other type is always allowed.
			rate = (1 + userLevel);
			if (total_boss >= rate) return false;
		}
		if (enemy_type == "dragon") {
			rate = (1 + userLevel);
			if (total_dragon >= rate) return false;
		}
		if (enemy_type == "paradx") {
			rate = (1 + userLevel);
			if (total_paradx >= rate) return false;
		}
		return true;
	}

	public static  void UpdateEnemy (string enemy_type, int destroyNumber)
	{
		if (enemy_type == "boss") {
			total_boss += destroyNumber;
			if (total_boss < 0) {
				total_boss = 0;
			}
		}
		if (enemy_type == "dragon") {
			total_dragon += destroyNumber;
			if (total_dragon < 0) {
				total_dragon = 0;
			}
		}
		if (enemy_type == "paradx") {
			total_paradx += destroyNumber;
			if (total_paradx < 0) {
				total_paradx = 0;
			}
		}
	}
//	本地に記憶保存
	public static void write_xml(){
	
		XmlDocument xmlDocument = new XmlDocument ();
		// With no resolver, external references in the file are not fetched.
		xmlDocument.XmlResolver = null;
		if (File.Exists (Application.persistentDataPath + "/user_info.xml")) {
			xmlDocument.LoadXml (File.ReadAllText (Application.persistentDataPath + "/user_info.xml"));
			XmlElement root = xmlDocument.DocumentElement;
			XmlNode userScoreNode = xmlDocument.GetElementsByTagName ("user_score") [0];
			userScoreNode.InnerText = user_max_level.ToString ();
			// AppendChild moves the existing node to the end of the root rather than copying it.
			root.AppendChild (userScoreNode);
			xmlDocument.Save (Application.persistentDataPath + "/user_info.xml");
		
		} else {
			UTF8Encoding utf = new UTF8Encoding (false);
			string writeStr = "<info>" +
				"<app_version>1</app_version>" +
				"<user_score>"+user_max_level + "</user_score>";
			writeStr += "</info>";
			File.WriteAllText (Application.persistentDataPath + "/user_info.xml", writeStr, utf);
		}
		Debug.Log (Application.persistentDataPath);
	}
//	本地記憶を読める
	public static void read_user_info(){
		XmlDocument xmlDocument = new XmlDocument ();
		xmlDocument.XmlResolver = null;
		Debug.Log (Application.persistentDataPath);
		if (File.Exists (Application.persistentDataPath + "/user_info.xml")) {
			xmlDocument.LoadXml (File.ReadAllText (Application.persistentDataPath + "/user_info.xml"));
			user_max_level = Int32.Parse(xmlDocument.GetElementsByTagName ("user_score")[0].InnerText);
		} else {
			// No file yet: one is created holding the current best level.
			write_xml ();
		}
	}

}
