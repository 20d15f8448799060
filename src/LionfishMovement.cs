/*
 * Moves the lionfish each physics step. While LionfishDetectPlayer reports the player, it faces
 * the player and requests the attack animation. Otherwise it moves toward the current patrol point
 * at speed and faces it. Coming within 0.1 units advances to the next point. PlayerRef exposes the
 * player found at Start, which LionfishAttack uses to aim.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LionfishMovement : MonoBehaviour
{
    [SerializeField]
    private float speed;

    [SerializeField]
    private List<Transform> patrolPoints = new List<Transform>();
    
    private GameObject pj;

    private int index;
    
    public GameObject PlayerRef
    {
        get => pj;
    }
    
    private LionfishDetectPlayer playerDetector;

    private LionfishAttack lionfishAttack;
    // Start is called before the first frame update
    void Start()
    {
        index = 0;
        playerDetector = GetComponent<LionfishDetectPlayer>();
        lionfishAttack = GetComponent<LionfishAttack>();
        pj = GameObject.Find("PlayerCharacter");
    }

    void FixedUpdate()
    {
        if (playerDetector.PlayerDetected())
        {
            AimToPlayer();
        }
        else
        {
            Patrol();
        }
        
    }
    
    private void Patrol()
    {
        // Patrol indexes the list directly, so it relies on at least one patrol point being
        // assigned.
        transform.position = Vector3.MoveTowards(transform.position, patrolPoints[index].gameObject.transform.position, speed * Time.deltaTime);
        

        // Cambiar de punto si llega al actual
        transform.LookAt(patrolPoints[index].position);
        if (Vector3.Distance(transform.position, patrolPoints[index].position) < 0.1f)
        {
            NextPoint();
        }
    }

    private void AimToPlayer()
    {
        transform.LookAt(pj.transform.position);
        lionfishAttack.PlayAttackAnimation();
    }
    
    private void NextPoint()
    {
        // With three points the index runs 0, 1, 2 and then wraps back to 0.
        index++;
        
        if (index >= patrolPoints.Count)
        {
            index = 0;
        }
    }
    
}
