/*
 * Records the active scene's name in GameManager.currentLevel, which the end-of-level screen uses
 * to reload or advance, and shows the tutorial panel only in Level1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Tutorial : MonoBehaviour {

    public GameObject tutorialGob;
    Scene scene;

    // Use this for initialization
    void Start () {
        scene = SceneManager.GetActiveScene();
        GameManager.currentLevel = scene.name;
        if (GameManager.currentLevel == "Level1")
        {
            tutorialGob.SetActive(true);
        }else
        {
            tutorialGob.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Xbutton()
    {
        tutorialGob.SetActive(false);
    }


}
