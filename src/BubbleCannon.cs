/*
 * Fires three projectiles in a fan from one spawn point: one along the spawn point's right axis
 * and one turned 45 degrees to each side about the Z axis. Each shot gets a velocity of its
 * direction times bulletSpeed if the prefab has a Rigidbody. Each shot also resets three shader
 * floats on one material.
 */
using System;
using UnityEngine;

public class BubbleCannon : MonoBehaviour
{
    public GameObject bubblePrefab;        
    public Transform spawnPoint;           
    public float bulletSpeed = 20f;
    
    public Material mat;

    public float DamageValue;
    
    public void ShootTriShot()
    {
        
        FireBullet(spawnPoint.right);
        Vector3 leftDir = Quaternion.Euler(0, 0, -45) * spawnPoint.right;
        FireBullet(leftDir);
        Vector3 rightDir = Quaternion.Euler(0, 0, 45) * spawnPoint.right;
        FireBullet(rightDir);
    }

    void FireBullet(Vector3 direction)
    {
        GameObject bullet = Instantiate(bubblePrefab, spawnPoint.position, Quaternion.LookRotation(direction));
        // Random.Range with int arguments excludes the upper bound, so each float becomes 0 or 1,
        // and the change affects every renderer using this material.
        mat.SetFloat("_0Amarrillo1Celeste",  UnityEngine.Random.Range(0, 2));
        mat.SetFloat("_0Verde1Rojo",  UnityEngine.Random.Range(0, 2));
        mat.SetFloat("_0AC1VR",  UnityEngine.Random.Range(0, 2));
        Rigidbody rb = bullet.GetComponent<Rigidbody>();
        if (rb != null)
        {
            rb.velocity = direction * bulletSpeed;
        }
    }
}
