/*
 * Passes player actions to the Animator fetched from this object at Start. Flute, roll, two
 * attacks and death fire one-shot triggers. Running is a bool that stays set until
 * PlayerStopRunAnimation clears it.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour
{
    
    [SerializeField]
    private Animator animator;
    
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    public void PlayFluteAnimation()
    {
        animator.SetTrigger("PlayFlute");
    }

    public void PlayerRunAnimation()
    {
        animator.SetBool("Running", true);
    }

    public void PlayerStopRunAnimation()
    {
        animator.SetBool("Running", false);
    }

    public void PlayerRollAnimation()
    {
        animator.SetTrigger("Roll");
    }

    public void PlayerAttackAnimation1()
    {
        animator.SetTrigger("Attack");
    }
    
    public void PlayerAttackAnimation2()
    {
        animator.SetTrigger("Attack2");
    }

    public void PlayerDie()
    {
        animator.SetTrigger("Death");
    }
}
