/*
 * Counts items the player picks up with the collect key. A 15-unit ray from the child camera must
 * first hit a collider tagged "Item"; that plays the sound, destroys the object and adds one to
 * the count. Once two items have been taken, it loads the scene named in teleportSceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ItemCollector : MonoBehaviour
{
    public KeyCode collectKey = KeyCode.F;
    public string teleportSceneName = "Outro";

    private Camera playerCamera;
    public AudioSource Collect;
    private PlayerInteraction playerInteraction;
    /// <summary>
    /// Starts at zero on this component. Because the check below uses &gt;= 2, the second pickup
    /// triggers the scene load.
    /// </summary>
    private int collectedItems = 0;

    void Start()
    {
        playerCamera = GetComponentInChildren<Camera>();
        playerInteraction = GetComponent<PlayerInteraction>(); // Reference to PlayerInteraction
    }

    void Update()
    {
        if (Input.GetKeyDown(collectKey))
        {
            CollectItem();
        }
    }

    void CollectItem()
    {
        RaycastHit hit;
        if (Physics.Raycast(playerCamera.transform.position, playerCamera.transform.forward, out hit, 15f) && hit.collider.CompareTag("Item"))
        {
            collectedItems++;
            Debug.Log("Total items collected: " + collectedItems);
            Debug.Log("Item collected: " + hit.collider.gameObject.name);
            Collect.Play();
            Destroy(hit.collider.gameObject);

            // Check if all items are collected
            if (collectedItems >= 2)
            {
                // Load the teleport scene
                SceneManager.LoadScene(teleportSceneName);
            }
        }
    }

    void OnDrawGizmos()
    {
        if (playerCamera == null)
            return;

        Gizmos.color = Color.red;
        Gizmos.DrawRay(playerCamera.transform.position, playerCamera.transform.forward * 15f);
    }
}
