using UnityEngine;

public class cameraRotate : MonoBehaviour
{
    public float sensitivity = -1f;
    private float x;
    private float y;
    private Vector3 rotate;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    void Update()
    {
        y = Input.GetAxis("Mouse X");
        x = Input.GetAxis("Mouse Y");

        // With the default sensitivity of -1, subtracting rotate adds Mouse X to yaw and takes
        // Mouse Y away from pitch.
        rotate = new Vector3(x, (y * sensitivity), 0);
        transform.eulerAngles = transform.eulerAngles - rotate;
    }
}
