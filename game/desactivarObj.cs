/*
 * Deactivates this object once its x is more than 340 units behind the x of the object named
 * tk2dCamera.
 */
using UnityEngine;

public class desactivarObj : MonoBehaviour 
{
	private float sizeCameraX;

	private GameObject tkCamera;

	public desactivarObj(){
		sizeCameraX = 240;
	}

	void Start() {
		tkCamera = GameObject.Find("tk2dCamera");
	}
	void Update() {
		if (tkCamera.transform.position.x - sizeCameraX > transform.position.x+100)
		{
			this.active = false;
		}
	}
}
