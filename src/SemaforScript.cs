/*
 * Traffic light display. Every frame, each of the three renderers gets its on or off material from
 * its matching flag, so other code changes the lights just by setting Rosu, Galben and Verde.
 */
using UnityEngine;

public class SemaforScript : MonoBehaviour {
    public bool Rosu, Galben, Verde;
    public float timerForLights;
    public Renderer VERDE, GALBEN, ROSU;
    public Material rosuOff, rosuOn, galbenOff, galbenOn, verdeOff,VerdeOn;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Assigning sharedMaterial swaps the renderer's assigned material without creating a
        // per-renderer copy.
        if (Verde == true)
        {
            VERDE.sharedMaterial = VerdeOn;
        }
        else
        {
            VERDE.sharedMaterial = verdeOff;
        }
        if (Galben == true)
        {
            GALBEN.sharedMaterial = galbenOn;
        }
        else
        {
            GALBEN.sharedMaterial = galbenOff;
        }

        if(Rosu == true)
        {
            ROSU.sharedMaterial = rosuOn;
        }
        else
        {
            ROSU.sharedMaterial = rosuOff;
        }
	}
}
