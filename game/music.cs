/*
 * Slides the object along local x. apareceDesaparecer starts a slide in to -180 or out to -285,
 * and once the object has arrived in, Update sends it back out after five seconds.
 */
using UnityEngine;
 
[System.Serializable()]
public class music : MonoBehaviour {
 
	private float VELOCIDAD_CTTE=100;
	private int tipo;
	private float deltaPos=-285;
	private bool sonidoAfuera;
	private float timerVolver;
	private bool debeVolver;
	private float posDesaparece;
	private float posAparece;
	
	
	
	
	public virtual void Start () {
		posAparece=-180;
		posDesaparece=-285;
	
	}
	
	
	public virtual void Update () {
		

		if(tipo==1)
		{
		    // At 4 × 100 = 400 units per second the last step can pass -180; arrival is then
		    // marked and tipo 0 stops the movement.
		    if(transform.localPosition.x < posAparece)
			
			transform.localPosition= new Vector3(transform.localPosition.x + 4 * Time.deltaTime * VELOCIDAD_CTTE, transform.localPosition.y, transform.localPosition.z);
			else
			{
			 timerVolver=Time.time;
			 debeVolver=true;				
			tipo=0;
			}
			
		}
		else if(tipo==2)
		{
		
			
			if(transform.localPosition.x > posDesaparece)
			
			transform.localPosition= new Vector3(transform.localPosition.x-4* Time.deltaTime*VELOCIDAD_CTTE, transform.localPosition.y, transform.localPosition.z);
			else
			transform.localPosition= new Vector3(posDesaparece, transform.localPosition.y , transform.localPosition.z);
			
		
		}
			
		
		if(debeVolver)
		{
		// The automatic slide-out also clears sonidoAfuera, so the next toggle slides in again.
		if(Time.time-timerVolver>5)
			{
			tipo=2;
			debeVolver=false;
			sonidoAfuera=false;
			}
		}
		
	}
	
	public virtual void apareceDesaparecer()
	{
	
		
		if(!sonidoAfuera)
		{
		sonidoAfuera=true;
		tipo=1;
		}
		else
		{
		sonidoAfuera=false;
		tipo=2;
		}
	
	}
}
