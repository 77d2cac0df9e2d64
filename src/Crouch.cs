/*
 * Toggles crouching with a key by setting the CharacterController to a fixed height, and restores
 * the height Start recorded on toggle-off or jump. A sphere above the head sets cantStandup after
 * the key handling, so each key press acts on the previous frame's result. While blocked, the key
 * can only enter a crouch and jump cannot cancel it. Changing the height also shifts groundCheck
 * by one unit: up on crouch, down on standing.
 */
using UnityEngine;

public class Crouch : MonoBehaviour
{
    public KeyCode crouchKey = KeyCode.LeftControl;
    private CharacterController m_CharacterController;
    public Transform groundCheck;
    
    [SerializeField] private float m_CrouchHeight = 1f;

    public KeyCode JumpKey = KeyCode.Space;
    public bool m_Crouch;
    private float m_OriginalHeight;
    public Transform standupCheck;
    public float headDistance = 0.5f;
    public LayerMask headMask;

    public bool cantStandup;
    private void Start()
    {
        m_CharacterController = GetComponent<CharacterController>();
        m_OriginalHeight = m_CharacterController.height;
    }

    void Update()
    {
        if (Input.GetKeyDown(crouchKey) && cantStandup == false)
        {
            m_Crouch = !m_Crouch;
            CheckCrouch();
        }
        if (Input.GetKeyDown(crouchKey) && cantStandup && m_Crouch == false)
        {
            m_Crouch = !m_Crouch;
            CheckCrouch();
        }
        if (Input.GetKeyDown(JumpKey))
        {
            if (cantStandup == false)
            {
                CancelCrouch();
            }
        }
        CheckStandup();
    }

    void CheckStandup()
    {
       cantStandup = Physics.CheckSphere(standupCheck.position, headDistance, headMask);
    }

    void CheckCrouch()
    {
        if (m_Crouch == true)
        {
            m_CharacterController.height = m_CrouchHeight;
            // Translate works in groundCheck's local space, because Space.Self is its default.
            groundCheck.transform.Translate(0f,1f,0f);
        }
        else if (m_Crouch == false)
        {
            m_CharacterController.height = m_OriginalHeight;
            groundCheck.transform.Translate(0f, -1f, 0f);
        }
    }
    void CancelCrouch()
    {
        if (m_Crouch == true)
        {
            groundCheck.transform.Translate(0f, -1f, 0f);
        }
        m_Crouch = false;
        m_CharacterController.height = m_OriginalHeight;
    }
}
