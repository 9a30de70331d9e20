/*
 * Enables level-select buttons from a per-map unlock count kept in PlayerPrefs under "map1",
 * "map2" or "map3", with mapNO choosing which one. The count defaults to 2, so two levels are open
 * before anything is saved. The map*Increase methods raise a count by one so the next button opens
 * on the following Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapLevels : MonoBehaviour {


    public int mapNO;
    public Button[] Levelss;
    public static MapLevels inst;
    int map1Unlocked;
    int map2Unlocked;
    int map3Unlocked;
    void Start()
    {
        map1Unlocked = PlayerPrefs.GetInt("map1", 2);
        map2Unlocked = PlayerPrefs.GetInt("map2", 2);
        map3Unlocked = PlayerPrefs.GetInt("map3", 2);
        // Every button is locked first and then the first N are unlocked. A mapNO other than 1, 2
        // or 3 leaves the buttons as set in the editor.
        if (mapNO == 1)
        {
            for (int i = 0; i < Levelss.Length; i++)
            {
                Levelss[i].interactable = false;
            }
            // The loop is also bounded by the array. With map1 = 4 and six buttons, buttons 0 to 3
            // open. With map1 = 9, all six open without running past the end.
            for (int i = 0; i < PlayerPrefs.GetInt("map1", 2) && i < Levelss.Length; i++)
            {
                Levelss[i].interactable = true;
            }
        }
        if (mapNO == 2)
        {
            for (int i = 0; i < Levelss.Length; i++)
            {
                Levelss[i].interactable = false;
            }
            for (int i = 0; i < PlayerPrefs.GetInt("map2", 2) && i < Levelss.Length; i++)
            {
                Levelss[i].interactable = true;
            }
        }
        if (mapNO == 3)
        {
            for (int i = 0; i < Levelss.Length; i++)
            {
                Levelss[i].interactable = false;
            }
            for (int i = 0; i < PlayerPrefs.GetInt("map3", 2) && i < Levelss.Length; i++)
            {
                Levelss[i].interactable = true;
            }
        }
    }


    /// <summary>
    /// The first call on a fresh save reads the default 2 and stores 3. There is no upper limit
    /// here, because Start clamps to the button count.
    /// </summary>
    public void map1Increase()
    {
        PlayerPrefs.SetInt("map1", PlayerPrefs.GetInt("map1", 2)+1);
    }
    public void map2Increase()
    {
        PlayerPrefs.SetInt("map2", PlayerPrefs.GetInt("map2", 2) + 1);

    }
    public void map3Increase()
    {
        PlayerPrefs.SetInt("map3", PlayerPrefs.GetInt("map3", 2) + 1);

    }

    // Update is called once per frame
    void Update () {
	
	}
}
