using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    
    public GameObject fadeout;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Click()
    {
        fadeout.SetActive(true);
        // The 2 s delay lets the fadeout play before build index 1 loads; EndScene is found by
        // name.
        Invoke("EndScene", 2f);  
    }

    public void EndScene()
    {
        SceneManager.LoadScene(1);
    }
}
