using UnityEngine;
using TMPro;

public class TextManager : MonoBehaviour
{
    public TMP_Text dialogueText;
    // The faces that the first number of TextModifier names: 1 cheerful, 2 plain, 3 gloomy, and 4 the
    // narration.
    public GameObject face1;
    public GameObject face2;
    public GameObject face3;
    public GameObject face4;

    public void TextModifier(float face, string line)
    {
        dialogueText.text = line;
        face1.SetActive(face == 1f);
        face2.SetActive(face == 2f);
        face3.SetActive(face == 3f);
        face4.SetActive(face == 4f);
    }
}
