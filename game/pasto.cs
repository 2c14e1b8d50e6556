/*
 * Keeps a grass strip in view: once camera x plus 240 passes the strip's right edge (its x plus
 * half its rendered width), the strip jumps so that its left edge lands at camera x minus 240.
 */
using UnityEngine;

[System.Serializable]
public class pasto : MonoBehaviour {
	
	public GameObject tkCamera;
	
	private float sizeCameraX;
	
	private float miSize;
	
	public bool pausar;
	// Use this for initialization
	public pasto (){
		sizeCameraX = 240;
	}
	
	public virtual void Start (){
		miSize = this.renderer.bounds.size.x;
		Debug.Log("pasto miSize" + miSize);
	}
	
	public virtual void Update (){
	

		if( this.tkCamera.transform.position.x + sizeCameraX > (this.transform.position.x + miSize/2) ){
			var posicion = this.transform.position;
			posicion.x = this.tkCamera.transform.position.x - sizeCameraX + miSize/2;
			this.transform.position = posicion;
		}

		
	}
}
