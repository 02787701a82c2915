/*
 * Each gizmo pass rebuilds path_objs from this object's descendant transforms in hierarchy order,
 * leaving this object itself out. It then draws a line between consecutive points, with a 0.3 wire
 * sphere on every point after the first. MoveOn walks this list, so child order sets the route.
 */
using System.Collections.Generic;
using UnityEngine;

public class EdiorPathScript : MonoBehaviour
{

  
    Transform [] theArray;
    public Color rayColor = Color.white;
    public List<Transform> path_objs = new List<Transform>();


    private void OnDrawGizmos()
    {
        Gizmos.color = rayColor;
        theArray = GetComponentsInChildren<Transform>();
        path_objs.Clear();

        foreach (Transform path_obj in theArray)
        {
            if (path_obj != this.transform)
            {
                path_objs.Add(path_obj);
            }

        }

        for (int i = 0; i < path_objs.Count; i++)
        {
            Vector3 pos = path_objs[i].position;
            if (i > 0)
            {
                Vector3 prev = path_objs[i-1].position;
                Gizmos.DrawLine(prev,pos);
                Gizmos.DrawWireSphere(pos,0.3f);

            }

        }

    }
}
