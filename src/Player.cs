/*
 * Drives a first-person CharacterController: each frame it checks the ground, picks the jump
 * multiplier, applies jump and gravity, and, while alive, starts a coroutine that applies
 * horizontal input 0.3 seconds later. Trigger contacts with tagged super kazoos set four flags
 * read by the slot, lava and water scripts. The first flag boosts jumps; the fourth loads the
 * Outro scene after a delay. LavaTrigger and WaterTrigger toggle isAlive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{

    [SerializeField] private float delayInSecondsWin = 2f;

    public CharacterController controller;

    public float speed = 12f;

    public float gravity = -9.81f;

    public float jumpHeight = 3f;

    [Header("GroundCheck")]
    public Transform groundCheck;

    public float groundDistance = 0.4f;

    public LayerMask groundMask;

    public bool isGrounded;

    Vector3 velocity;

    [Header("SuperKazoos")]

    public bool isSuper1Collected = false;
    public bool isSuper2Collected = false;
    public bool isSuper3Collected = false;
    public bool isSuper4Collected = false;

    [Header("SuperPowerTweak")]

    public float superJump = 3f;

    float jumpMultiplier;

    public bool isAlive;

    // Start is called before the first frame update
    void Start()
    {
        isAlive = true;
    }

    // Update is called once per frame
    void Update()
    {
        Grounded();
        PowerCheck();
        Movement();
        if (isAlive)
        {
            StartCoroutine(Controls());
        }
    }

    private void PowerCheck()
    {
        if (isSuper1Collected == true)
        {
            jumpMultiplier = superJump;
        }
        else
        {
            jumpMultiplier = 1f;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        SuperKazoos(other);
    }
    private void SuperKazoos(Collider other)
    {
        if (other.CompareTag("SuperKazoo1"))
        {
            isSuper1Collected = true;
        }

        if (other.CompareTag("SuperKazoo2"))
        {
            isSuper2Collected = true;
        }
        if (other.CompareTag("SuperKazoo3"))
        {
            isSuper3Collected = true;
        }

        if (other.CompareTag("SuperKazoo4"))
        {
            isSuper4Collected = true;
            // The Outro scene loads after delayInSecondsWin, 2 seconds by default.
            StartCoroutine(WaitAndLoadWin());
        }
    }

    IEnumerator WaitAndLoadWin()
    {
        yield return new WaitForSeconds(delayInSecondsWin);
        SceneManager.LoadScene("Outro");
    }

    private void Movement()
    {
        //jumping
        if (Input.GetButtonDown("Jump") && isGrounded)
        {
            // From v² = 2gh: jumpHeight 3, multiplier 1 and gravity -9.81 give sqrt(3 × 19.62) ≈
            // 7.67; with superJump 3 the height is 9, giving ≈ 13.29.
            velocity.y = Mathf.Sqrt(jumpHeight * jumpMultiplier * (-2f * gravity));
        }
        //physics
        velocity.y += gravity * Time.deltaTime;
        controller.Move(velocity * Time.deltaTime);
    }

    IEnumerator Controls()
    {
        // Input is read when this resumes, and one coroutine starts per alive frame, so several
        // run at once.
        yield return new WaitForSeconds (0.3f);
        //movment
        float x = Input.GetAxis("Horizontal");
        float z = Input.GetAxis("Vertical");

        Vector3 move = transform.right * x + transform.forward *z;

        controller.Move(move * speed * Time.deltaTime);
    }

    private void Grounded()
    {
        //calculating the ground
        isGrounded = Physics.CheckSphere(groundCheck.position, groundDistance, groundMask);

        if (isGrounded && velocity.y < 0)
        {
            // Swaps the accumulated fall speed for a fixed one while grounded, so it doesn't keep
            // growing.
            velocity.y = -9.81f;
        }
    }
}
