using UnityEngine;

public class Rotate : MonoBehaviour
{
    public Vector3 Angle = Vector3.one;
    // Update is called once per frame
    void Update()
    {
        // Degrees per second; the default Angle spins 24°/s about each axis.
        transform.Rotate(Angle * 24 * Time.deltaTime);
    }
}
