/*
 * Runs a scripted intro dialogue through TextManager.TextModifier, which is passed a number and
 * the text for each line. Start shows an opening line, and two seconds later passtext shows a
 * second line and sets progress to 1. From then on, each Advance call shows the line for the
 * current step, turns on images or the fade object at some steps, and increments progress. At step
 * 21 it loads the scene at build index 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroText : MonoBehaviour
{
    public GameObject image1;
    public GameObject image2;
    public GameObject image3;
    public GameObject image4;
    public GameObject fadeout;
    public TextManager textmanager;
    /// <summary>
    /// Step counter read by Advance. Whole values from 1 to 21 select lines, and any other value
    /// matches no case and is only incremented.
    /// </summary>
    public float progress = 0f;

    /// <summary>
    /// Called by name through Invoke in Start, so renaming it breaks the delayed call.
    /// </summary>
    public void passtext()
    {
        textmanager.TextModifier(1f, "Wake Up");
        // This also resets progress if Advance was called during the first two seconds. For
        // example, a call at 0 finds no case and only counts up to 1.
        progress = 1;
    }
    // Start is called before the first frame update
    void Start()
    {
        textmanager.TextModifier(2f, "HEY YOU AWAKE?");

        Invoke("passtext", 2f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Advance()
    {
        // The switch uses the value from before the increment at the end. So a call at 1 shows the
        // first scene description and leaves progress at 2.
        switch (progress)
        {
            case 1:
                textmanager.TextModifier(4f, "YOU BLINK YOUR EYES OPEN. A CHILL RUNS THROUGH THE AIR AS YOU FIND YOURSELF FACE TO FACE WITH A STRANGE MASKED FIGURE");
            break;
            case 2:
                textmanager.TextModifier(2f, "Good I was starting to think you had given up");
            break;
            case 3:
                textmanager.TextModifier(1f, "Welcome to Whimsy World my friend");
            break;
            case 4:
                textmanager.TextModifier(1f, "A name known across the lands and beloved by all");
            break;
            case 5:
                textmanager.TextModifier(3f, "Well It was at one point at least");
            break;

            case 6:
                image2.SetActive(true);
                textmanager.TextModifier(4f, "YOU TRY TO MOVE BUT QUICKLY TAKE NOTICE OF THE METAL CHAINS AROUND YOUR WRISTS");
            break;
            case 7:
                textmanager.TextModifier(3f, "Please dont try to run");
            break;
            case 8:
                textmanager.TextModifier(2f, "Not many people get a chance like this");
            break;
            case 9:
                textmanager.TextModifier(1f, "Im Whimsy the clown The mascot of this place");
            break;
            case 10:
                textmanager.TextModifier(2f, "Now you have the chance to inherit this here carnival all for yourself");
            break;

            case 11:
                textmanager.TextModifier(1f, "All you have to do is think of a joke good enough to make me laugh");
            break;
            case 12:
                textmanager.TextModifier(1f, "Easy as pie");
            break;
            case 13:
                textmanager.TextModifier(2f, "and for what happens if you fail");
            break;
            case 14:
                textmanager.TextModifier(3f, "Well try not to worry about that just yet");
            break;
            case 15:
                textmanager.TextModifier(1f, "Try to enjoy the attractions");
            break;

            case 16:
                textmanager.TextModifier(2f, "While you can at least");
                image3.SetActive(true);
                break;
            case 17:
                textmanager.TextModifier(4f, "YOU FEEL THE CHAINS HOLDING YOU ALOFT BEGIN TO GIVE WAY AS SOON AS WHIMSY STOPS TALKING");
            break;
            case 18:
                image4.SetActive(true);
                textmanager.TextModifier(4f, "THEY SNAP OPEN, SUDDENLY SENDING YOU PLUMMETING INTO THE DEEP DARK DEPTHS BELOW");
            break;
            case 19:
                image4.SetActive(true);
                textmanager.TextModifier(4f, "YOU FALL CONTINUOUSLY THROUGH THE ENDLESS PITCH BLACK"); 
            break;
            case 20:
                fadeout.SetActive(true);
                textmanager.TextModifier(4f, "JUST AS IT SEEMS THE FALL MAY NEVER END  YOU LAND WITH A HEAVY THUD AND PASS OUT");
            break;
            case 21:
                // Which scene loads depends on the scene order in the build settings.
                SceneManager.LoadScene(2); //proceed to credits or start game
            break;
        }
        progress++;
    }
}
