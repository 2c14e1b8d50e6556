/*
 * Every 20 seconds, clears out objects that are far enough behind the assigned camera: objects
 * tagged "premio" are deactivated and objects tagged "objetos" are destroyed. An object is cleared
 * when its x plus 50 is below the camera x minus 240. hallarSizeXPlataforma separately maps a
 * platform's name to a width.
 */
using UnityEngine;

public class destructorScheduler : MonoBehaviour 
{
	private float timer;
		
	public GameObject camaraTk2d;

	//Se utiliza para destruir plataformas y recolectables. 

	void Start() {
		timer = Time.time;
	}

	void Update() {
		// The timer restarts after each sweep, so sweeps run at least 20 seconds apart.
		if ((Time.time-timer) <= 20) return;

		destruirObjetos();
		
		timer = Time.time;
	}

	public virtual void destruirObjetos()
	{
		float destroy = camaraTk2d.transform.position.x - 240;

		GameObject[] objetos = GameObject.FindGameObjectsWithTag("premio");
		foreach (GameObject go in objetos)
		{
			if (go.transform.position.x+50 < destroy)
			{
				go.active = false;
			}	
		}

		objetos = GameObject.FindGameObjectsWithTag("objetos");		//plataformas y rejas
		foreach (GameObject go in objetos)
		{
			if (go.transform.position.x+50 < destroy)
			{
				Object.Destroy(go);
			}	
		}
	
	}

	public virtual float hallarSizeXPlataforma(GameObject plataformaActual)
	{
		float retornar = 0;
		string nombreBase = "";

		if (plataformaActual.name.Contains("plataformaGigante")) retornar = 105*6;

		else if (plataformaActual.name.Contains("plataformaBanana")) retornar = 420;

		else if (plataformaActual.name.Contains("plataformaDescanso")) retornar = 2381;

		else
		{		
			// Only the part of the name before the first "__" is checked. For example, "x2__a"
			// gives 56, and a name containing none of 1, 2 or 3 gives 0.
			nombreBase = plataformaActual.name.Split(new string[]{"__"},System.StringSplitOptions.None)[0];
			
			if (nombreBase.Contains("1"))
				retornar=129;
			
			else if (nombreBase.Contains("2")) 
				retornar=56;
			
			else if (nombreBase.Contains("3")) 
				retornar=35;
		}
		
		return retornar;
	}
}
