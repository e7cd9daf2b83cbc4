using UnityEngine;


public class ObjectInteraction : MonoBehaviour
{
 

    private Animator anim;

    void Start()
    {
        // Get the Animator component attached to the GameObject
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        // Check for mouse click
        if (Input.GetButtonDown("Fire1"))
        {
            // Perform ray cast from the position of the mouse click
            RaycastHit hit;
            // GetMask returns 0 for a layer name the project does not define, and a zero mask
            // makes this cast hit nothing.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, LayerMask.GetMask("YourObjectLayer")))
            {
                Debug.Log("Ray hit: " + hit.collider.gameObject.name);

                // Check if the ray hits this object
                if (hit.collider.gameObject == this.gameObject)
                {
                    // Trigger the animation
                    anim.SetTrigger("StartAnimation");
                }
            }
        }
    }
}
