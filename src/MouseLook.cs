using UnityEngine;

public class MouseLook : MonoBehaviour
{
    public float mouseSensitivity = 4f;

    public Transform playerBody;

    float xRotation = 0f;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    void Update()
    {
        // The mouse axes already give this frame's movement, so they are not scaled by frame time.
        float mouseX = Input.GetAxis("Mouse X") * mouseSensitivity;
        float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity;

        xRotation -= mouseY;
        // Pitch is limited to straight up and straight down, so the camera cannot flip over.
        xRotation = Mathf.Clamp(xRotation, -90f, 90f);

        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
        // Yaw turns the whole body and pitch turns only the camera.
        playerBody.Rotate(Vector3.up * mouseX);
    }
}
