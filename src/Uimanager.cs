/*
 * Runs the in-level interface, whose buttons switch dialogs, time scale, weapons and scenes. The
 * level starts frozen until the mission statement is dismissed. Other code signals through the
 * PlayerPrefs flags "dead" and "levelComplete": Start clears them, and Update polls them to freeze
 * time and show the matching dialog. Leaving for the menu or the next level first tries a Unity
 * Ads video and otherwise an interstitial through Adds.instance.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Rendering;

public class Uimanager : MonoBehaviour {
    public GameObject DeadBlood, shotgun, shotgunshotBTN,pistol, pistolshotBTN,pistolReloadBTN,pistolbtn,shotgunbtn,Pauaudialog,LoadingDialog,CompleteDialog,MissionStatement;
    int i;
    AudioSource audiosource;
 
    // Use this for initialization
    void Start()
    {

        // Time stays frozen until missionok sets it back to 1.
        Time.timeScale = 0;
        audiosource = GetComponent<AudioSource>();

            if (PlayerPrefs.GetInt("music") == 1 )
        {
           
            audiosource.mute = true;
            

        }
     
        // Clears flags that may still be 1 from the last play of a level, so Update doesn't show
        // the death or complete dialog at once.
        PlayerPrefs.SetInt("dead", 0);
            PlayerPrefs.SetInt("levelComplete",0);


    }
    public void missionok()
    {
        MissionStatement.SetActive(false);
        Time.timeScale = 1;

    }
    public void pauseBtn()
        {

        

            Time.timeScale = 0;
            Pauaudialog.SetActive(true);
            
        }

    public void ResumeBtn()
    {
        Time.timeScale = 1;
        Pauaudialog.SetActive(false);

    }
    public void RestartBtn()
    {
        Application.LoadLevel("FirstPerson");
    }

    public void MainMenuBtn()
        {

        LoadingDialog.SetActive(true);
        if (Advertisement.IsReady())
        {

            Advertisement.Show("video", new ShowOptions() { resultCallback = HandleAdResult });
        }

        else

           Adds.instance.ShowAdmobInterstitialAd();

        Application.LoadLevel("MainMenu");


        }

    public void NextBtn()
    {

        if (Advertisement.IsReady())
            Advertisement.Show("video", new ShowOptions() { resultCallback = HandleAdResult });
        else
         Adds.instance.ShowAdmobInterstitialAd();


        // For example, Levelno 18 becomes 19, which fails the check below and wraps to 1, so
        // levels cycle from 1 to 18.
        PlayerPrefs.SetInt("Levelno",PlayerPrefs.GetInt("Levelno") + 1); 
        if(PlayerPrefs.GetInt("Levelno")>18)
        {
            PlayerPrefs.SetInt("Levelno", 1);
        }

        LoadingDialog.SetActive(true);
        Application.LoadLevel("FirstPerson");



    }
    private void HandleAdResult(ShowResult result)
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
    /// <summary>
    /// Each weapon switch hides its own button and the other weapon's objects and shows the other
    /// weapon's button, so only one weapon and its controls are visible.
    /// </summary>
    public void Pistolweapon()
    {
        pistolbtn.SetActive(false);
        shotgun.SetActive(false);
        shotgunshotBTN.SetActive(false);
        shotgunbtn.SetActive(true);
        pistol.SetActive(true);
        pistolshotBTN.SetActive(true);
        pistolReloadBTN.SetActive(true);
    }

    public void shotGunweapon()
    {
        shotgunbtn.SetActive(false);
       pistol.SetActive(false);
        pistolshotBTN.SetActive(false);
        pistolReloadBTN.SetActive(false);
        pistolbtn.SetActive(true);
        shotgun.SetActive(true);
        shotgunshotBTN.SetActive(true);

    }
    // Update is called once per frame
    void Update()
    {

       if(PlayerPrefs.GetInt("dead")==1)
        {
            Time.timeScale = 0;
            DeadBlood.SetActive(true);
            // Resetting the flag means this branch runs once for each death.
            PlayerPrefs.SetInt("dead", 0);
        }


        if (PlayerPrefs.GetInt("levelComplete") == 1)
        {
            Time.timeScale = 0;
            CompleteDialog.SetActive(true);
            // Unlock is raised to one past the finished level only when it isn't already higher;
            // for example, Levelno 3 with unlock 2 gives unlock 4. levelComplete is cleared only
            // inside this branch.
            if (PlayerPrefs.GetInt("unlock") <= PlayerPrefs.GetInt("Levelno"))
            {
                PlayerPrefs.SetInt("unlock", PlayerPrefs.GetInt("Levelno")+1);
                PlayerPrefs.SetInt("levelComplete", 0);
            }
           
        }
    }
}
