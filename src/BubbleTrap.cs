/*
 * Launches one trap projectile from the spawn point, using its rotation and moving along its right
 * axis at bubbleTrapSpeed. A coroutine on this component destroys the projectile three seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BubbleTrap : MonoBehaviour
{
    public GameObject bubbleTrapPrefab;
    public Transform spawnPoint;
    public float bubbleTrapSpeed;
    
    public void ShootBullet()
    {
        GameObject bubbleTrap = Instantiate(bubbleTrapPrefab, spawnPoint.position, spawnPoint.rotation);

        
        Rigidbody rb = bubbleTrap.GetComponent<Rigidbody>();
        if (rb != null)
        {
            rb.velocity = spawnPoint.right * bubbleTrapSpeed;
        }
        StartCoroutine(DestroyAfterSeconds(bubbleTrap, 3f));
    }
    
    private IEnumerator DestroyAfterSeconds(GameObject obj, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        Destroy(obj);
    }
}
