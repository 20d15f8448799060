/*
 * Damages a Player-tagged object on contact through its PlayerTakeDamage, then destroys itself so
 * that it hits only once.
 */
using UnityEngine;

public class SpineHitsPlayer : MonoBehaviour
{

    [SerializeField]
    private float DamageValue;
    private void OnTriggerEnter(Collider other) {
        if(other.gameObject.CompareTag("Player")){
             other.gameObject.GetComponent<PlayerTakeDamage>().TakeDamage(DamageValue); 
             Destroy(gameObject);   
        }
        
    }
}
