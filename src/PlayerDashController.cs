/*
 * Dash is a coroutine that clears canDash and sets velocity to dashSpeed along x, with zero y and
 * z, for dashDuration. It then restores the earlier x and z, and sets canDash again only after
 * dashCooldown more.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerDashController : MonoBehaviour
{
    public float dashSpeed;
    public float dashDuration;
    public float dashCooldown;
    public bool canDash = true;
    public bool isDashing;
    private Rigidbody rb;

    private void Awake()
    {
        rb = GetComponent<Rigidbody>();
    }

    public IEnumerator Dash(bool direction)
    {
        canDash = false;
        isDashing = true;
        
        float x = Input.GetAxisRaw("Horizontal");

        // True dashes toward +x and false toward -x, replacing the axis value read above.
        if(direction)
            x = 1;
        else
            x = -1;
        
        Vector3 originalVelocity = rb.velocity;

        rb.velocity = new Vector3(x * dashSpeed, 0, 0);

        yield return new WaitForSeconds(dashDuration);
        
        rb.velocity = new Vector3(originalVelocity.x, rb.velocity.y ,originalVelocity.z);
        isDashing = false;

        yield return new WaitForSeconds(dashCooldown);
        canDash = true;
    }
}
