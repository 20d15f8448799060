using UnityEngine;

public class LionfishProjectileMovement : MonoBehaviour
{
    public Vector3 direction;
    public Quaternion lookAt;

    [SerializeField] private float speed;

    private Rigidbody rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is reset every frame, so the length of direction scales the speed.
        rb.velocity = direction * speed;
    }
}
