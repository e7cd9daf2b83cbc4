/*
 * Pressing the collect key casts a 15-unit ray ahead from the child camera. A first hit tagged
 * "Item" plays the collect sound, destroys that object and loads the scene named "MainAreaa". The
 * editor draws the ray in red once Start has set the camera.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class JiansInteraction : MonoBehaviour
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
        // The ray reports only the nearest collider, so an untagged object in front of the item
        // prevents the pickup.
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
