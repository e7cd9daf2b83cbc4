using UnityEngine;

public class Move : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // At 4 units/s while yawing 64°/s the object circles with a radius of about 3.6 units,
        // once every 5.6 s.
        transform.position = transform.position + transform.forward * Time.deltaTime * 4;
        transform.Rotate(Vector3.up * Time.deltaTime * 64);
    }
}
