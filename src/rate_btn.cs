using UnityEngine;

public class rate_btn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Opens the store page outside the game so players can rate it.
	/// </summary>
	public void on_rate_link(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.helicopterfirefighter");
	}
}
