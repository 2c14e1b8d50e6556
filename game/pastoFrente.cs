/*
 * Recycles a front grass strip as the camera moves right, using the rendered width that Start
 * reads into miSize.
 */
using UnityEngine;

[System.Serializable]
public class pastoFrente : MonoBehaviour {
	public GameObject tkCamera;
	
	private float sizeCameraX;
	
	private float miSize;
	
	public bool pausar;
	
	// Use this for initialization
	public pastoFrente (){
		sizeCameraX = 240;
	}

	
	public virtual void Start (){
		miSize = this.renderer.bounds.size.x;
	}
	
	public virtual void Update (){
		

		// Example: with width 960, camera at 1000 and strip at 700, 1240 exceeds 1180, so the
		// strip moves to 1240.
		if( this.tkCamera.transform.position.x + sizeCameraX > (this.transform.position.x + miSize/2) ){
			var posicion = this.transform.position;
			posicion.x = this.tkCamera.transform.position.x - sizeCameraX + miSize/2;
			this.transform.position = posicion;
		}

		
	}

}
