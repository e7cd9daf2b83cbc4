using UnityEngine;

public class InteractableObjects : MonoBehaviour
{
    // Public field to set the destination scene name in the Inspector
    public string destinationScene = "MainAreaa";

    /// <summary>
    /// Only logs; nothing here loads destinationScene, which is read through GetDestinationScene.
    /// </summary>
    public void Interact()
    {
        Debug.Log("Interacting with " + gameObject.name);
    }

    // Public method to get the destination scene name
    public string GetDestinationScene()
    {
        return destinationScene;
    }
}
