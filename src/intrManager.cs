/*
 * Steps through an illustrated intro. Each Continue call turns on the next image, replaces the TMP
 * text and advances progress by one, from 0 to 6. At 6 it turns on the fade object and, three
 * seconds later through Invoke, loads the scene at build index 2. QuitGame closes the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class IntrManager : MonoBehaviour
{
    public GameObject image1;
    public GameObject image2;
    public GameObject image3;
    public GameObject image4;
    public GameObject image5;
    public GameObject image6;
    public GameObject fadeout;
    public TMP_Text introText;
    public float progress = 0f;

    public void Continue()
    {
        // The checks run from 6 downward so that each call advances only one step. In ascending
        // order, the value set by one block would satisfy the next, and a single call would run
        // every step.
        if (progress == 6f)
        {
            fadeout.SetActive(true);
            // PlayGame is called by name, so renaming it breaks the delayed load.
            Invoke("PlayGame", 3f);
        }

        if (progress == 5f)
        {
            image6.SetActive(true);
            introText.SetText("The human barely had the time to react as he was dragged into hell by the demon's magic.");
            progress = 6f;
        }

        if (progress == 4f)
        {
            image5.SetActive(true);
            introText.SetText("With another motion, the devil cast a wicked spell upon the human. His flesh tore itself free from his body leaving him but a husk.");
            progress = 5f;
        }

        if (progress == 3f)
        {
            image4.SetActive(true);
            introText.SetText("The human gladly signed the document, but forgot one crucial detail. The devil never plays fair.");
            progress = 4f;
        }

        if (progress == 2f)
        {
            image3.SetActive(true);
            introText.SetText("With a snap of his fingers, a contract appeared in his hand. One that offered a second chance at life if the human could spend a day in hell and remain in one piece.");
            progress = 3f;
        }

        if (progress == 1f)
        {
            image2.SetActive(true);
            introText.SetText("The devil pondered the man's plea for life, tapping a twisted claw on the desk as they did so");
            progress = 2f;
        }

        if (progress == 0f)
        {
            image1.SetActive(true);
            introText.SetText("It all began when a foolish mortal that when faced with death, attempted to barter with the devil");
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
