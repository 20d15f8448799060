using UnityEngine;

public class DealDamageToPlayer : MonoBehaviour
{
    [SerializeField]
    private float DamageValue;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Damage is applied on entry only, not for each frame the player stays inside. The player must
    /// carry a PlayerTakeDamage.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            other.GetComponent<PlayerTakeDamage>().TakeDamage(DamageValue);
        }
    }
}
