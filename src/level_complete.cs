/*
 * Drives the end-of-level panel. Start clears the completion and failure flags on the shared
 * Save_score, which would otherwise keep their values across scene loads. Each frame it first
 * handles a click on a panel button through the UI camera. It then redraws the five panel sprites
 * from those flags: completed, failed, or still playing, with the panel blank and the game UI
 * shown.
 */
using UnityEngine;

public class level_complete : MonoBehaviour {
	
	public Save_score saves;
	/// <summary>
	/// Scratch reference reused for each sprite lookup in Update.
	/// </summary>
	private GameObject UI_target;
	public UISprite yourSprite;

	//to deactivate the gui when clicked
	public GameObject UI;
	
	// Use this for initialization
	void Start () {
	
		saves.level_comp = false;
		saves.level_failed = false;
	}
	
	// Update is called once per frame
	void Update () {
		

		
		///////////////////////////////////IPHONE CLICK///////////////////////////////////////////
		Camera cam = GameObject.Find("UICamera").camera;
		RaycastHit hit;
		var ray = cam.ScreenPointToRay(Input.mousePosition);

		
		if (Input.GetMouseButtonDown(0))
		{	
			
			if (Physics.Raycast(ray, out hit))
			{

				
				
				// Quit and reset work in any state; the other buttons act only while the level is
				// completed or failed, so a stray click on them during play does nothing.
				if (hit.transform.gameObject.name == "quit_btn"){
					Time.timeScale = 1;
					Application.LoadLevel(0);	
				}
				
				
				
				if (saves.level_comp){
											
						
						if (hit.transform.gameObject.name == "more_btn"){
							saves.more_games_fun ();	
						}
						
						if (hit.transform.gameObject.name == "select_btn"){
						
							Time.timeScale = 1;
							saves.level_comp = false;
							Application.LoadLevel("level_selection");
						
						}
						
						if (hit.transform.gameObject.name == "next_btn"){
							
							// Level 15 is the last, so next does nothing there, matching the blank
							// next sprite drawn below. From level 14, next sets current_lvl to 15
							// and reloads the levels scene.
							if (saves.current_lvl < 15){
							
								Time.timeScale = 1;
								saves.level_comp = false;
								saves.current_lvl = saves.current_lvl+1;
								Application.LoadLevel("levels");
							}
						}
						
					
					
				}else if (saves.level_failed){
					
					if (hit.transform.gameObject.name == "more_btn"){
						saves.more_games_fun ();	
					}
					
					if (hit.transform.gameObject.name == "select_btn"){
					
						Time.timeScale = 1;
						saves.level_comp = false;
						Application.LoadLevel("level_selection");
					}
					
					if (hit.transform.gameObject.name == "next_btn"){
							
							
						
						// After a failure, next only shows an interstitial ad; it does not change
						// current_lvl or load a scene.
						if (saves.current_lvl < 15){
						
						//Vungle
						VungleAd.Instance().PlayInterstitialAd();
							
						}
					}
					
					
				}
				
				if (hit.transform.gameObject.name == "reset_btn"){
					
					// Reloads whichever scene is open, restarting the current level.
					Application.LoadLevelAsync(Application.loadedLevelName);
				}
				
				
				
			}
			
		}
		
// Sprite names are reapplied every frame from the flags, and the game UI stays hidden while the
// panel is showing.
if (saves.level_comp){
			
			UI.SetActive(false);
			
			// On the last level the panel reads game complete and the next slot is blanked.
			if (saves.current_lvl == 15){
				
				UI_target = GameObject.Find("more_s"); 
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "more_btn"; 
				
				
				UI_target = GameObject.Find("next_s"); 
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "NONE"; 
				
				UI_target = GameObject.Find("select_s"); 
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "select_level_btn"; 
				
				
				UI_target = GameObject.Find("level_comp"); 
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "game_complete"; 
				
				
				UI_target = GameObject.Find("back_s"); 
  				yourSprite = UI_target.GetComponent<UISprite>();
  				yourSprite.spriteName = "fondo";
				
			}else{
				
				UI_target = GameObject.Find("more_s"); 
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "more_btn"; 
				
				
				UI_target = GameObject.Find("next_s"); 
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "next_btn"; 
				
				UI_target = GameObject.Find("select_s"); 
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "select_level_btn"; 
				
				
				UI_target = GameObject.Find("level_comp"); 
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "level_complete"; 
				
				
				UI_target = GameObject.Find("back_s"); 
  				yourSprite = UI_target.GetComponent<UISprite>();
  				yourSprite.spriteName = "fondo";
	
				
			}
			
			
			
		}else if (saves.level_failed){
			
			UI.SetActive(false);
			
			UI_target = GameObject.Find("more_s"); 
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "more_btn"; 
			
			
			// On failure the next slot becomes a skip button, which the click handling above ties
			// to the ad.
			UI_target = GameObject.Find("next_s"); 
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "skiplevel_btn"; 
			
			UI_target = GameObject.Find("select_s"); 
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "select_level_btn"; 
			
			
			UI_target = GameObject.Find("level_comp"); 
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "failed"; 
			
			
			UI_target = GameObject.Find("back_s"); 
  			yourSprite = UI_target.GetComponent<UISprite>();
  			yourSprite.spriteName = "fondo";
		}else{
			
			// During play every panel sprite is set to "NONE" and the game UI is shown again, so
			// nothing from a completed or failed state lingers.
			UI.SetActive(true);
			
			UI_target = GameObject.Find("more_s"); 
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE"; 
			
			
			UI_target = GameObject.Find("next_s"); 
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE"; 
			
			UI_target = GameObject.Find("select_s"); 
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE"; 
			
			
			UI_target = GameObject.Find("level_comp"); 
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE"; 
			
			UI_target = GameObject.Find("back_s"); 
  			yourSprite = UI_target.GetComponent<UISprite>();
  			yourSprite.spriteName = "NONE";
		}
		
	}
	
}
