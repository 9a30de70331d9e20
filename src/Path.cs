/*
 * Draws a path's outline in the editor by joining its descendant transforms, in hierarchy order,
 * with lines and a sphere at each point.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path : MonoBehaviour {

    public Color lineColor;

    private List<Transform> nodes = new List<Transform>();
     
	void OnDrawGizmos()
    {
        Gizmos.color = lineColor;

        Transform[] path = GetComponentsInChildren<Transform>();
        // Rebuilt on every gizmo draw so added, removed or reordered children show at once.
        // GetComponentsInChildren also returns this transform itself, hence the skip below.
        nodes = new List<Transform>();

        for (int i = 0; i < path.Length; i++)
        {
            if (path[i] != transform)
            {
                nodes.Add(path[i]);
            }
        }

        for (int i = 0; i < nodes.Count; i++)
        {
            Vector3 currentNode = nodes[i].position;
            Vector3 previousNode = Vector3.zero;

            if (nodes.Count == 1)
            {
                Gizmos.DrawSphere(currentNode, 0.5f);
            }
            // Spheres are drawn at each line's end point, so with two or more nodes the first node
            // gets no sphere.
            if (i > 0)
            {
                previousNode = nodes[i - 1].position;
                Gizmos.DrawLine(previousNode, currentNode);
                Gizmos.DrawSphere(currentNode, 0.5f);
            }
        }
    }
}
