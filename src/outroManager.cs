/*
 * Steps through an illustrated ending the same way as the intro. Each Continue call advances
 * progress from 0 to 6, turning on images 1 to 4 and 6 and changing the TMP text; step 4 changes
 * only the text. At 6 it shows the fade object and quits the application three seconds later
 * through Invoke.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class OutroManager : MonoBehaviour
{
    public GameObject image1;
    public GameObject image2;
    public GameObject image3;
    public GameObject image4;
    public GameObject image6;
    public GameObject fadeout;
    public TMP_Text introText;
    public float progress = 0f;

    public void Continue()
    {
        // Checking from 6 downward keeps each call to one step, because each block sets the value
        // that the block below it tests.
        if (progress == 6f)
        {
            fadeout.SetActive(true);
            // Each call made at 6 schedules another quit three seconds later. Application.Quit has
            // no effect when running inside the editor.
            Invoke("QuitGame", 3f);
        }

        if (progress == 5f)
        {
            image6.SetActive(true);
            introText.SetText("If someone like THAT can manage it, why can't you?");
            progress = 6f;
        }

        if (progress == 4f)
        {
            introText.SetText("Quite the embarassing blunder on my part, I will admit. Though it does raise the question...");
            progress = 5f;
        }

        if (progress == 3f)
        {
            image4.SetActive(true);
            introText.SetText("-and so, the mortal managed to escape the grasp of hell only slightly worse for wear.");
            progress = 4f;
        }

        if (progress == 2f)
        {
            image3.SetActive(true);
            introText.SetText("The demon's face vanished into the portal and the mortal reached out to touch the exit before working up the courage to step fully through.");
            progress = 3f;
        }

        if (progress == 1f)
        {
            image2.SetActive(true);
            introText.SetText("The devil appeared one final time to tell the man he had won, and that a deal was a deal.");
            progress = 2f;
        }

        if (progress == 0f)
        {
            image1.SetActive(true);
            introText.SetText("The mortal stood before the ancient portal, having braved hell's dangers and with all their body parts in hand");
            progress = 1f;
        }
    }

    public void QuitGame()
    {
        Debug.Log("QUIT!");
        Application.Quit();
    }

    public void PlayGame()
    {
        Debug.Log("START!");
        SceneManager.LoadScene(2);
    }
}
