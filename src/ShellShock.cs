/*
 * Spawns one shell shock projectile at the spawn point with its rotation. If the prefab has a
 * Rigidbody, it moves along the spawn point's right axis at shellShockSpeed.
 */
using UnityEngine;

public class ShellShock : MonoBehaviour
{
    public GameObject shellShockPrefab;
    public Transform spawnPoint;
    public float shellShockSpeed;

    public float DamageValue;

    public void ShootBullet()
    {
        GameObject shellShock = Instantiate(shellShockPrefab, spawnPoint.position, spawnPoint.rotation);
        Rigidbody rb = shellShock.GetComponent<Rigidbody>();
        if (rb != null)
        {
            rb.velocity = spawnPoint.right * shellShockSpeed;
        }
    }
}
