using UnityEngine;
using UnityEngine.SceneManagement;

public class NavigationController : MonoBehaviour
{
    public GameObject backPanel;

    public void MakeBlackOverlay()
    {
        Instantiate(backPanel);
    }

    /// <summary>
    /// Every scene change through here plays the click first.
    /// </summary>
    public void GoToScene(string sceneName)
    {
        AudioManager.instance.PlayAudio("btnClick");
        SceneManager.LoadScene(sceneName);
    }

    public void OpenURL(string aBit)
    {
        Application.OpenURL(aBit);
    }
}
