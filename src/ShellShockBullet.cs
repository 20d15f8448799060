/*
 * A projectile that explodes on contact. Hitting an object on layer 7 destroys both that object
 * and the projectile. Hitting an object tagged Enemies damages it through EnemyTakeDamage and
 * destroys only the projectile. In both cases Explode pushes each Rigidbody within explosionRadius
 * on explosionLayers.
 */
using UnityEngine;

public class ShellShockBullet : MonoBehaviour
{
    public float explosionRadius = 5f;
    public float explosionForce = 700f;
    public LayerMask explosionLayers; // activa "Breakable"

    public float DamageValue;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == 7) // 7 = "Breakable"
        {
            Explode();
            Destroy(other.gameObject);
            Destroy(gameObject);
        }
        // A layer-seven object tagged "Enemies" only breaks, so it explodes once.
        else if (other.gameObject.CompareTag("Enemies"))
        {
            other.gameObject.GetComponent<EnemyTakeDamage>().TakeDamage(DamageValue);
            Explode();
            Destroy(gameObject);
        }

    }

    void Explode()
    {
        // Only colliders on explosionLayers are gathered, so bodies on other layers are never
        // pushed.
        Collider[] colliders = Physics.OverlapSphere(transform.position, explosionRadius, explosionLayers);
        foreach (Collider nearbyObject in colliders)
        {
            Rigidbody rb = nearbyObject.GetComponent<Rigidbody>();
            if (rb != null)
            {
                // The force fades with distance from the center over explosionRadius, so with the
                // defaults a body near the 5-unit edge gets little of the 700.
                rb.AddExplosionForce(explosionForce, transform.position, explosionRadius);
            }

             
        }
    }
    
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, explosionRadius);
    }
}
