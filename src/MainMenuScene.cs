/*
 * Main menu controller that shows the saved money and shows a promo object once per app session.
 * Its button handlers load scenes, open an external store link or quit. The promo flag is kept in
 * PlayerPrefs under "index": it is set to 1 when the promo is shown and back to 0 on quit, so the
 * next launch shows it again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuScene : MonoBehaviour {

    public GameObject infoPanel;
    [SerializeField]
    Text moneyText;
    public GameObject SchoolParking2018Obj;
    int promoShown;

    // Use this for initialization
    void Start () {
        moneyText.text = "Money: " + PlayerPrefs.GetInt("money", 0);
        promoShown = PlayerPrefs.GetInt("index", 0);
        // A key that was never saved reads as 0, so the promo appears on the very first launch
        // too.
        if(promoShown == 0)
        {
            SchoolParking2018Obj.SetActive(true);
            PlayerPrefs.SetInt("index", 1);
        }
        else
        {
            SchoolParking2018Obj.SetActive(false);
        }
    }

    public void FreeRide()
    {
        SceneManager.LoadScene("FreeRide");
    }

    // Update is called once per frame
    void Update () {
    }

    void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("index", 0);
        promoShown = PlayerPrefs.GetInt("index");
    }

    public void schoolpark()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.games&hl=en");
    }

    public void FreeRideButton()
    {
        // Destroys the object held in GameManager.instance before loading Level1, the same step
        // Next and Retry take on the end-of-level screen.
        Destroy(GameManager.instance);
        SceneManager.LoadScene("Level1");
    }

    public void GarageButton()
    {
        SceneManager.LoadScene("Garage");
    }

    public void CareerButton()
    {
        SceneManager.LoadScene("LevelSelect");
    }

    public void InfoButton()
    {
        if (!infoPanel.activeInHierarchy)
        {
            infoPanel.SetActive(true);
        }
        else
        {
            infoPanel.SetActive(false);
        }
    }

    public void QuitButton()
    {
        Application.Quit();
    }
}
