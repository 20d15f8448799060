/*
 * Tracks trigger contacts for its owner. onGround is set on entering a collider tagged Floor and
 * cleared on leaving one, and hitWall does the same for colliders tagged Wall.
 */
using UnityEngine;

public class FloorDetection : MonoBehaviour
{
    public bool onGround;
    public bool hitWall;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Floor"))
        {
            onGround = true;
        }

        if (other.CompareTag("Wall"))
        {
            hitWall = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Floor"))
        {
            onGround = false; 
        }
        if (other.CompareTag("Wall"))
        {
            hitWall = false;
        }
    }
}
