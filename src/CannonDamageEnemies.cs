/*
 * On trigger contact with an object tagged Enemies, applies the serialized DamageValue through
 * that object's EnemyTakeDamage component.
 */
using UnityEngine;

public class CannonDamageEnemies : MonoBehaviour
{
    [SerializeField]
    private float DamageValue;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Enemies"))
        {
            other.gameObject.GetComponent<EnemyTakeDamage>().TakeDamage(DamageValue);
        }
    }
    
}
