using UnityEngine;
using UnityEngine.SceneManagement;

public class PortalInteract : MonoBehaviour
{
    public Transform textTrigger;
    public float textDistance = 5f;
    public LayerMask textMask;
    bool canInteractPortal;
    public GameObject interactButton;
    public GameObject dialog1;
    public GameObject dialog2;
    public CharacterController controller;
    public float dialogProgression = 0;
    private void OnDrawGizmosSelected()
    {
        Gizmos.DrawWireSphere(textTrigger.position, textDistance);
    }

    void Update()
    {
        // Checked every frame, so stepping out of the sphere at any point hides both dialogs and
        // restarts at the first.
        canInteractPortal = Physics.CheckSphere(textTrigger.position, textDistance, textMask);
        if (canInteractPortal == true)
        {
            interactButton.SetActive(true);
        }
        else //triggers when player leaves area
        {
            Debug.Log("NoInteract!");
            // sets text to false
            interactButton.SetActive(false);
            //resets dialog and progress
            dialog1.SetActive(false);
            dialog2.SetActive(false);
            dialogProgression = 0;
        }

        // At most one branch below runs per press, because the counter only changes after them.
        if (Input.GetKeyDown(KeyCode.E) &&(canInteractPortal == true))
        {
            if (dialogProgression == 0) //nothing has happened yet and will bring up first dialog
            {
                dialog1.SetActive(true);
            }
            if (dialogProgression == 1) //after first dialog, this will trigger second dialog
            {
                dialog1.SetActive(false);
                dialog2.SetActive(true);
            }
            if (dialogProgression == 2) //after second dialog, level resets and new dialog is false, ready to move to next level
            {
                dialog2.SetActive(false);
                // Set to -1 so the increment below leaves it at 0, not 3.
                dialogProgression = -1;
                // Loads the scene that follows this one in the build order.
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
            }
            Debug.Log("Interacted!");
            dialogProgression += 1;
        }
    }
}
