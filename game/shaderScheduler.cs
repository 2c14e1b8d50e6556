using UnityEngine;

/// <summary>
/// The camera effects that are on; cambioEstacion holds the day and night still while any is on.
/// </summary>
[System.Serializable]
public class shaderScheduler : MonoBehaviour {
	public bool psyco;
	public bool hayBrownie;
	public bool hayBajon;
}
