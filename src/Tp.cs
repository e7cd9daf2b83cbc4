/*
 * Teleports the player: when a collider tagged Player enters this trigger, its PlayerMovement is
 * moved to the position and rotation of teleportTo.
 */
using UnityEngine;

public class Tp : MonoBehaviour
{
    public GameObject teleportTo;

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.CompareTag("Player"))
        {
            Debug.Log(collision.name);
            PlayerMovement playercode = collision.GetComponent<PlayerMovement>();
            playercode.ForcePosition(teleportTo.transform.position);
            playercode.ForceRotation(teleportTo.transform.rotation);
        }
    }

}
