/*
 * Decides whether the crab detects the player. The object named PlayerCharacter, looked up once at
 * Start, must be closer than detectRange. It must also be the first collider hit by a ray cast
 * forward from one unit above the crab. Because the range check runs first, the raycast only
 * happens for a player in range.
 */
using UnityEngine;

public class CrabDetectPlayer : MonoBehaviour
{
    [SerializeField]
    private float detectRange;

    [SerializeField]
    private bool EnemyDetected;
    
    [SerializeField]
    private LayerMask layers;

    [SerializeField]
    private CrabAttack attack;
    
    private RaycastHit hitOutput;
    
    private GameObject pj;

    public float DetectionRange { get => detectRange; }
    void Start()
    {
        attack = GetComponent<CrabAttack>();
        pj = GameObject.Find("PlayerCharacter");
    }

    private bool PlayerOnSight()
    {
        Ray ray = new Ray(transform.position+new Vector3(0,1,0), transform.forward);
        Debug.DrawRay(ray.origin, ray.direction * 10f, Color.red);
        if (Physics.Raycast(ray, out hitOutput) && hitOutput.collider.CompareTag("Player"))
        {
            return true;
        }
        return false;
    }

    private bool PlayerInRange()
    {
        return (pj.transform.position - transform.position).magnitude < detectRange;
    }
    
    public bool PlayerDetected()
    {
        // With no player object found, detection is false instead of failing in the range check.
        if (pj == null) return false;
        return PlayerInRange() && PlayerOnSight();
    }
    
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, detectRange);
    }
    
    
}
