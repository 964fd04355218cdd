/*
 * Ends a parking level by success or failure, using trigger contacts and the PlayerPrefs "dead"
 * flag. OnTriggerStay and OnTriggerExit keep second_parked true only while a collider named
 * "second" is inside. Update turns that into a win once the body is slow enough. Win and fail both
 * hide the steering control, spawn "housead" and set Time.timeScale to 0.
 */
using UnityEngine;

public class ParkingSpot : MonoBehaviour {

	public float targetTime = 3.00f;
	public bool first_parked;
	public bool second_parked;
	public string collide_with = "Water";
	public Save_score saves;
	public bool car_parked;
	public GameObject wheel_obj;
	public GameObject people;
	public bool target_found;
	private GameObject UI_target;
	public bool heli_park;
	private GameObject ps1;
	private GameObject ps2;
	public UISprite yourSprite;

	// Use this for initialization
	void Start ()
	{
		// Start needs saves assigned and a scene object named "counter" with a UISprite, or these
		// calls throw.
		target_found = false;
		saves.people_on = true;
		UI_target = GameObject.Find("counter");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if (PlayerPrefs.GetInt("dead") == 1 && !saves.level_comp && !saves.level_comp)
		{
            // Resetting "dead" to 0 makes this failure run once per flag set.
            PlayerPrefs.SetInt("dead", 0);
            AdmobAd.Instance().Init("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
                AdmobAd.Instance().LoadInterstitialAd();
                saves.level_failed = true;
				Instantiate(Resources.Load("housead") );
				if (heli_park)
				{
					wheel_obj = GameObject.Find("DualJoysticks");
					wheel_obj.SetActive(false);
				}
				else
				{
					wheel_obj = GameObject.Find("Wheely");
					wheel_obj.SetActive(false);
				}
				
				Time.timeScale = 0;
        }

		if (second_parked)
		{
			// Setting car_parked keeps save_progress from running again on later frames.
			if (car_parked == false && saves.people_on == true)
			{
					// Example: a car moving at 0.8 passes, one at 1.5 waits; with heli_park, speed
					// is ignored.
					if (rigidbody.velocity.magnitude < 1.00f || heli_park == true)
					{
                        AdmobAd.Instance().Init("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
                        AdmobAd.Instance().LoadInterstitialAd();
						ps2 = GameObject.Find("parking_spot2");
                        ps2.SetActive(false);
						if (heli_park)
						{
							wheel_obj = GameObject.Find("DualJoysticks");
							wheel_obj.SetActive(false);
						}
						else
						{
							wheel_obj = GameObject.Find("Wheely");
							wheel_obj.SetActive(false);
						}
						Instantiate(Resources.Load("housead") );
						
						Time.timeScale = 0;
						car_parked = true; 
						saves.save_progress();
					}
			}
				
		}


	}

	void OnTriggerStay(Collider other)
	{
		if(other.name == "second")
		{
			second_parked = true;
		}
		else if(other.tag != collide_with && saves.level_failed == false)
		{
			saves.level_failed = true;
            AdmobAd.Instance().Init("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
            AdmobAd.Instance().LoadInterstitialAd();
			ps2 = GameObject.Find("parking_spot2");
			ps2.SetActive(false);
			if (heli_park)
			{
				wheel_obj = GameObject.Find("DualJoysticks");
				wheel_obj.SetActive(false);
			}
			else
			{
				wheel_obj = GameObject.Find("Wheely");
				wheel_obj.SetActive(false);
			}
			Instantiate(Resources.Load("housead") );
			
			Time.timeScale = 0;
		}
	}

	void OnTriggerExit(Collider other)
	{
		// Leaving the zone clears second_parked, so the car must stop while still inside.
		if(other.name == "second")
		{
			second_parked = false;
		}
	}

	void OnGUI()
	{

	}

}
