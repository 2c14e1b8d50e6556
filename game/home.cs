using UnityEngine;

/// <summary>
/// fbScheduler leaves the answer of a Facebook share in respuesta.
/// </summary>
[System.Serializable]
public class home : MonoBehaviour {
	public string respuesta = string.Empty;
}
