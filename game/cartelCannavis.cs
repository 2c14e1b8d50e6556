using UnityEngine;

[System.Serializable]
public class cartelCannavis : MonoBehaviour {
	
	float VELOCIDADCTTE 		=450;
	
	public int estado;
	private float timer;
	
	public Animation cartelFondo;
	public tk2dSprite cartelFondoSprite;
	
	public GameObject cartelDesp;
	bool mostarAnimacionFondoCartel;
	
	public tk2dSprite numero;
	public tk2dSprite numeroSprite;
	
	int tipo=5;
	
	float dist;
	float distFinal;
	
	// Use this for initialization
	public void  Start (){
		dist=100;
		distFinal=415;
	}
	
	/// <summary>
	/// Sets estado to 5, the exit state in the matching banner script (cartel). This script has no
	/// Update that acts on it.
	/// </summary>
	public void  anular (){
		estado=5;
	}
}
