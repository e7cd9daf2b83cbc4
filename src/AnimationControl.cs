/*
 * Lets the player pause or resume this object's animation by pressing F while the mouse points at
 * it. Instead of switching at once, the Animator speed eases between 2 and 0 over one second. The
 * flag flips immediately, and a coroutine then moves the speed toward the matching target.
 */
using System.Collections;
using UnityEngine;

public class AnimationControl : MonoBehaviour
{
    public Animator animator;
    private bool isAnimationPlaying = true;

    void Start()
    {
        if (animator == null)
        {
            Debug.LogError("Animator reference is null. Drag and drop the object with the Animator component.");
            enabled = false; // Disable the script if the Animator reference is not set.
            return;
        }

        // Set initial animator speed based on animation state
        animator.speed = isAnimationPlaying ? 2f : 0f;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F) && IsLookingAtObject())
        {
            Debug.Log("F key pressed while looking at the object");
            ToggleAnimation();
        }
    }

    void ToggleAnimation()
    {
        isAnimationPlaying = !isAnimationPlaying;
        StartCoroutine(AnimateTransition(isAnimationPlaying));
    }

    IEnumerator AnimateTransition(bool targetState)
    {
        float targetSpeed = targetState ? 2f : 0f;
        float startSpeed = animator.speed;
        float duration = 1f;
        float elapsedTime = 0f;

        // Example: stopping from speed 2, at 0.5 s elapsed the speed is Lerp(2, 0, 0.5) = 1. The
        // exact target is set after the loop because the fraction on the last frame is below 1.
        while (elapsedTime < duration)
        {
            animator.speed = Mathf.Lerp(startSpeed, targetSpeed, elapsedTime / duration);
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        animator.speed = targetSpeed;

        Debug.Log(targetSpeed > 0f ? "Starting animation" : "Stopping animation");
    }

    private bool IsLookingAtObject()
    {
        RaycastHit hit;
        // The ray runs from the mouse position through the main camera with no distance limit, and
        // it counts only if the nearest collider belongs to this very GameObject.
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
        {
            return hit.collider.gameObject == this.gameObject;
        }
        return false;
    }
}
