/*
 * Drives the main menu: a story paragraph is revealed a few characters at a time in the Text box
 * until a click or Play stops it. Buttons open or close the settings and quit panels, toggle the
 * music and sound options stored in PlayerPrefs, open store pages or a mail draft, and load the
 * GunSelection scene. Start reads the stored "music" and "Sound" keys to pick which toggle buttons
 * show and whether the menu's AudioSource is muted, and the toggle handlers write the same keys
 * back. The static textmission and textcheck flags are shared by all instances and keep their
 * values across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

public class MainMenus : MonoBehaviour
{
    /// <summary>
    /// Prefix of fullText recomputed each frame by Update; GetWords copies it into textBox.
    /// </summary>
    public string textShownOnScreen;
    public Text textBox;
    /// <summary>
    /// Seconds of reveal so far; multiplied by wordsPerSecond it becomes the count passed to
    /// GetWords.
    /// </summary>
    private float timeElapsed = 0.0f;
    public string fullText = "Terror broke all across the country after the rebels toppled the government. All that is left standing is a group of elite soldiers trying to restore order bit by bit. Your job is to free hostages from the terrorist strong hold and neutralise all threats.";
    public float wordsPerSecond = 5;
    public GameObject musicoffbtn;
    public GameObject musiconbtn;
    public GameObject soundoffbtn;
    public GameObject soundonbtn;
    public GameObject QuitDialog;
    public GameObject SettingPanel;
    public AudioClip tapSound;
    /// <summary>
    /// Fetched once in Start and muted or unmuted by the music toggles.
    /// </summary>
    AudioSource audiosource;
    public static bool textmission;
    public static bool textcheck;

    /// <summary>
    /// The loop lowers the count by one per character, so the result is the first ceil(wordCount) -
    /// 1 characters: with 2.5 the count goes 1.5, 0.5, -0.5 and Substring(0, 2) is returned. A
    /// count of 0 or less gives an empty string, and a count beyond the text's length returns the
    /// whole text.
    /// </summary>
    string GetWords(string text, float wordCount)
    {
        float wordstoshow = wordCount;
        for (int i = 0; i < text.Length; i++)
        {
            wordstoshow--;
            // Shows the prefix from the previous call, because Update assigns the new result to
            // textShownOnScreen only after this method returns.
            textBox.text = textShownOnScreen;
            if (wordstoshow <= 0)
            {

                return text.Substring(0, i);
            }
        }

        return text;
    }

    // Use this for initialization
    void Start()
    {
        // Resets time scale and global audio so the menu runs at normal speed with sound even if
        // an earlier scene paused them.
        Time.timeScale = 1;
        AudioListener.pause = false;
        AudioListener.volume = 1;
        audiosource = GetComponent<AudioSource>();

        // A stored 1 means music is off: the off button shows and the source is muted; a missing
        // key reads as 0 and leaves the scene defaults.
        if (PlayerPrefs.GetInt("music") == 1)
        {
            musicoffbtn.SetActive(true);
            musiconbtn.SetActive(false);
            audiosource.mute = true;
        }

        // Sound 1 only swaps the toggle buttons; nothing in this class changes audio output for
        // it.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {

            soundoffbtn.SetActive(true);
            soundonbtn.SetActive(false);

        }
    }
    /// <summary>
    /// Only logs the ad outcome; no reward or other state follows from it.
    /// </summary>
    void HandleAdResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("finished");
                break;
            case ShowResult.Skipped:
                Debug.Log("Skipped");
                break;
            case ShowResult.Failed:
                Debug.Log("Failed");
                break;
                
        }
    }

    // Update is called once per frame
    void Update()
    {
        
        // While textcheck is false, a click ends the reveal by setting textmission and showing the
        // whole paragraph at once.
        if (Input.GetMouseButtonDown(0) && textcheck==false)
        {
            textmission = true;
            textBox.text = "Terror broke all across the country after the rebels toppled the government. All that is left standing is a group of elite soldiers trying to restore order bit by bit. Your job is to free hostages from the terrorist strong hold and neutralise all threats.";
        }

        // Example: at 5 per second, after 2 s the count is 10, so 9 characters show.
        if (textmission == false)
        {
            timeElapsed += Time.deltaTime;
            textShownOnScreen = GetWords(fullText, timeElapsed * wordsPerSecond);
        }
    }

    public void settingdialog()
    {
        // Each tap adds another AudioSource to this object and then plays the clip on whichever
        // one GetComponent returns; the other button handlers repeat this pair.
        gameObject.AddComponent<AudioSource> ();
        gameObject.GetComponent<AudioSource> ().PlayOneShot (tapSound);
        SettingPanel.SetActive(true);
    }

    public void settingquit()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        SettingPanel.SetActive(false);

    }

    public void Play()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        // Setting both static flags turns off the reveal and the click shortcut for the rest of
        // the run, including later loads of this menu.
        textmission = true;
        textcheck = true;
        Application.LoadLevel("GunSelection");
    }
    /// <summary>
    /// Loads the next scene with no tap sound and leaves the static flags unchanged.
    /// </summary>
    public void MissionSkip()
    {
        Application.LoadLevel("GunSelection");
    }

    public void rateUs()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.ElmeVex.commando.real.army.sniperfury.tankfury.gun.fighter.shooter.unknown.battle.callofwar.ww2");
    }

    /// <summary>
    /// Stores 0 and shows the on button; SoundOn below mirrors it by storing 1.
    /// </summary>
    public void SoundOff()
    {
        gameObject.AddComponent<AudioSource> ();
        gameObject.GetComponent<AudioSource> ().PlayOneShot (tapSound);
        PlayerPrefs.SetInt("Sound", 0);
        soundoffbtn.SetActive(false);
        soundonbtn.SetActive(true);
    }

    public void SoundOn()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        PlayerPrefs.SetInt("Sound", 1);
        soundoffbtn.SetActive(true);
        soundonbtn.SetActive(false);
    }

    /// <summary>
    /// Unmutes the menu music and stores 0, which Start here and in ModeSelection read as music on.
    /// </summary>
    public void MusicOff()
    {
        gameObject.AddComponent<AudioSource> ();
        gameObject.GetComponent<AudioSource> ().PlayOneShot (tapSound);
        audiosource.mute = false;
        PlayerPrefs.SetInt("music", 0);
        musicoffbtn.SetActive(false);
        musiconbtn.SetActive(true);
    }

    /// <summary>
    /// Mutes the menu music and stores 1, the value Start treats as music off on the next load.
    /// </summary>
    public void MusicOn()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        audiosource.mute = true;

        PlayerPrefs.SetInt("music", 1);
        musicoffbtn.SetActive(true);
        musiconbtn.SetActive(false);
    }

    /// <summary>
    /// Only opens the confirmation dialog; QuitYes exits the application and QuitNo closes the
    /// dialog.
    /// </summary>
    public void Quit()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        QuitDialog.SetActive(true);
    }

    public void QuitYes()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        Application.Quit();
    }

    public void QuitNo()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        QuitDialog.SetActive(false);
    }

    /// <summary>
    /// Opens a mail draft whose subject and body are escaped, with the device model and OS added
    /// below a divider line.
    /// </summary>
    public void EmailUs()
    {
        string email = "feedback@studio.example";
        string subject = MyEscapeURL("FEEDBACK/SUGGESTION");
        string body = MyEscapeURL("Please Enter your message here" + "\n"
            + "\n" + "\n" + "________" + "\n" + "\n" +
            "Please Do Not Modify This" + "\n" + "\n" + "Model: " +
            SystemInfo.deviceModel + "\n" + "\n" + "OS: " + SystemInfo.operatingSystem + "\n" + "\n" + "________");

        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }
    string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }


    public void MoreGames()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.ElmeVex.SpecialForcesGroup.missions");
    }
}
