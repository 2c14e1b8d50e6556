using UnityEngine;
[System.Serializable]
public class extraLifeBonus : MonoBehaviour {
	private float timer;
	/*
	 redimensiono la imagen de forma tal que quede dentro del mardo y saliendo de uno y luego
	  otro repetitivamente
	*/
	public extraLifeBonus() {
	}
	// Use this for initialization
	public virtual void Start () {
		timer = Time.time;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		//hada aumenta y reduce escala y sube y ba en el eje y
		Vector3 escala = transform.localScale;
		// Grows by deltaTime per second for the first second after Start, then shrinks at the same
		// rate for as long as the object lives.
		if(Time.time - timer < 1){
			escala.x = escala.x + Time.deltaTime;
			escala.y = escala.y + Time.deltaTime;
		}else{
			escala.x = escala.x - Time.deltaTime;
			escala.y = escala.y - Time.deltaTime;
		}
		transform.localScale = escala;
		// Drifts up and right at 170 and 360 units per second.
		Vector3 posicion = transform.position;
		//EJE Y
		posicion.y = posicion.y  + Time.deltaTime*170f;
		//EJE X
		posicion.x = posicion.x  + Time.deltaTime*360f;
		transform.position = posicion;
		
	}
}
