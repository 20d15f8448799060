using UnityEngine;

public class BubbleTrapBubble : MonoBehaviour
{
    public float initialSpeed;
    public float acceleration;
    /// <summary>
    /// Chosen once at spawn. Enemies that appear later are ignored.
    /// </summary>
    private Transform target;
    private float spawnTime;

    // Start is called before the first frame update
    void Start()
    {
        spawnTime = Time.time;
        FindClosestEnemy();
    }

    // Update is called once per frame
    void Update()
    {
        // If there is no enemy, or the target was destroyed, Unity's null check stops the
        // movement.
        if (target == null) return;
        Vector3 direction = (target.position - transform.position).normalized;
        // The speed grows from the bubble's spawn. With initialSpeed 2 and acceleration 0.5, ten
        // seconds after spawn the speed is 7 units/s.
        float speed = initialSpeed + acceleration * (Time.time - spawnTime);
        transform.position += direction * (speed * Time.deltaTime);
    }
    
    
    void FindClosestEnemy()
    {
        float minDistance = Mathf.Infinity;
        GameObject closest = null;

        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemies");
        foreach (GameObject enemy in enemies)
        {
            float distance = Vector3.Distance(transform.position, enemy.transform.position);
            if (distance < minDistance)
            {
                minDistance = distance;
                closest = enemy;
            }
        }

        if (closest != null)
        {
            target = closest.transform;
        }
    }
    
}
