/*
 * Moves this object along the waypoints of an EdiorPathScript each frame. It steps toward
 * path_objs[CurrentWayPointID], turns to face that point, and advances the index once within
 * reachDistance. After the last waypoint it jumps back to its Start position and restarts at index
 * 0.
 */
using UnityEngine;
public class MoveOn : MonoBehaviour

{
    public EdiorPathScript PathToFollw;
    public int CurrentWayPointID ;
    private float reachDistance = 1.0f;
    public float rotationSpeed = 5;
    public int k;
    public float speed;
    public string pathName;
    Vector3 last_position;
    Vector3  start_position;

    // Start is called before the first frame update
    void Start()
    {
        last_position = transform.position;
        // At 60 frames per second, 1500 is 25 units per frame. A rotation factor of 5000 pushes
        // Slerp's t past 1, which clamps, so turns are immediate.
        speed = 1500;
        rotationSpeed = 5000;
        start_position = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Distance is measured before moving, so reaching a waypoint is counted on the following
        // frame.
        float distance = Vector3.Distance(PathToFollw.path_objs[CurrentWayPointID].position,transform.position);

        transform.position = Vector3.MoveTowards(transform.position, PathToFollw.path_objs[CurrentWayPointID].position, Time.deltaTime * speed);
        var rotation = Quaternion.LookRotation(PathToFollw.path_objs[CurrentWayPointID].position - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation,rotation, Time.deltaTime*rotationSpeed);

        if (distance <= reachDistance)
         {
             CurrentWayPointID ++;
         }

         if (CurrentWayPointID >= PathToFollw.path_objs.Count)
         {

            transform.position = start_position;
             CurrentWayPointID = 0;
         }
    
    
    }


}
