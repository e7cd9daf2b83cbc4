/*
 * Shows an interact prompt while any collider on textMask is within textDistance of textTrigger,
 * and pages through two dialog objects with E while in range. Leaving the range hides everything
 * and resets the page to 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class interactionText: MonoBehaviour
{
    public Transform textTrigger;
    public float textDistance = 5;
    public LayerMask textMask;
    bool canInteract;
    public GameObject interactButton;
    public GameObject dialog1;
    public GameObject dialog2;
    public CharacterController controller;
    public float dialogProgression;

    void OnDrawGizmosSelected()
    {
        Gizmos.DrawWireSphere(textTrigger.position, textDistance);


    }

    // Update is called once per frame
    void Update()
    {



        canInteract = Physics.CheckSphere(textTrigger.position, textDistance, textMask);
        if (canInteract == true)
        {
            interactButton.SetActive(true);
        }
        else
        {
            // This log runs on every frame spent out of range.
            Debug.Log("NoInteract!");
            interactButton.SetActive(false);
            dialog1.SetActive(false);
            dialog2.SetActive(false);
            dialogProgression = 0;

        }

        if (Input.GetKeyDown(KeyCode.E) && canInteract == true)
        {
            // Presses cycle through three states: 0 shows dialog1, 1 swaps it for dialog2, and 2
            // hides dialog2 and sets -1 so that the increment returns to 0.
            if (dialogProgression == 0)
            {
                dialog1.SetActive(true);
            }

            if (dialogProgression == 1)
            {
                dialog1.SetActive(false);
                dialog2.SetActive(true);
            }

            if (dialogProgression == 2)
            {
                dialog2.SetActive(false);
                dialogProgression = -1;
            }

            Debug.Log("Interacted!");

            dialogProgression += 1;


        }

    }
}
