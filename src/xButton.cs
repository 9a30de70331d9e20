using UnityEngine;

public class xButton : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
    public void xBut()
    {
        // Hides the object this sits on, so attach it to the panel it closes.
        gameObject.SetActive(false);
    }

}
