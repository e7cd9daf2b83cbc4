/*
 * Works the same way as the other collect scripts, but loads the scene named "MainAreaa". The
 * collect key fires a 15-unit ray from the child camera, and a first hit tagged "Item" plays the
 * sound, destroys the item and changes scene. The editor shows the ray in red once the camera is
 * found.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene1 : MonoBehaviour
{
    public KeyCode collectKey = KeyCode.F;

    private Camera playerCamera;
    public AudioSource Collect;

    void Start()
    {
        playerCamera = GetComponentInChildren<Camera>();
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
        // The ray reports only the nearest collider, so anything untagged in front of the item
        // blocks the pickup.
        if (Physics.Raycast(playerCamera.transform.position, playerCamera.transform.forward, out hit, 15f) && hit.collider.CompareTag("Item"))
        {
            Debug.Log("Item collected: " + hit.collider.gameObject.name);
            Collect.Play();
            Destroy(hit.collider.gameObject);
            ChangeScene("MainAreaa");
        }
    }

    void ChangeScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }

    void OnDrawGizmos()
    {
        if (playerCamera == null)
            return;

        Gizmos.color = Color.red;
        Gizmos.DrawRay(playerCamera.transform.position, playerCamera.transform.forward * 15f);
    }
}
