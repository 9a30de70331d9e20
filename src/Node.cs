using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Data-only waypoint. NextNodes lists the transforms a route may continue to.
/// </summary>
public class Node : MonoBehaviour
{

    public List<Transform> NextNodes = new List<Transform>();
    public bool Stop;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
