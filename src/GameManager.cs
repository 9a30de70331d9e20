/*
 * Keeps a single GameManager alive across scene loads and destroys any later duplicate. On start
 * it resets CarUserController.points, deactivates every car, then activates the one indexed by the
 * carSelected pref; Escape destroys it and loads the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GameManager : MonoBehaviour {




	public static GameManager instance=null;
	public static string currentLevel;
	public GameObject[] Cars;

	void Awake()
	{
		if(instance ==null)
			instance=this;

		else if(instance!=this)
			Destroy(gameObject);

		DontDestroyOnLoad(gameObject);




	}

	void Start()
	{
		
		CarUserController.points = 0;
		for (int i = 0; i < Cars.Length; i++) {
			Cars [i].SetActive (false);
		}
		Cars [PlayerPrefs.GetInt ("carSelected")].SetActive (true);
	}
	void Update()
	{
		if(Input.GetKey(KeyCode.Escape))
		{
			Destroy(gameObject);
			SceneManager.LoadScene("MainMenuScene");
		}
	}
}
