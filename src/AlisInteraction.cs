/*
 * On the collect key, casts a 15-unit ray straight ahead from the camera found among this object's
 * children. If the first collider it hits is tagged "Item", it plays the collect sound, destroys
 * that object and loads the scene named "SampleScene". The editor draws the same ray in red once
 * Start has found the camera.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AlisInteraction : MonoBehaviour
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
        // The ray reports only the nearest collider, so an untagged object in front of an item
        // stops the pickup.
        if (Physics.Raycast(playerCamera.transform.position, playerCamera.transform.forward, out hit, 15f) && hit.collider.CompareTag("Item"))
        {
            Debug.Log("Item collected: " + hit.collider.gameObject.name);
            Collect.Play();
            Destroy(hit.collider.gameObject);
            ChangeScene("SampleScene");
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
