using UnityEngine;


public class CrabAttack : MonoBehaviour
{
    [SerializeField] private float attackRange;
    private Animator anim;

    public float AttackRange{ get{ return attackRange; }}

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    public void Attack()
    {
        // The sound and the trigger come only when layer 0 is not already in an attack state, so
        // repeated calls during an attack neither restart it nor replay its sound.
        if(!anim.GetCurrentAnimatorStateInfo(0).IsName("Armature_004_Crab_Attack") &&
            !anim.GetCurrentAnimatorStateInfo(0).IsName("Armature_001_Crab_Attack") &&
            !anim.GetCurrentAnimatorStateInfo(0).IsName("Armature_003_Boss_Attack"))
        {
            // The sound depends on the GameObject name, so any other name attacks silently.
            if(gameObject.name == "FinalBossCrab")
                SoundManager.Instance.Play("BossAttack");
            else if(gameObject.name == "CrabWITHOUTShell" || gameObject.name == "CrabWITHShell")
                SoundManager.Instance.Play("CrabAttack");

            anim.SetTrigger("Attack");
        }
    }

    private void OnDrawGizmos()
    {
        // Dibuja el rango de ataque en la vista del Scene
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(transform.position + Vector3.up, attackRange);
    }
}
