/*
 * Menu button handlers that open the CowBarn scene or quit, plus a per-frame check that quits
 * while Escape is held on Android.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashCode : MonoBehaviour
{
    public void loadBarnScene()
    {
        SceneManager.LoadScene("CowBarn");
    }

    public void SplashLoad()
    {
        SceneManager.LoadScene("CowBarn");
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    void Update()
    {
        // Unity reports Android's back button as Escape.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.Quit();
            }
        }
    }
}
