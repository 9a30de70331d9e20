/*
 * Handles the level-select screen: map buttons open a map's level panel, and choosing a level,
 * Back or Escape loads the target scene behind a loading screen whose slider tracks progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelSelector : MonoBehaviour
{

	public GameObject LoadingScreenObj;
	public Slider slider;
	public GameObject[] mapButtons;
	public GameObject[] MapLevels;
	AsyncOperation async;
	int escapeCount;
	int lvlIndex;
	int i;

	// Use this for initialization
	void Start ()
	{
		escapeCount = 0;
		int reachedLevel = PlayerPrefs.GetInt ("levelReached", 1);
	}

	// Update is called once per frame
	void Update ()
	{
		// escapeCount stops repeat presses while Escape is held from starting more loads.
		if (Input.GetKey (KeyCode.Escape) && escapeCount == 0) {
			StartCoroutine (LoadinScreen ("MainMenuSCENE"));
			escapeCount++;
		}

	}

	public void BackBT ()
	{
		StartCoroutine (LoadinScreen ("MainMenuSCENE"));
	}

	public void Select (string levelName)
	{
		StartCoroutine (LoadinScreen (levelName));
	}

	public void mapSeletor (int index)
	{
		// The loop runs to mapButtons.Length but also indexes MapLevels, so MapLevels needs at
		// least that many entries; every map and button is hidden before the chosen map is shown.
		for (i = 0; i < mapButtons.Length; i++) {
			MapLevels [i].SetActive (false);
			mapButtons [i].SetActive (false);
		}
		MapLevels [index].SetActive (true);
	}

	IEnumerator LoadinScreen (string levelName)
	{
		LoadingScreenObj.SetActive (true);
		async = SceneManager.LoadSceneAsync (levelName);
		async.allowSceneActivation = false;
		while (!async.isDone) {
			slider.value = async.progress;
			// With activation disabled, Unity's load progress halts at 0.9, so this fills the
			// slider and lets the scene switch.
			if (async.progress == 0.9f) {
				slider.value = 1f;
				async.allowSceneActivation = true;
			}
			yield return null;
		}
	}
}
