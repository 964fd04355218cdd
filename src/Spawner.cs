/*
 * Drops missiles at random points across a flat area at the spawner's height, without end, using a
 * delay chosen once from the current level. start_missles waits, then shoot_missle spawns a
 * missile and starts the wait again.
 */
using UnityEngine;
using System.Collections;

public class Spawner : MonoBehaviour {
	
	public GameObject missile;
	public float spawn_rate;
	public Save_score saves;

	// Use this for initialization
	void Start () {
	
		// Levels 1–3 wait 4 s, levels 4–9 wait 2 s, and level 10 and up wait 1 s; level 7 gives 2.
		if (saves.current_lvl < 4){ 
		   spawn_rate = 4;
		}
		if (saves.current_lvl >= 4 && saves.current_lvl < 10){
		   spawn_rate = 2;
		}
		if (saves.current_lvl >= 10){
			spawn_rate = 1;
		}
		
		start_missles ();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void start_missles (){
		StartCoroutine(Wait(spawn_rate));
		
	}
	
	public IEnumerator Wait(float seconds) {
        yield return new WaitForSeconds(seconds);
		shoot_missle ();
    }
	
	public void shoot_missle(){
		
		float randomX = Random.Range (-458,388);
		float randomZ = Random.Range (-400,400);
		
		Instantiate (missile, new Vector3 (randomX, transform.position.y, randomZ), transform.rotation);
		
		start_missles();
	}
}
