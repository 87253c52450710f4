/*
 * On Awake, snaps the object named Tree1 to the main camera's top-left corner and Tree2 to its
 * top-right corner, keeping its own z.
 */
using UnityEngine;

public class PositioningTreesForAnimationMainMenu : MonoBehaviour
{
    void Awake()
    {
        if (name == "Tree1")
        {
            transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(0f, 0f, 0f)).x, Camera.main.ViewportToWorldPoint(new Vector3(0f, 1f, 0f)).y, transform.position.z);
        }
        else if (name == "Tree2")
        {
            transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(1f, 0f, 0f)).x, Camera.main.ViewportToWorldPoint(new Vector3(0f, 1f, 0f)).y, transform.position.z);
        }
    }
}
