/*
 * A component holding one public flag, huboCreacionPremio, and nothing else.
 */
using UnityEngine;

[System.Serializable]
public class plataformaScheduler : MonoBehaviour {
	public bool huboCreacionPremio;
}
