using UnityEngine;

public class LeftRight : MonoBehaviour 
{
	/// <summary>
	/// Plain flags set in the inspector or read by other scripts; this class has no behaviour of
	/// its own.
	/// </summary>
	public bool left,right,up;


	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
