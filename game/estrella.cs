using UnityEngine;
[System.Serializable]
public class estrella : MonoBehaviour {
	//esta variable indica que si esta incrementando o reduciendo la escala
	private bool incrementar;
	public float VELOCIDADCTTE;
	public float escalaMaxima;
	private float cantidadEscala;
	// Use this for initialization
	public estrella() {
		incrementar = true;
		VELOCIDADCTTE = 90f;
		escalaMaxima = 1.2f;
		cantidadEscala = 0.05f;
	}
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Grows until x reaches escalaMaxima, then shrinks until below escalaMaxima -
		// cantidadEscala. Each step is 2/1000*90 = 0.18 units per second, so the defaults pulse
		// between 1.15 and 1.2.
		if(incrementar){
			//COMIENZA INCREMENTANDO
			if(transform.localScale.x < escalaMaxima){
			//CANTIDAD_MXIMA Con velocidad Cte
		  	transform.localScale = transform.localScale + new Vector3(2f/1000f*Time.deltaTime*VELOCIDADCTTE,2f/1000f*Time.deltaTime*VELOCIDADCTTE,0.0f);
  			}else{
				incrementar = false;
			}
		}else{
			//COMIENZA DISMUNUYENDO
			transform.localScale = transform.localScale - new Vector3(2f/1000f*Time.deltaTime*VELOCIDADCTTE,2f/1000f*Time.deltaTime*VELOCIDADCTTE,0.0f);
			//SI DISMINUYO MAS DE LO NECESARIO VUELVO A INCREMENTAR
			if(transform.localScale.x < escalaMaxima-cantidadEscala){
				incrementar = true;
				// Snaps back to the floor so a long frame cannot carry the scale further below it.
				Vector3 escala = transform.localScale;
				escala.x = (escalaMaxima - cantidadEscala);
				escala.y = (escalaMaxima - cantidadEscala);
				transform.localScale = escala;
			}
		}
	
	
	}
}
