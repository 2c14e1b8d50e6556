/*
 * Shakes the object for its first seven frames, alternating 20 units above and below its starting
 * y, then holds it at that y.
 */
using UnityEngine;
 
[System.Serializable()]
public class moverRoca : MonoBehaviour {
 
	private float timer;
	private float POSY;
	private float posIni;
	private int cant;

 
	
	public virtual void Start () {
		timer=Time.time;
 
		POSY=20;
		posIni=transform.position.y;
	
	
	}
	
	
	public virtual void Update () {
		
		
			// Counts 0, 2, 4 and 6 go up, and 1, 3 and 5 go down.
			if(cant<7)
			{
				
			if(cant%2==0)
			transform.position=new Vector3( transform.position.x, posIni+POSY , transform.position.z);
			else
			transform.position= new Vector3( transform.position.x, posIni-POSY, transform.position.z);
			cant++;
			
			}
			else
			{
			transform.position=new Vector3( transform.position.x, posIni, transform.position.z);
			}
	}
}
