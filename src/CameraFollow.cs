/*
 * Keeps the camera on the Player horizontally within fixed bounds, with y held at 0 and z at -10.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public GameObject Player;
    public Vector3 offset;

    // Update is called once per frame
    void Update()
    {
        if (Player != null)
        {
            // Example: with player x 9 and offset.x 1 this gives 6; with player x 20 it gives 17,
            // clamped to 14.
            transform.position = new Vector3(Mathf.Clamp(Player.transform.position.x - offset.x - 2, 0, 14), 0, -10);
        }
    }

}
