using UnityEngine;

/// <summary>
/// Jumps from the ground and falls faster on demand. The ground is read from the FloorDetection on
/// the player's feet.
/// </summary>
public class PlayerJump : MonoBehaviour
{
    [SerializeField]
    private float jumpSpeed;
    [SerializeField]
    private float fastFallSpeed;

    private Rigidbody rb;
    private FloorDetection feet;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        feet = GetComponentInChildren<FloorDetection>();
    }

    public void HandleJump()
    {
        if (Input.GetButtonDown("Jump") && feet.onGround)
        {
            rb.velocity = new Vector3(rb.velocity.x, jumpSpeed, rb.velocity.z);
        }
    }

    public void FastFall()
    {
        if (!feet.onGround)
        {
            rb.velocity = new Vector3(rb.velocity.x, -fastFallSpeed, rb.velocity.z);
        }
    }
}
