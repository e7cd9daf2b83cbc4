/*
 * Lets the player press E to interact with whatever the PlayerMovement camera on the same object
 * is facing. A ray from that camera is limited to interactionRange and the interactableLayer mask.
 * It must hit a collider whose own GameObject carries InteractableObjects, and that object's
 * Interact method is then called. Hits without that component are only logged.
 */
using UnityEngine;

public class PlayerInteraction : MonoBehaviour
{
    public float interactionRange = 10f;
    public LayerMask interactableLayer;
    private PlayerMovement playerMovement;

    void Start()
    {
        playerMovement = GetComponent<PlayerMovement>();
    }

    void Update()
    {
        // Needs a PlayerMovement on this GameObject, and the camera check skips the ray while no
        // camera is assigned.
        if (Input.GetKeyDown(KeyCode.E) && playerMovement.playerCamera != null)
        {
            TryInteract();
        }
    }

    void TryInteract()
    {
        Debug.Log("Trying to interact...");

        RaycastHit hit;

        if (Physics.Raycast(playerMovement.playerCamera.transform.position, playerMovement.playerCamera.transform.forward, out hit, interactionRange, interactableLayer))
        {
            Debug.Log("Hit object: " + hit.collider.gameObject.name);

            InteractableObjects interactable = hit.collider.GetComponent<InteractableObjects>();

            if (interactable != null)
            {
                Debug.Log("Interacting with: " + hit.collider.gameObject.name);
                interactable.Interact();
            }
        }
    }

    private void OnDrawGizmosSelected()
    {
        if (playerMovement != null && playerMovement.playerCamera != null)
        {
            Gizmos.color = Color.yellow;
            Gizmos.DrawRay(playerMovement.playerCamera.transform.position, playerMovement.playerCamera.transform.forward * 4f);
        }
    }
}
