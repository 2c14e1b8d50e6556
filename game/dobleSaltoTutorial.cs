/*
 * Two seconds after starting, clears criki's quedarseQuietoPorCaida flag, zeroes its vYSpeed, then
 * destroys its own game object, so this runs only once.
 */
using UnityEngine;

public class dobleSaltoTutorial : MonoBehaviour {

	private float time;

	void Start(){
		time = Time.time;
	}

	void Update () 
	{
		if ((Time.time-time)>2) {
			((criki)GameObject.Find("criki").GetComponent(typeof(criki))).quedarseQuietoPorCaida = false;
			((criki)GameObject.Find("criki").GetComponent(typeof(criki))).vYSpeed = 0;
			UnityEngine.Object.Destroy(gameObject);
		}
		

	}
}
