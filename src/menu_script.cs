/*
 * Main-menu input handler: at start it loads saved data and sets the stored level number to 1 when
 * it reads 0; each frame a left click is raycast from the UI camera and dispatched by the hit
 * object's name.
 */
using UnityEngine;

public class menu_script : MonoBehaviour {
	public Save_score saves;
	private GameObject UI_target;
	public UISprite yourSprite;
	// Use this for initialization
	void Start () {
		saves.load_game();
		// GetInt returns 0 for a missing key, so a first run starts at level 1.
		if(PlayerPrefs.GetInt("lvl_num")==0){
			PlayerPrefs.SetInt("lvl_num",1);
			saves.lvl_num=PlayerPrefs.GetInt("lvl_num");
		}
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray;
        RaycastHit hit;
        Camera cam = GameObject.Find("UICamera").camera;
        ray = cam.ScreenPointToRay(Input.mousePosition);

            // Both the high and relax buttons call the same mode_switch.
            if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
            {
				if(hit.transform.name=="sound_btn"){
					saves.sound_fun();
				}
            	if(hit.transform.name=="play_btn"){
					Application.LoadLevel("level_selection");
				}
				if(hit.transform.name=="more_btn"){ 
					saves.more_games_fun();
				}
				if(hit.transform.name=="high_btn"){ 
					saves.mode_switch();
				}
				if(hit.transform.name=="relax_btn"){ 
					saves.mode_switch();
				}
            }
	}
}
