/*
 * Once comenzar is set, records the time on the first such frame and destroys this game object
 * after tiempoDestruccion seconds, which is 10 by default.
 */
using UnityEngine;

public class destruirObj : MonoBehaviour 
{
	private float time;

	private bool unaVez;

	public bool comenzar;

	public float tiempoDestruccion;

	public destruirObj(){
		unaVez = true;
		tiempoDestruccion = 10;
	}

    void Start()
    {
    }

	void Update ()
	{
		if (comenzar)
		{
			if (unaVez)
			{
				unaVez = false;
				time = Time.time;
			}
			if ((Time.time-time) > tiempoDestruccion) Object.Destroy(this.gameObject);
		}
	}
}
