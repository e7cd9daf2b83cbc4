/*
 * Moves a first-person character through a CharacterController each frame. The input axes give
 * horizontal velocity relative to the body's facing. Jump adds upward speed when grounded and off
 * cooldown, and gravity builds vertical speed while airborne. Mouse X turns the whole body, while
 * Mouse Y tilts only the camera within lookXLimit. ForcePosition and ForceRotation let other code
 * place the character directly.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class PlayerMovement : MonoBehaviour
{
    public Camera playerCamera;
    public AudioSource walkAudioSource;
    public AudioSource runAudioSource;
    public AudioSource jumpAudioSource;

    public float walkSpeed = 6f;
    public float runSpeed = 12f;
    public float jumpPower = 7f;
    public float gravity = 10f;
    public float lookSpeed = 2f;
    public float lookXLimit = 45f;

    public bool canMove = true;

    CharacterController characterController;
    Vector3 moveDirection = Vector3.zero;
    float rotationX = 0;
    float movementDirectionY;
    float lastJumpTime;

    public float jumpCooldown = 1f;

    void Start()
    {
        characterController = GetComponent<CharacterController>();
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        // Starting one cooldown in the past lets the first jump happen at once: at Time.time 0, 0
        // - (-1) = 1, which meets the 1-second cooldown.
        lastJumpTime = -jumpCooldown;
    }

    void Update()
    {
        Vector3 forward = transform.TransformDirection(Vector3.forward);
        Vector3 right = transform.TransformDirection(Vector3.right);

        bool isRunning = Input.GetKey(KeyCode.LeftShift);
        float curSpeedX = canMove ? (isRunning ? runSpeed : walkSpeed) * Input.GetAxis("Vertical") : 0;
        float curSpeedY = canMove ? (isRunning ? runSpeed : walkSpeed) * Input.GetAxis("Horizontal") : 0;

        // Last frame's vertical speed is saved here because the next line rebuilds moveDirection
        // from horizontal input only.
        movementDirectionY = moveDirection.y;
        moveDirection = (forward * curSpeedX) + (right * curSpeedY);

        // Jump with cooldown
        if (Input.GetButton("Jump") && canMove && characterController.isGrounded)
        {
            // Check if the cooldown has passed
            if (Time.time - lastJumpTime >= jumpCooldown)
            {
                moveDirection.y = jumpPower;
                lastJumpTime = Time.time;

                // Play the jump sound only if the cooldown has passed
                jumpAudioSource.Play();
            }
        }
        else
        {
            moveDirection.y = movementDirectionY;
        }

        // Apply gravity if not grounded
        if (!characterController.isGrounded)
        {
            // With gravity at 10 and 50 frames per second, vertical speed drops by 0.2 on each
            // airborne frame.
            moveDirection.y -= gravity * Time.deltaTime;
        }

        // Horizontal rotation for player movement
        transform.Rotate(Vector3.up * Input.GetAxis("Mouse X") * lookSpeed);

        // Vertical rotation for camera
        rotationX -= Input.GetAxis("Mouse Y") * lookSpeed;
        // Pitch is clamped to plus or minus lookXLimit, so the default of 45 allows looking 45
        // degrees up or down.
        rotationX = Mathf.Clamp(rotationX, -lookXLimit, lookXLimit);
        playerCamera.transform.localRotation = Quaternion.Euler(rotationX, 0, 0);

        // Move the character controller
        characterController.Move(moveDirection * Time.deltaTime);
    }

    public void ForcePosition(Vector3 position)
    {
        // The controller is switched off while the transform is set directly and switched back on
        // afterwards, so it does not act on the changed position.
        characterController.enabled = false;
        transform.position = position;
        characterController.enabled = true;
    }

    public void ForceRotation(Quaternion rotation)
    {
        characterController.enabled = false;
        transform.rotation = rotation;
        characterController.enabled = true;
    }
}
