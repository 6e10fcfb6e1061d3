using UnityEngine;

/// <summary>
/// Only caches the GUITexture on this object at start.
/// </summary>
public class MultiresolutionObject : MonoBehaviour {
    GUITexture texture;
	// Use this for initialization
	void Start () {
        texture = transform.GetComponent<GUITexture>();   
        
	}
}
