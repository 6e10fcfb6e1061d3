/*
 * Shows only the dinosaur chosen through StaticVariables.DinoId. In Awake it activates the
 * matching one of three objects and deactivates the other two; any other value changes nothing.
 */
using UnityEngine;

public class FreeModeDinos : MonoBehaviour {

    public GameObject Dino1;
    public GameObject Dino2;
    public GameObject Dino3;

	// Use this for initialization
	void Awake () {
        if (StaticVariables.DinoId == 1)
        {
            Dino1.SetActive(true);
            Dino2.SetActive(false);
            Dino3.SetActive(false);
        }
        if (StaticVariables.DinoId == 2)
        {
            Dino1.SetActive(false);
            Dino2.SetActive(true);
            Dino3.SetActive(false);
        }
        if (StaticVariables.DinoId == 3)
        {
            Dino1.SetActive(false);
            Dino2.SetActive(false);
            Dino3.SetActive(true);
        }
        
    }
	
}
