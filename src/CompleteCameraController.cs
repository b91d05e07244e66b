/*
 * Keeps the camera a fixed vertical distance from the player, while its x and z stay at their
 * starting values.
 */
using UnityEngine;

public class CompleteCameraController : MonoBehaviour
{
    public GameObject player;

    private Vector3 offset;       
    private Vector3 position;
    void Start()
    {
        offset.y = transform.position.y - player.transform.position.y;
        position = transform.position;
    }

    /// <summary>
    /// LateUpdate runs after every Update, so the camera uses the player's position for this frame.
    /// </summary>
    void LateUpdate()
    {
        position.y = player.transform.position.y + offset.y;
        transform.position = position;
    }
}
