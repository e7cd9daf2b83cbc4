using UnityEngine;

public class MouseLocking : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Cursor state persists across scene loads, so this undoes the lock set by PlayerMovement
        // and cameraRotate.
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

   
}
