/*
 * Removes its own object as soon as any trigger collider enters it.
 */
using UnityEngine;

public class Bubble : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        Destroy(gameObject);
    }
}
