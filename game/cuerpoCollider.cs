/*
 * While a collider whose name contains "caracol" is inside this trigger, each physics step checks
 * for a click on the jump button. When that collider leaves, the code waits 0.3 seconds, then
 * calls criki's detectarGameOver unless the up arrow is held or a click was recorded.
 */
using UnityEngine;
using System.Collections;

public class cuerpoCollider : MonoBehaviour 
{

	RaycastHit hit = new RaycastHit();
	Ray ray;
	private bool apreteBoton = false;
	
	GameObject tkCamera;

	private criki crikiJS;

	void Start()
	{
		tkCamera = GameObject.Find("tk2dCamera");

		crikiJS = (criki)GameObject.Find("criki").GetComponent("criki");
	}

	void Update()
	{
	}

	void OnTriggerStay(Collider other) {
		if (other.name.Contains("caracol"))
		{
			Debug.Log("stayyy");
			detectarBoton();
		}
	}

	IEnumerator OnTriggerExit(Collider other) {
		if (other.name.Contains("caracol"))
		{
			detectarBoton();
			yield return new WaitForSeconds(.3f);
			if (Input.GetKey(KeyCode.UpArrow) || apreteBoton) Debug.Log("aprete boton");
			else crikiJS.detectarGameOver();

			// Reset so the next overlap starts without a recorded click.
			apreteBoton=false;
		}
	}

	public void detectarBoton()
	{
		if (Input.GetMouseButtonDown(0))
		{
			ray = ((Camera)tkCamera.GetComponent(typeof(Camera))).ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray,out hit,100) && hit.transform.gameObject != null)
			{
				if (hit.transform.gameObject.name.Contains("jumpButton"))
				{
					apreteBoton=true;
				}
				
			}
			Debug.Log("APRETO BOTON METHOD");
        }
    }

}
