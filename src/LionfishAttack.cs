/*
 * Fires the lionfish's projectile. PlayAttackAnimation sets the Attack trigger only while base
 * layer 0 is not already in the attack state. Attack is private and not called in this class. It
 * spawns the projectile at the shoot point and aims it at a point one unit above the player held
 * by LionfishMovement.
 */
using UnityEngine;

public class LionfishAttack : MonoBehaviour
{
    [SerializeField]
    private GameObject projectile;

    [SerializeField]
    private Transform shootPoint;
    
    private LionfishMovement lionMovement;

    private Animator anim;
    
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        lionMovement = GetComponent<LionfishMovement>();
    }

    public void PlayAttackAnimation()
    {
        if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Armature_002_Attack_Lionfish"))
        {
            anim.SetTrigger("Attack");
        }
    }

    private void Attack()
    {
        GameObject projectileRef = Instantiate(projectile, shootPoint.position, Quaternion.identity);
        LionfishProjectileMovement newProjectile = projectileRef.GetComponent<LionfishProjectileMovement>();
        
        Vector3 posPj = lionMovement.PlayerRef.transform.position + new Vector3(0, 1, 0);
        
        // The direction is measured from the spawned projectile, and the same normalized vector
        // sets both its travel direction and its facing.
        Vector3 dir = posPj - projectileRef.transform.position;
        
        newProjectile.direction = dir.normalized;
        
        projectileRef.transform.rotation = Quaternion.LookRotation(dir.normalized);
        
    }

}
