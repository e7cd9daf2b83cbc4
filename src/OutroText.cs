/*
 * Plays a scripted ending one line at a time. Start shows an opening line, and one second later
 * passtext shows a second line and sets progress to 1. After that, each Advance call shows the
 * line for the current step, turns on images at some steps and then increments progress. Near the
 * end, fadeout appears, the button is relabelled, and the last step quits.
 */
using UnityEngine;
using TMPro;

public class OutroText : MonoBehaviour
{
    public GameObject image1;
    public GameObject image2;
    public GameObject image3;
    public GameObject image4;
    public GameObject fadeout;
    public TMP_Text continueButtonText;

    public TextManager textmanager;
    /// <summary>
    /// Step counter read by Advance; as a float, the integer case labels match only exact whole
    /// values.
    /// </summary>
    public float progress;

    public void passtext()
    {
        textmanager.TextModifier(3f, "You actually made it");
        // Until this runs, progress stays at its default 0, which matches no case in Advance.
        progress = 1;
    }
    void Start()
    {
        textmanager.TextModifier(2f, "This is surprising");
        // Invoke looks up passtext by name, so renaming that method stops the sequence from
        // starting.
        Invoke("passtext", 1f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Advance()
    {
        switch (progress)
        {
            case 1:
                textmanager.TextModifier(4f, "YOUR EYES ADJUST TO THE DARKNESS WITHIN THE TENT AS YOU ONCE AGAIN FIND YOURSELF IN FRONT OF WHIMSY");
                break;
            case 2:
                textmanager.TextModifier(2f, "So you think you have the perfect joke then");
                break;
            case 3:
                textmanager.TextModifier(4f, "YOU PUT TOGETHER ALL THE CLUES IN YOUR MIND AND PREPARE YOURSELF");
                break;
            case 4:
                textmanager.TextModifier(4f, "YOU SPEAK THE COMBINED JOKE AND SEE WHIMSY GO SILENT");
                break;
            case 5:
                textmanager.TextModifier(3f, "That");
                break;
            case 6:
                textmanager.TextModifier(2f, "Is");
                break;
            case 7:
                textmanager.TextModifier(1f, "H-H-HAAA Hilarious");
                break;
            case 8:
                image2.SetActive(true);
                textmanager.TextModifier(4f, "WHIMSYS LAUGHTER IS CUT SHORT AS YOU SEE THE CHAINS ON THE MASK BEGINNING TO TIGHTEN");
                break;
            case 9:
                textmanager.TextModifier(1f, "Oh you have earned your place here most certainly");
                break;
            case 10:
                textmanager.TextModifier(4f, "THE TWISTED FROWN ON THE MASK IS PAINFULLY PULLED INTO A SMILE");
                break;
            case 11:
                image3.SetActive(true);
                textmanager.TextModifier(4f, "WITH A HORRID SNAP, THE MASK SPLITS IN TWO AND FALLS TO THE FLOOR");
                break;
            case 12:
                textmanager.TextModifier(4f, "YOU FEEL RELIEVED FOR A MOMENT, UNTIL YOU NOTICE THE CHAINS BEGIN TO STIR TO LIFE");
                break;
            case 13:
                image4.SetActive(true);
                textmanager.TextModifier(4f, "THE CHAINS QUICKLY WRAP AROUND YOU, BINDING YOU TO THE SAME PLACE WHERE WHIMSY HAD BEEN SAT");
                break;
            case 14:
                fadeout.SetActive(true);
                // The next Advance call (step 15) quits, so the button is relabelled here.
                continueButtonText.text = "Exit";
                break;
            case 15:
                Application.Quit();
                break;
        }

        // Runs after every case; past 15 no case matches, so later calls only keep counting.
        progress++;
    }
}
