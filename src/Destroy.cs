/*
 * Destroys any object that collides with this one in 2D physics.
 */
using UnityEngine;

public class destroy : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D other)
    {
        Destroy(other.gameObject);
    }
}
