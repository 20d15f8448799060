/*
 * Holds the player's life, which starts at 100, subtracts each hit, updates the scene's health bar
 * and plays the death animation when life first reaches zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class PlayerTakeDamage : MonoBehaviour, IDamageable
{
    public float currentLife;

    private UIBar uIBar;

    private PlayerAnimation playerAnimation;


    private bool once = true;
    private void Start()
    {
        currentLife = 100;
        uIBar = FindObjectOfType<UIBar>();
        playerAnimation = GetComponent<PlayerAnimation>();
    }

    void UpdateHealthBar(float currentHealth)
    {
        uIBar.UpdateHealthBar(currentHealth);
    }

    public void TakeDamage(float damage)
    {   
        currentLife -=  damage;
        UpdateHealthBar(currentLife);
        
        
        
        // once stops later hits from replaying the death animation, while life keeps dropping
        // below zero.
        if(currentLife<= 0 && once)
        {   
            playerAnimation.PlayerDie();
            
            once = false;
        }
    }
}
