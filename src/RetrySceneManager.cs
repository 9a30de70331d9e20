/*
 * End-of-level screen that may show an ad, shows the money earned this run, works out the next
 * level's scene name and switches between the won and retry panels. Next and Retry both destroy
 * GameManager.instance and then load a scene named from GameManager.currentLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class RetrySceneManager : MonoBehaviour {

    int no;
    string nextLevel;
    public Button nextLevelButton;
    public GameObject retryMode;
    public GameObject wonMode;
    int adCounter;
    [SerializeField]
    Text money;
    // Use this for initialization
    void Start () {
        adCounter = PlayerPrefs.GetInt("ad", 1);
        // Shows an ad on every second visit that has one ready. A stored 1 becomes 2, and on the
        // next visit a 2 shows the ad and resets to 1. When no ad is ready the counter is left
        // unchanged.
        if (Advertisement.IsReady())
        {
            if (adCounter == 2)
            {
                Advertisement.Show();
                PlayerPrefs.SetInt("ad", 1);
                adCounter = PlayerPrefs.GetInt("ad");
            }else
            {
                PlayerPrefs.SetInt("ad", adCounter + 1);
                adCounter = PlayerPrefs.GetInt("ad");

            }
        }
        money.text = "Money: " + CarUserController.moneyInCurrentGame;
        // Expects names of the form "LevelN". Six characters means a one-digit number ("Level3"
        // gives "Level4") and seven a two-digit one ("Level12" gives "Level13"). Any other length
        // leaves nextLevel unset.
        if (GameManager.currentLevel.Length == 6)
        {
            nextLevel = GameManager.currentLevel;
            no = int.Parse(nextLevel.Substring(nextLevel.Length - 1));
            no = no + 1;
            nextLevel = "Level" + no;
        }
        if (GameManager.currentLevel.Length == 7)
        {
            nextLevel = GameManager.currentLevel;
            no = int.Parse(nextLevel.Substring(nextLevel.Length - 2));
            no = no + 1;
            nextLevel = "Level" + no;
        }
        // The next-level button is only interactable after a win.
        if (CarUserController.won == true)
        {
            wonMode.SetActive(true);
            retryMode.SetActive(false);
            nextLevelButton.interactable = true;
        }
        else
        {
            wonMode.SetActive(false);
            retryMode.SetActive(true);
            nextLevelButton.interactable = false;
        }
    }

    // Update is called once per frame
    void Update () {
	
	}

    public void NextButton()
    {
        Destroy(GameManager.instance);
        SceneManager.LoadScene(nextLevel);
    }

    public void Retry()
    {
        Destroy(GameManager.instance);
        SceneManager.LoadScene(GameManager.currentLevel);
    }

    public void MainMenuButton()
    {
        SceneManager.LoadScene("MainMenuSCENE");
    }
}
