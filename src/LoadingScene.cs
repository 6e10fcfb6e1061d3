/*
 * Resets the AlterAd preference to 0 on start, then goes straight to MainMenuScene.
 */
using UnityEngine;


public class LoadingScene : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

        int splashAd = PlayerPrefs.GetInt("SplashAd", 0);



        PlayerPrefs.SetInt("AlterAd", 0);



        Application.LoadLevel("MainMenuScene");
    }

}
