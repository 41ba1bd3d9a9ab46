/*
 * Orbits the camera around lookAt from mouse input after every Update, pulling it closer when
 * geometry blocks the view.
 */
using UnityEngine;

public class TPMCameraMove : MonoBehaviour
{
    private const float YMin = 0.0f;
    private const float YMax = 50.0f;

    public Transform lookAt;
    public Transform Player;

    private float currentX;
    private float currentY;

    public float distance = 10.0f;
    public float sensivity = 4.0f;  
    public LayerMask collisionLayer;

    void LateUpdate()
    {
        currentX += Input.GetAxis("Mouse X") * sensivity * Time.deltaTime;
        currentY += Input.GetAxis("Mouse Y") * sensivity * Time.deltaTime;

        // Keeps pitch within 0 to 50 degrees, so the camera never drops below the target.
        currentY = Mathf.Clamp(currentY, YMin, YMax);

        Vector3 dir = new Vector3(0, 0, -distance);
        Quaternion rotation = Quaternion.Euler(currentY, currentX, 0);
        Vector3 desiredPosition = lookAt.position + rotation * dir;

       
        // A hit on collisionLayer within distance moves the camera to the hit point, in front of
        // the obstacle.
        if (Physics.Raycast(lookAt.position, (desiredPosition - lookAt.position), out RaycastHit hit, distance, collisionLayer))
        {
          
            desiredPosition = hit.point;
        }

        transform.position = desiredPosition;
        transform.LookAt(lookAt.position);
    }
}
