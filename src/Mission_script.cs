/*
 * Holds the game paused until the player clicks the object named "mission" through the mission
 * camera; that click hides the intro UI, resumes time, and then shows the examine UI, nothing
 * more, or the controls and wheel, depending on which flag is set.
 */
using UnityEngine;

public class Mission_script : MonoBehaviour {
	
	public Save_score saves;
	
	//to deactivate the gui when clicked
	public GameObject UI;
	public GameObject controls;
	public GameObject wheel;
	
	public GameObject examineUI;
	public bool examine_mission;
	public bool heli_control;
	public bool briefing;

	
	
	
	
	// Use this for initialization
	void Start () {
		// Time is frozen first; a briefing scene undoes this at once and hides the intro UI
		// without waiting for a click.
		Time.timeScale = 0;
	
		if (briefing)
		{
			Time.timeScale = 1;
			UI.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		
		///////////////////////////////////IPHONE CLICK///////////////////////////////////////////
		Camera cam = GameObject.Find("missionCamera").camera;
		RaycastHit hit;
		var ray = cam.ScreenPointToRay(Input.mousePosition);
		
		if (Input.GetMouseButtonDown(0))
		{	
			
			if (Physics.Raycast(ray, out hit))
			{
				
				if (hit.transform.gameObject.name == "mission"){
					
					UI.SetActive(false);
					
					if (examine_mission){
						Time.timeScale = 1;
						examineUI.SetActive(true);
					}else if (heli_control){
						Time.timeScale = 1;
					}else{
						Time.timeScale = 1;
						controls.SetActive(true);
						wheel.SetActive(true);
					}
				}
				
				
				
			}
			
		}
	}
}
