/*
 * Keeps an enemy's life total and reacts once, when life first drops to zero: it plays a death
 * sound chosen by the object's name and sets the Death trigger. For the boss it also loads the
 * scene one build index below the current one after three seconds. A BubbleShellShock trigger hit
 * repeats half of the last damage, but only on the shelled crab and the boss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemyTakeDamage : MonoBehaviour, IDamageable
{
    [SerializeField] private float currentLife;

    private Animator anim;//ANIMACION

    private float lastDamageReceived;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();//ANIMACION
    }

    public void TakeDamage(float damage)
    {
        lastDamageReceived = damage;
        currentLife -= damage;

        // Only the hit that takes life to zero kills; later hits during the death animation don't.
        if(currentLife <= 0 && currentLife + damage > 0)
        {
            if(gameObject.name == "FinalBossCrab")
            {
                SoundManager.Instance.Play("BossDeath");
                StartCoroutine(GoBackToMenu());
            }
            else if(gameObject.name == "CrabWITHShell" || gameObject.name == "CrabWITHOUTShell")
            {
                SoundManager.Instance.Play("CrabDeath");
            }

            anim.SetTrigger("Death");
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("BubbleShellShock"))
        {
            if(gameObject.name == "CrabWITHShell" || gameObject.name == "FinalBossCrab")
            {
                // Halving also lowers lastDamageReceived, so after a hit of 10 the shocks deal 5,
                // then 2.5.
                TakeDamage(lastDamageReceived / 2);
            }
        }
    }

    private IEnumerator GoBackToMenu()
    {
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }

    public void RemoveObject()//ANIMACION
    {
        Destroy(this.gameObject);
    }
}
