using UnityEngine;

/// <summary>
/// Loads a StartApp ad at start so the back key can show it before the app quits.
/// </summary>
public class StartAppBackPlugin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartApp.StartAppWrapper.loadAd();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// Android back button is pressed, and StartApp will handle this
			//  if a "Back Interstitial" was loaded and is available to be showed.
			if (!StartApp.StartAppWrapper.onBackPressed(this.gameObject.name))
			{
				// No ad was showed, we can give the user our own action
				exit();
			}
		}
	}
	/// <summary>
	/// Reached only when StartApp showed no ad for the back press.
	/// </summary>
	private void exit(){
		Application.Quit();
	}
}
