/*
 * Each frame, the shared flag saves.water is cleared and set true only while a touch, cast through
 * the "UIexamine" camera, hits an object named "examine_look". examine_person casts a 50-unit ray
 * forward from the "Cam1" camera. An "Enemy" hit turns red and starts level completion, while a
 * "Friend" hit turns green. Completion waits two seconds, then marks the level done, hides the
 * examine UI, loads an interstitial ad, spawns "housead", saves and pauses time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Examine_UI : MonoBehaviour {

    public Save_score saves;

    public GameObject game_cam;
    public GameObject examineUI;

    // Use this for initialization
    void Start () {
        game_cam = GameObject.Find("Cam1");
	}
	
	// Update is called once per frame
	void Update () {
        // Cleared first so water stays true only in frames where some touch currently hits the
        // target.
        saves.water = false;

        int i = 0;
        // Loop through all taps
        while (i < Input.touchCount)
        {
            Touch t = Input.GetTouch(i);
            RaycastHit hit;
            // Touch positions are mapped through the UI camera, not Cam1.
            Camera UIcam = GameObject.Find("UIexamine").camera;
            Ray r = UIcam.ScreenPointToRay(t.position);
            if (Physics.Raycast(r,out hit))
            {
                if (hit.transform.name == "examine_look")
                {
                    saves.water = true;
                }
            }
            
            ++i;
        }
	}

    public void shoot_water()
    {

    }
    
    public void examine_person()
    {
        RaycastHit hit;

        Vector3 fwd = game_cam.transform.TransformDirection(Vector3.forward);

        Debug.DrawRay(game_cam.transform.position, fwd * 50, Color.green);

        if (Physics.Raycast(game_cam.transform.position, fwd, out hit, 50))
        {
            if(hit.transform.tag == "Enemy")
            {
                hit.transform.renderer.material.color = Color.red;
                // Only an enemy hit ends the level.
                StartCoroutine(complete_level());
            }

            if (hit.transform.tag == "Friend")
            {
                hit.transform.renderer.material.color = Color.green;
            }

            Debug.Log(hit.transform.tag);
      

        }
    }

    IEnumerator complete_level()
    {
        yield return new WaitForSeconds(2f);

        saves.level_comp = true;
        examineUI.SetActive(false);

        GameObject cams = GameObject.Find("Camera_Control");

        AdmobAd.Instance().Init("YOUR_ADMOB_AD_UNIT_ID");
        AdmobAd.Instance().LoadInterstitialAd();

        Instantiate(Resources.Load("housead"));

        saves.save_progress();

        // With timeScale at zero, later WaitForSeconds waits stop advancing.
        Time.timeScale = 0;
    }



}
