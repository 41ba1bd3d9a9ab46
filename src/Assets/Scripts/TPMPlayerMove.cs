/*
 * Moves the character along the camera's facing, applies gravity, and turns it toward the camera
 * while moving.
 */
using UnityEngine;

public class TPMPlayerMove : MonoBehaviour
{
    private CharacterController Controller;

    public float Speed;
    public Transform Cam;
    private Vector3 velocity;
    public float Gravity = 9.81f;

    void Start()
    {
        Controller = GetComponent<CharacterController>();
    }

    void Update()
    {
        float X = Input.GetAxis("Horizontal") * Speed * Time.deltaTime;
        float Z = Input.GetAxis("Vertical") * Speed * Time.deltaTime;

        Vector3 move = Cam.right * X + Cam.forward * Z;
        // Without this, camera pitch would tilt movement into the ground or air.
        move.y = 0;
        Controller.Move(move);

        if (!Controller.isGrounded)
        {
            velocity.y += Physics.gravity.y * Time.deltaTime;
        }
        else
        {
            // A small downward push keeps isGrounded true without fall speed building up.
            velocity.y = -2;
        }
        Controller.Move(velocity * Time.deltaTime);

        if (move.magnitude != 0)
        {

            transform.Rotate(Vector3.up * Input.GetAxis("Mouse X") * Cam.GetComponent<TPMCameraMove>().sensivity * Time.deltaTime);


            Quaternion targetRotation = Cam.rotation; 
            // Zeroing x and z keeps only yaw; Lerp normalizes the result.
            targetRotation.x = 0;  
            targetRotation.z = 0;  
            transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, 0.1f);  
        }
    }
}
