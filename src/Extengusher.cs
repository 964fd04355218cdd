/*
 * Each frame, the water effect is shown or hidden to match saves.water, which touch handling sets.
 * While a "Fire"-tagged collider stays in this trigger with water on, a three-second wait starts.
 * When it ends, the parking spot is shown and the fire object hidden.
 */
using UnityEngine;
using System.Collections;

public class Extengusher : MonoBehaviour {

    public Save_score saves;


    public GameObject water_ex;
    public GameObject parking_spot;
    public GameObject fire_ob;


    void Start()
    {

        water_ex.SetActive(false);

    }

	// Update is called once per frame
	void Update () {

        if (saves.water == true)
        {
            water_ex.SetActive(true);
        }
        else {
            water_ex.SetActive(false);
        }
	}

    void OnTriggerStay(Collider other)
    {

        if (other.gameObject.transform.tag == "Fire")
        {
            if (saves.water == true)
            {
                ex_fire();
            }
        }

    }
    
    public void ex_fire()
    {
        // OnTriggerStay fires every physics step, so each step with water on starts another wait.
        StartCoroutine(Wait(3f));
    }

    IEnumerator Wait(float seconds)
    {
        yield return new WaitForSeconds(seconds);

        parking_spot.SetActive(true);
        fire_ob.SetActive(false);
    }

}
