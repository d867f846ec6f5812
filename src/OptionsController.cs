/*
 * Runs the options screen: two toggles for music and sound, each stored in GameManager and saved
 * to PlayerPrefs as 1 or 0, with the button sprites redrawn from the flags after every change.
 * Start fills the about text's version placeholder from the application version.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsController : MonoBehaviour
{
    public NavigationController nc;

    [Header("Buttons")]
    public Button musicBtn;
    public Button soundBtn;

    [Header("Graphic Images")]
    public Sprite musicOn;
    public Sprite musicOff;
    public Sprite soundOn;
    public Sprite soundOff;

    public Text aboutText;

    void Start()
    {
        UpdateButtons();
        aboutText.text = aboutText.text.Replace("<versionNumber>", Application.version);
    }

    void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            nc.GoToScene("MainMenu");
        }
    }

    /// <summary>
    /// Sprites follow the flags, so this is called after every toggle to keep the buttons and
    /// settings in step.
    /// </summary>
    void UpdateButtons()
    {

        if (GameManager.instance.optionsMusic)
        {
            musicBtn.image.sprite = musicOn;
        }
        else
        {
            musicBtn.image.sprite = musicOff;
        }

        if (GameManager.instance.optionsSound)
        {
            soundBtn.image.sprite = soundOn;
        }
        else
        {
            soundBtn.image.sprite = soundOff;
        }
    }

    public void ChangeMusic()
    {
        GameManager.instance.optionsMusic = !GameManager.instance.optionsMusic;
        PlayerPrefs.SetInt("optionsMusic", (GameManager.instance.optionsMusic ? 1 : 0));
        UpdateButtons();
        // Only music has an immediate effect: turning it on starts the music1 clip and turning it
        // off stops the shared audio source; the sound flag is only stored.
        if (GameManager.instance.optionsMusic)
        {
            AudioManager.instance.PlayAudio("music1");
        }
        else
        {
            AudioManager.instance.audioSource.Stop();
        }
    }

    public void ChangeSound()
    {
        GameManager.instance.optionsSound = !GameManager.instance.optionsSound;
        PlayerPrefs.SetInt("optionsSound", GameManager.instance.optionsSound ? 1 : 0);
        UpdateButtons();
    }
}
