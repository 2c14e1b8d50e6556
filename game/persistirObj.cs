using UnityEngine;

[System.Serializable]
public class persistirObj : MonoBehaviour {

	// Use this for initialization
	public persistirObj (){
	}
	
	public virtual void  Start (){
	
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	
	}
	
	/// <summary>
	/// Marked in Awake so the whole GameObject, children included, survives later scene loads.
	/// </summary>
	public virtual void  Awake (){
		DontDestroyOnLoad(this.transform.gameObject);
	}

}
