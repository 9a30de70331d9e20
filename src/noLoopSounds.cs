using UnityEngine;
using UnityEngine.UI;

public class noLoopSounds : MonoBehaviour {
    public  AudioClip HornSFX;
    AudioSource audio;

    // Use this for initialization
    void Start() {

    }
    // Update is called once per frame
    void Update () {
	
	}
    /// <summary>
    /// Needs an AudioSource on this object. PlayOneShot lets repeated horn presses overlap.
    /// </summary>
    public void Hornn()
    {
        GetComponent<AudioSource>().PlayOneShot(HornSFX);
    }
}
