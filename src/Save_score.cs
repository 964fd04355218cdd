/*
 * Keeps progress and settings on one object that survives scene loads, and stores them in
 * PlayerPrefs. On start it either writes a fresh save or reads the stored one back into its
 * fields. save_progress unlocks levels, save_on_android writes the twenty scores, and the other
 * public methods toggle the game mode or sound or open a store page. Other scripts read and change
 * its fields directly.
 */
using UnityEngine;
using System;


public class Save_score : MonoBehaviour {
	

	public int Letter;

	//save-load vars
	public int current_letter;
	public bool jump_next;
	public bool hit_now;
	public bool explode;
	
	public bool level_comp;
	public bool level_failed;
	
	public int lvl_num = 1;
	public int selected_car = 1;
	public int current_lvl = 1;
	
	public bool mute;
	
	public bool people_on;
	public bool water;
	
	public string game_mode = "high";

	
	public int current_score;
	public int lvl1_score;
	public int lvl2_score;
	public int lvl3_score;
	public int lvl4_score;
	public int lvl5_score;
	public int lvl6_score;
	public int lvl7_score;
	public int lvl8_score;
	public int lvl9_score;
	public int lvl10_score;
	public int lvl11_score;
	public int lvl12_score;
	public int lvl13_score;
	public int lvl14_score;
	public int lvl15_score;
	public int lvl16_score;
	public int lvl17_score;
	public int lvl18_score;
	public int lvl19_score;
	public int lvl20_score;

	
	/// <summary>
	/// Without this the object, and every field below, would be destroyed and reset when another
	/// scene loads.
	/// </summary>
	void Awake (){
		 DontDestroyOnLoad(transform.gameObject);
	}
	
	// Use this for initialization
	void Start () {

		// PlayerPrefs.GetInt gives 0 for a missing key, and a save written here starts lvl_num at
		// 1, so 0 means no save yet. A fresh save is only written to storage; the fields keep
		// their inspector values, such as lvl_num 1.
		if (PlayerPrefs.GetInt("lvl_num") == 0){
			
			Debug.Log("Creating Save");
			assign_vars();
			
		}else{
			
			load_game();
			Debug.Log("Save Exist");
			

			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// lvl_num is the highest unlocked level, and only finishing that level unlocks the next. With
	/// lvl_num 3, finishing level 3 makes it 4, while replaying level 2 leaves it at 3. Scores are
	/// not written here; save_on_android does that.
	/// </summary>
	public void save_progress (){
		
		level_comp = true;
			if (current_lvl == lvl_num){
				lvl_num = lvl_num + 1;
			}
			
			PlayerPrefs.SetInt("lvl_num",lvl_num);
	}
	

	public void load_game (){
		
		// Each key lvl_N fills lvlN_score, and assign_vars and save_on_android use the same key
		// names, so renaming one means renaming all three.
		lvl_num = PlayerPrefs.GetInt("lvl_num");
		
		lvl1_score = PlayerPrefs.GetInt("lvl_1");
		lvl2_score = PlayerPrefs.GetInt("lvl_2");
		lvl3_score = PlayerPrefs.GetInt("lvl_3");
		lvl4_score = PlayerPrefs.GetInt("lvl_4");
		lvl5_score = PlayerPrefs.GetInt("lvl_5");
		
		lvl6_score = PlayerPrefs.GetInt("lvl_6");
		lvl7_score = PlayerPrefs.GetInt("lvl_7");
		lvl8_score = PlayerPrefs.GetInt("lvl_8");
		lvl9_score = PlayerPrefs.GetInt("lvl_9");
		lvl10_score = PlayerPrefs.GetInt("lvl_10");
		
		lvl11_score = PlayerPrefs.GetInt("lvl_11");
		lvl12_score = PlayerPrefs.GetInt("lvl_12");
		lvl13_score = PlayerPrefs.GetInt("lvl_13");
		lvl14_score = PlayerPrefs.GetInt("lvl_14");
		lvl15_score = PlayerPrefs.GetInt("lvl_15");
		
		lvl16_score = PlayerPrefs.GetInt("lvl_16");
		lvl17_score = PlayerPrefs.GetInt("lvl_17");
		lvl18_score = PlayerPrefs.GetInt("lvl_18");
		lvl19_score = PlayerPrefs.GetInt("lvl_19");
		lvl20_score = PlayerPrefs.GetInt("lvl_20");
		
	}		
		
	public void assign_vars (){
		
		PlayerPrefs.SetInt("lvl_num",1);
		
		PlayerPrefs.SetInt("lvl_1",0);
		PlayerPrefs.SetInt("lvl_2",0);
		PlayerPrefs.SetInt("lvl_3",0);
		PlayerPrefs.SetInt("lvl_4",0);
		PlayerPrefs.SetInt("lvl_5",0);
		
		PlayerPrefs.SetInt("lvl_6",0);
		PlayerPrefs.SetInt("lvl_7",0);
		PlayerPrefs.SetInt("lvl_8",0);
		PlayerPrefs.SetInt("lvl_9",0);
		PlayerPrefs.SetInt("lvl_10",0);
		
		PlayerPrefs.SetInt("lvl_11",0);
		PlayerPrefs.SetInt("lvl_12",0);
		PlayerPrefs.SetInt("lvl_13",0);
		PlayerPrefs.SetInt("lvl_14",0);
		PlayerPrefs.SetInt("lvl_15",0);
		
		PlayerPrefs.SetInt("lvl_16",0);
		PlayerPrefs.SetInt("lvl_17",0);
		PlayerPrefs.SetInt("lvl_18",0);
		PlayerPrefs.SetInt("lvl_19",0);
		PlayerPrefs.SetInt("lvl_20",0);
	}
	
	
	
	public void save_on_android (){
		
		PlayerPrefs.SetInt("lvl_1",lvl1_score);
		PlayerPrefs.SetInt("lvl_2",lvl2_score);
		PlayerPrefs.SetInt("lvl_3",lvl3_score);
		PlayerPrefs.SetInt("lvl_4",lvl4_score);
		PlayerPrefs.SetInt("lvl_5",lvl5_score);
		
		PlayerPrefs.SetInt("lvl_6",lvl6_score);
		PlayerPrefs.SetInt("lvl_7",lvl7_score);
		PlayerPrefs.SetInt("lvl_8",lvl8_score);
		PlayerPrefs.SetInt("lvl_9",lvl9_score);
		PlayerPrefs.SetInt("lvl_10",lvl10_score);
		
		PlayerPrefs.SetInt("lvl_11",lvl11_score);
		PlayerPrefs.SetInt("lvl_12",lvl12_score);
		PlayerPrefs.SetInt("lvl_13",lvl13_score);
		PlayerPrefs.SetInt("lvl_14",lvl14_score);
		PlayerPrefs.SetInt("lvl_15",lvl15_score);
		
		PlayerPrefs.SetInt("lvl_16",lvl16_score);
		PlayerPrefs.SetInt("lvl_17",lvl17_score);
		PlayerPrefs.SetInt("lvl_18",lvl18_score);
		PlayerPrefs.SetInt("lvl_19",lvl19_score);
		PlayerPrefs.SetInt("lvl_20",lvl20_score);
		
		
	}
	/// <summary>
	/// Any value other than "high", including one set elsewhere, switches to "high".
	/// </summary>
	public void mode_switch (){
		if (game_mode == "high"){
			game_mode = "relax";
		}else{
			game_mode = "high";
		}
	}
	
	public void more_games_fun (){
		
		// The store app search is tried first; if that call throws, the web page for the same
		// developer is opened instead.
		try 
			{   Application.OpenURL ("market://search?q=pub:JalbeRex");    }
			
			catch (System.Exception) {
				
			    Application.OpenURL ("https://play.google.com/store/apps/developer?id=JalbeRex");   
			}
		
	}
	/// <summary>
	/// The mute flag and this object's AudioSource are kept in step, so the audio component must
	/// exist on the same object.
	/// </summary>
	public void sound_fun (){
		
		if (!mute){
			mute = true;
			audio.mute = true;
		}else{
			mute = false;
			audio.mute = false;
			
		}

	}
	
}
