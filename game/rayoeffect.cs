/*
 * Destroys its own game object on the first frame irse is on.
 */
using UnityEngine;

[System.Serializable]
public class rayoeffect : MonoBehaviour {
	
	public bool irse;
	
	public void Update (){
		if (irse)
			Destroy(gameObject);
	}
}
