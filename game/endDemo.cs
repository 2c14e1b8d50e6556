/*
 * Loads the "home" scene once more than 10 seconds have passed since start.
 */
using UnityEngine;

public class endDemo : MonoBehaviour {
	
	private float timer;

	void Start() 
	{
		timer = Time.time;
	}

	void Update() 
	{
		if ((Time.time-timer) > 10) 
			Application.LoadLevel("home");
	}
}
