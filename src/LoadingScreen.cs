/*
 * Same loading flow as LevelSelector but by build index: LoadScreen starts a coroutine that shows
 * the loading panel and loads the scene asynchronously, updating the slider each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour {

	public GameObject LoadingScreenObj;
	public Slider slider;
	AsyncOperation async ;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void LoadScreen(int scene)
	{
		StartCoroutine (LoadinScreen (scene));
	}

	IEnumerator LoadinScreen(int scene)
	{
		LoadingScreenObj.SetActive (true);
		async = SceneManager.LoadSceneAsync (scene);
		async.allowSceneActivation=false;
		while (!async.isDone) {
			slider.value = async.progress;
			if (async.progress == 0.9f)
			{
				slider.value = 1f;
				async.allowSceneActivation = true;
			}

			// Yields one frame per check so the slider redraws while loading.
			yield return null;
		}
	}
}
