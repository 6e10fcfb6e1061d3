using UnityEngine;

public class ScreenShotsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // GetKey is true every frame the key is held, so holding F keeps rewriting the file; the 4
        // captures at four times screen resolution.
        if (Input.GetKey("f"))
        {
           print("Screen Shot");
           Application.CaptureScreenshot("Screenshot.png", 4);  
        }
	}
}
