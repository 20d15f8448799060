/*
 * Reports whether the lionfish detects the player. The object named PlayerCharacter, looked up at
 * Start, must be closer than detectRange. It must also be the first collider hit by a ray from one
 * unit above the lionfish toward the player. The range check runs first, so the raycast is skipped
 * for distant players.
 */
using UnityEngine;

public class LionfishDetectPlayer : MonoBehaviour
{
    [SerializeField]
    private float detectRange;

    [SerializeField]
    private bool EnemyDetected;
    
    [SerializeField]
    private LayerMask layers;

    [SerializeField]
    private LionfishAttack attack;
    
    private RaycastHit hitOutput;
    
    private GameObject pj;

    public float DetectionRange { get => detectRange; }
    void Start()
    {
        attack = GetComponent<LionfishAttack>();
        pj = GameObject.Find("PlayerCharacter");
    }

    private bool PlayerOnSight()
    {
        // The direction is taken from the lionfish's pivot, not the raised origin, so the ray runs
        // parallel to the pivot-to-pivot line, one unit higher, with no length or layer limit.
        Ray ray = new Ray(transform.position+new Vector3(0,1,0), (pj.transform.position - transform.position).normalized);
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
        if (pj == null) return false;
        return PlayerInRange() && PlayerOnSight();
    }
    
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, detectRange);
    }
    
    
}
