/*
 * Deals the configured damage to any object tagged Enemies that enters this trigger, through its
 * EnemyTakeDamage component.
 */
using UnityEngine;

public class PlayerStrikeEnemiesWithMelee : MonoBehaviour
{

    [SerializeField]
    private float DamageValue;
    
    private void OnTriggerEnter(Collider other) {
        if(other.gameObject.CompareTag("Enemies")){

             other.gameObject.GetComponent<EnemyTakeDamage>().TakeDamage(DamageValue);    

        }
    }
}
