/*
 * Moves the crab along world X by setting Rigidbody velocity each physics step, keeping its
 * existing Y and Z velocity. While CrabDetectPlayer reports the player and the FloorDetection
 * child is on ground, it chases at chasePlayer speed in its current facing. Once within attack
 * range it stops and calls CrabAttack.Attack. Otherwise it patrols at patrolSpeed and turns around
 * when its feet leave the floor or touch a wall.
 */
using UnityEngine;

public class CrabMovement : MonoBehaviour
{
    [SerializeField]
    private float patrolSpeed;
    [SerializeField]
    private float chasePlayer;
    [SerializeField]
    private FloorDetection feet;

    private Rigidbody rb;
    private GameObject pj;
    private bool movingRight;
    private float currentVelocity;
    private RaycastHit ray;
    
    private CrabDetectPlayer playerDetection;
    
    private CrabAttack attack;

    private bool playerDetected;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        pj = GameObject.Find("PlayerCharacter");
        feet = GetComponentInChildren<FloorDetection>();
        playerDetection = GetComponent<CrabDetectPlayer>();
        attack = GetComponent<CrabAttack>();
        currentVelocity = patrolSpeed;
        movingRight = true;
        playerDetected = false;

    }

    void FixedUpdate()
    {
        if (playerDetection.PlayerDetected() && feet.onGround)
        {
            MoveTowardsPlayer();
            
        }
        else
        {
            Patrol();
        }
    }

    private void Patrol()
    {
        rb.velocity = new Vector3((Vector3.right*currentVelocity).x, rb.velocity.y, rb.velocity.z);
        if (!feet.onGround || feet.hitWall)
        {
            movingRight = !movingRight;
            RotateEnemy();
        }
        
    }

    private void RotateEnemy()
    {
        
        if (!movingRight)
        {
            transform.rotation = Quaternion.Euler(0f, 270f, 0f);
            // The =- here assigns the negated speed, so walking left uses -patrolSpeed.
            currentVelocity =- patrolSpeed;
        }
        else
        {
            transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            currentVelocity = patrolSpeed;
        }
    }

    private void MoveTowardsPlayer()
    {
        float distance = Vector3.Distance(pj.transform.position, transform.position);

        // The chase keeps the patrol facing instead of turning toward the player, so with
        // chasePlayer 3 a crab facing left moves at -3.
        if (!movingRight)
        {
            currentVelocity = -chasePlayer;
        }
        else
        {
            currentVelocity = chasePlayer;
        }

        if (distance > attack.AttackRange)
        {
            rb.velocity = new Vector3((Vector3.right * currentVelocity).x, rb.velocity.y, rb.velocity.z);
        }
        else
        {
            // Inside attack range all velocity, vertical included, is zeroed before attacking.
            rb.velocity = Vector3.zero;
            attack.Attack();
        }

    }
}
