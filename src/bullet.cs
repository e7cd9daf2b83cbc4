/*
 * Removes the bullet on its first collision with anything.
 */
using UnityEngine;

public class bullet : MonoBehaviour
{
    void OnCollisionEnter(Collision collision){
        Destroy(gameObject);
    }
}
