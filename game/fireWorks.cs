using UnityEngine;
[System.Serializable]
public class fireWorks : MonoBehaviour {
	
	//4 seconds to live
	private float timer;
	public fireWorks() {
		
	}
	// Use this for initialization
	public virtual void Start () {
		timer = Time.time;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	// Removes itself once more than 4 seconds have passed since Start.
	if(Time.time - timer > 4){
			Destroy(gameObject);
		}
	}
}
