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
    /// Every scene change through here plays the click first, and leaves a paused or lost run's
    /// time scale behind.
    /// </summary>
    public void GoToScene(string sceneName)
    {
        AudioManager.instance.PlayAudio("btnClick");
        Time.timeScale = 1f;
        SceneManager.LoadScene(sceneName);
    }

    public void OpenURL(string url)
    {
        Application.OpenURL(url);
    }
}
