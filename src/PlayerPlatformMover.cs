using UnityEngine;

public class PlayerPlatformMover : MonoBehaviour
{
    private Transform platformTransform;
    private Vector3 offset;

    // Start is called before the first frame update
    void Start()
    {
        // Assign the parent transform (the platform) and calculate the initial offset
        platformTransform = transform.parent;
        // The offset is fixed in world space at Start and a parent is required. Platform rotation
        // is not followed, and any other movement of this object is overwritten every frame.
        offset = transform.position - platformTransform.position;
    }

    void Update()
    {
        // Update the player's position to stay consistent with the platform's movement
        transform.position = platformTransform.position + offset;
    }
}
