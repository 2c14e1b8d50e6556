using UnityEngine;
[System.Serializable]
public class flores : MonoBehaviour {
	//este gameobject se guarda en el script del planeta
	
	public GameObject tkCamera;
	//esta es la mitad de la cantidad de unidades que puede ver la camar
	private float sizeCameraX;
	//aca guardo mi tamanio
	private float miSize;
	//esta variable la uso para verificar si es el offset el que esta moviendo o la camara
	public bool pausar;
	public flores(){

		// Half the camera's visible width in world units.
		sizeCameraX = 240;
		
	}
	// Use this for initialization
	public virtual void Start () {
		miSize = renderer.bounds.size.x;
		Debug.Log("flores miSize"+miSize);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Once the camera's right edge (x + 240) passes this object's right edge, it jumps so its
		// left edge lines up with the camera's left edge (x - 240).
		if(tkCamera.transform.position.x + sizeCameraX > transform.position.x + miSize/2){
				//muevo mi posicion a la posicion de la camara + o - mi tamaño
			Vector3 posicion = transform.position;
			posicion.x = (tkCamera.transform.position.x -sizeCameraX + miSize/2);
			transform.position = posicion;
		}
	}
	/// <summary>
	/// Re-read because the rendered width can differ when a new game starts.
	/// </summary>
	public virtual void cambiarSize(){
		//cuando empiezo un nuevo juego tomo mi tamanio
		miSize = renderer.bounds.size.x;
	
	}
}
