/*
 * Moves the object toward one waypoint at a time, switching to the next within 0.1 units and
 * wrapping to the first after the last.
 */
using UnityEngine;

public class waypointFollow : MonoBehaviour
{
    [SerializeField]
    private GameObject[] waypoints;

    private int i;

    [SerializeField]
    private float speed = 2f;

    void Update()
    {
        if (Vector2.Distance(waypoints[i].transform.position, transform.position) < .1f)
        {
            i++;
            if (i >= waypoints.Length)
            {
                i = 0;
            }
        }
        // MoveTowards limits each step to speed times frame time and never overshoots the target.
        transform.position = Vector2.MoveTowards(transform.position, waypoints[i].transform.position, Time.deltaTime * speed);
    }
}
