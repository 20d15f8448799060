/*
 * Reads player input each frame and passes it to the jump, dash, melee, note and animation
 * components on the same object. Update checks for death first, then for dashing, and polls input
 * only when neither applies, so both block all control. Horizontal input sets velocity directly
 * and flips the object and its shooting point toward the move direction. Once life is at or below
 * zero, a coroutine waits and then loads the previous scene in build order.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


[RequireComponent(typeof(Rigidbody), typeof(PlayerJump))]
public class PlayerMovement : MonoBehaviour
{
    public float moveSpeed;
    private Rigidbody rb;
    private PlayerJump playerJump;
    private PlayerDashController playerDash;
    private PlayerMeleeAttack playerMeleeAttack;
    private MuiscPower musicpower;

    [SerializeField]
    private GameObject shootingPoint;

    private bool facingRight = true;
    private PlayerAnimation playerAnimation;
    private PlayerTakeDamage playerTakeDamage;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        playerJump = GetComponent<PlayerJump>();
        playerDash = GetComponent<PlayerDashController>();
        playerMeleeAttack = GetComponent<PlayerMeleeAttack>();
        musicpower = GetComponent<MuiscPower>();
        playerAnimation = GetComponent<PlayerAnimation>();
        playerTakeDamage = GetComponent<PlayerTakeDamage>();
    }

    void Update()
    {
        if(playerTakeDamage.currentLife <= 0){
             StartCoroutine(GoBackToMenu());
            return;
        }
        if (playerDash.isDashing)
        {
            // Zeroing only vertical velocity keeps the dash level while leaving the x and z
            // velocity unchanged.
            rb.velocity = new Vector3(rb.velocity.x, 0, rb.velocity.z);
            return;
        }

        InputManager();
    }

    private void InputManager()
    {
        float moveInputHorizontal = Input.GetAxis("Horizontal");

        
        // GetAxis is smoothed, so it can stay nonzero briefly after the key is released; only
        // exactly zero stops the run animation.
        if (moveInputHorizontal != 0)
        {
            Move(moveInputHorizontal);

        }else{
            playerAnimation.PlayerStopRunAnimation();
        }
        if (Input.GetButtonDown("Dash") && playerDash.canDash)
        {
            SoundManager.Instance.Play("PlayerDash");
            // facingRight tells the dash which direction to take.
            StartCoroutine(playerDash.Dash(facingRight));
            playerAnimation.PlayerRollAnimation();
        }

        if (Input.GetKey(KeyCode.DownArrow))
        {
            playerJump.FastFall();
        }

        if (Input.GetButtonDown("Fire1"))
        {
            playerMeleeAttack.StartCombo();
            
            // attackIndex is read after StartCombo, so the animation follows the index the combo
            // leaves: 1 plays the first attack animation and 0 the second.
            if(playerMeleeAttack.attackIndex == 1 )
            {   
                playerAnimation.PlayerAttackAnimation1();
                SoundManager.Instance.Play("PlayerAttack");
            }else if(playerMeleeAttack.attackIndex == 0)
            {   
                playerAnimation.PlayerAttackAnimation2();
                SoundManager.Instance.Play("PlayerAttack");
            }

            
        }
        playerJump.HandleJump();



        // Keys A, S and D add note values 2, 1 and 3 to the music power and play the matching note
        // sound.
        if(Input.GetKeyDown(KeyCode.A)){
            musicpower.Addnotes(2);
            playerAnimation.PlayFluteAnimation();

            SoundManager.Instance.Play("RedNote");
        }
        if(Input.GetKeyDown(KeyCode.S)){
            musicpower.Addnotes(1);
            playerAnimation.PlayFluteAnimation();
            SoundManager.Instance.Play("BlueNote");
        }
        if(Input.GetKeyDown(KeyCode.D)){
            musicpower.Addnotes(3);
            playerAnimation.PlayFluteAnimation();
            SoundManager.Instance.Play("GreenNote");
        }
    }

    private void Move(float moveInputHorizontal)
    {
        playerAnimation.PlayerRunAnimation();
        Vector3 movement = new Vector3(moveInputHorizontal, 0f, 0f);
        // Only x comes from input, and y is kept so gravity and jumps are not overwritten. For
        // example, input 0.5 with moveSpeed 8 gives an x velocity of 4.
        rb.velocity = new Vector3(movement.x * moveSpeed, rb.velocity.y, rb.velocity.z);

        if (moveInputHorizontal > 0 && !facingRight)
        {
            Flip();
        }
        else if (moveInputHorizontal < 0 && facingRight)
        {
            Flip();
        }
    }

    private void Flip()
    {
        facingRight = !facingRight;
        Vector3 newScale = transform.localScale;
        // Negating the x scale mirrors the whole object, and the shooting point is turned 180
        // degrees about y so it points left when the player faces left.
        newScale.x *= -1;
        transform.localScale = newScale;
        if (facingRight){

            shootingPoint.transform.rotation = Quaternion.Euler(0f, 0f, 0f);

        }
        else{

        shootingPoint.transform.rotation = Quaternion.Euler(0f, 180f, 0f);}
    }

    private IEnumerator GoBackToMenu()
    {   
        yield return new WaitForSeconds(3f);

        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
        
        

    }
}
