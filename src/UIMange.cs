/*
 * Runs the in-level HUD and flow: it shows the weapon chosen by the "vehicle" preference, swaps
 * rifle and pistol, drives the sniper scope zoom, and handles the pause, quit, failure, completion
 * and ad buttons. Awake and switchweapon write the "firerate" preference that raycasthitt compares
 * against each enemy's hit count. Update polls for remaining objects tagged Enemy and calls
 * Levelcomplete, which unlocks the next level, pays 200 once and freezes time 2 s later. gameover
 * freezes and mutes the level, and a finished rewarded video runs Rewardvideo to resume it.
 * raycasthitt reads the static completecheck to decide whether a shot door opens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UIMange : MonoBehaviour
{



    
    
    
    public GameObject Massage;
    public GameObject pistol;
    public GameObject pistolUI;
    /// <summary>
    /// Indexed by the "vehicle" preference, so the stored value must be a valid index into both
    /// Rifile and RifileUI, and the two arrays must line up.
    /// </summary>
    public GameObject[] Rifile;
    public GameObject[] RifileUI;
    public GameObject CompleteDialog;
    public Text misionstatement;
    public GameObject MisionstatmentDialog;
    public GameObject QuitDialog;
    public GameObject FailedDialog;
    public GameObject PauseDialog;
    public GameObject LoadingDialog;
    public GameObject scope;
    public GameObject ScopeCamera;
    public GameObject scopeinbtn;
    public GameObject scopeinbtn2;
    public GameObject scopeoutbtn;
    public GameObject scopeoutbtn2;
    public Camera MainCamera;
    public GameObject actioncam;
    public GameObject scroller;
    public GameObject sniperguns;
    public GameObject sniperguns2;

    public int count;


    public AudioClip tapSound;
    public AudioClip weaponSwitch;
    public AudioClip gameCompleteSound;


    public GameObject scopenas;
  
    int value;
    Scrollbar bar;
    /// <summary>
    /// Counts switchweapon taps: 1 means the pistol is out, and reaching 2 brings the rifle back
    /// and resets the count to 0.
    /// </summary>
    int weaponswitch;
    int rep;
    bool payment;
    Image fillImg;
    /// <summary>
    /// Set by Rewardvideo; Gameoverwait skips its freeze while it is true, and rewardwait clears
    /// it.
    /// </summary>
    bool rewardcheck;

    /// <summary>
    /// Static, so it keeps its value across scene loads; Start clears it. In mode 0, Update sets it
    /// once no Enemy remains, and raycasthitt then lets a shot open a DoorOpen object instead of
    /// showing the message panel.
    /// </summary>
    public static bool completecheck;



    public void MessagePanel()
    {
        Massage.SetActive(true);
    }

    public void MessageOkBTN()
    {
        Massage.SetActive(false);
    }

    void Awake()
    {
        AudioListener.volume = 1;

        Rifile[PlayerPrefs.GetInt("vehicle")].SetActive(true);
        RifileUI[PlayerPrefs.GetInt("vehicle")].SetActive(true);


        // firerate is the number of hits an enemy takes before raycasthitt swaps it for a ragdoll:
        // 3 with rifle 0, and 1 with any other rifle.
        if (PlayerPrefs.GetInt("vehicle") == 0)
        {

            PlayerPrefs.SetInt("firerate", 3);

        }
        else
        { 
            
            PlayerPrefs.SetInt("firerate", 1);

        }



    }




    /// <summary>
    /// Alternates weapons on each call: the first tap hides the rifle and shows the pistol with a
    /// 3-hit fire rate, and the second restores the rifle and its fire rate and resets the counter.
    /// </summary>
    public void switchweapon()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(weaponSwitch);
        weaponswitch++;

        switch (weaponswitch)
        {
            case 1:
                Rifile[PlayerPrefs.GetInt("vehicle")].SetActive(false);
                RifileUI[PlayerPrefs.GetInt("vehicle")].SetActive(false);
                pistol.SetActive(true);
                pistolUI.SetActive(true);



                PlayerPrefs.SetInt("firerate", 3);


                break;

            case 2:
                pistol.SetActive(false);
                pistolUI.SetActive(false);
                Rifile[PlayerPrefs.GetInt("vehicle")].SetActive(true);
                RifileUI[PlayerPrefs.GetInt("vehicle")].SetActive(true);

                weaponswitch = 0;
                if (PlayerPrefs.GetInt("vehicle") == 0)
                {

                    PlayerPrefs.SetInt("firerate", 3);

                }
                else
                {

                    PlayerPrefs.SetInt("firerate", 1);

                }

                break;



        }


    }




    // Use this for initialization
    void Start()
    {
        
        // completecheck would otherwise keep its value from the previous level, and timeScale is
        // global, so it may still be 0 after a pause, failure or completion in the last scene.
        completecheck = false;
        Time.timeScale = 1;
        



    }


    public void misionOk()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        MisionstatmentDialog.SetActive(false);
    }


  /// <summary>
  /// Invoked 2 s after Levelcomplete, so the completion sound and dialog start before time stops.
  /// </summary>
  void levelcomwait()
    {
        Time.timeScale = 0;

    }


    public void  Levelcomplete()
    {
        Adds.instance.ShowAdmobInterstitialAd();
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(gameCompleteSound);
        
        // Moves the unlock mark only forward: with Levelno 3 and unlock 3 it becomes 4, while an
        // unlock of 5 stays 5.
        if(PlayerPrefs.GetInt("unlock")<=PlayerPrefs.GetInt("Levelno"))
            PlayerPrefs.SetInt("unlock", (PlayerPrefs.GetInt("Levelno")+1));    

        // Limits the 200 reward to once per scene. In modes 1 and 2, Update calls this only while
        // the flag is false.
        if (payment == false)
        {
            payment = true;
            PlayerPrefs.SetInt("earning", PlayerPrefs.GetInt("earning") + 200);

        }

        CompleteDialog.SetActive(true);

        // Invoke runs on scaled time, so the freeze comes 2 s later only while timeScale stays
        // above 0.
        Invoke("levelcomwait", 2f);

    }



    void rewardwait()
    {
        rewardcheck = false;
    }
    /// <summary>
    /// Freezes time unless a rewarded revive has set rewardcheck.
    /// </summary>
    void Gameoverwait()
    {
        if (!rewardcheck)
        {

          
            Time.timeScale = 0;

        }
    }

    public void gameover()
    {
        // Mutes all audio and freezes time. Rewardvideo restarts both.
        AudioListener.volume = 0;
        FailedDialog.SetActive(true);

        Time.timeScale = 0;
        Adds.instance.ShowAdmobInterstitialAd();
    }

    public void levelselection()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        Application.LoadLevel("LevelSelection");
    }

    public void Pause()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        Time.timeScale = 0;
        PauseDialog.SetActive(true);

        // The Unity Ads default-placement readiness check decides whether the interstitial from
        // Adds is shown.
        if (Advertisement.IsReady())
        {
            Adds.instance.ShowAdmobInterstitialAd();
        }
    }

    /// <summary>
    /// Reloads the FirstPerson scene without changing Levelno.
    /// </summary>
    public void RestartBtn()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        LoadingDialog.SetActive(true);
        Application.LoadLevel("FirstPerson");
    }
    public void MainMenuBtn()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        LoadingDialog.SetActive(true);

        Application.LoadLevel("MainMenu");
    }

    public void ShowRewardedAd()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);

        // Nothing happens if the "rewardedVideo" placement is not ready; the result arrives later
        // in HandleAdResult.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleAdResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }


    /// <summary>
    /// Revives the player after a failure by refilling the Image on the object named HealthBar and
    /// hiding the failed dialog; GameObject.Find returns null if no active object has that name.
    /// </summary>
    public void Rewardvideo()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        rewardcheck = true;
       fillImg= GameObject.Find("HealthBar").GetComponent<Image>();
        fillImg.fillAmount=1;
        FailedDialog.SetActive(false);
        Time.timeScale = 1;
        // A "Sound" preference of 1 keeps the level muted, as raycasthitt.Start set it.
        if (PlayerPrefs.GetInt("Sound") != 1)
            AudioListener.volume = 1;
    }

    /// <summary>
    /// Advances Levelno and wraps it back into the current mode's block: mode 0 uses 1 to 6, mode 1
    /// uses 7 to 12, and mode 2 uses 13 to 18. For example, in mode 1 a Levelno of 12 becomes 13
    /// and then wraps to 7.
    /// </summary>
    public void NextBtn()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        PlayerPrefs.SetInt("Levelno", PlayerPrefs.GetInt("Levelno") + 1);

        if (PlayerPrefs.GetInt("Levelno") > 6 && PlayerPrefs.GetInt("Mode")==0)
        {
            PlayerPrefs.SetInt("Levelno", 1);

        }
        else if (PlayerPrefs.GetInt("Levelno") > 12&&PlayerPrefs.GetInt("Mode")==1)
        {
            PlayerPrefs.SetInt("Levelno", 7);

        }
        else if (PlayerPrefs.GetInt("Levelno") > 18 && PlayerPrefs.GetInt("Mode") == 2)
        {
            PlayerPrefs.SetInt("Levelno", 13);

        }
       
        LoadingDialog.SetActive(true);
        Application.LoadLevel("FirstPerson");
    }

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
    public void Resume()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        Time.timeScale = 1;
        PauseDialog.SetActive(false);
    }





    /// <summary>
    /// Finishes scopein 0.4 s later by showing the scope overlay and zoom scroller at field of view
    /// 50 and swapping the scope buttons. Because Invoke uses scaled time, this waits while the
    /// game is paused.
    /// </summary>
    void scopeInwait()
    {
        
        scope.SetActive(true);
        scroller.SetActive(true);
        MainCamera.fieldOfView = 50;
        ScopeCamera.SetActive(false);
        scopeinbtn.SetActive(false);
        scopeoutbtn.SetActive(true);
    }

    /// <summary>
    /// Does the same as scopeInwait but toggles the second weapon's button pair.
    /// </summary>
    void scopeInwait2()
    {

        scope.SetActive(true);
        scroller.SetActive(true);
        MainCamera.fieldOfView = 50;
        ScopeCamera.SetActive(false);
        scopeinbtn2.SetActive(false);
        scopeoutbtn2.SetActive(true);
    }


    /// <summary>
    /// Starts the second sniper's scope-in clip, then completes the view switch after 0.4 s.
    /// </summary>
    public void scopein2()
    {
        sniperguns2.GetComponent<snipergun2>().scopinkr();

        Invoke("scopeInwait2", 0.4f);





    }


    public void scopein()
    {
        sniperguns.GetComponent<snipergun>().scopinkr();
        scopenas.SetActive(false);

        Invoke("scopeInwait", 0.4f);


      
    }


    /// <summary>
    /// Maps the scrollbar value v to a field of view of v times 50 plus 1: v = 1 gives 51, 0.5
    /// gives 26 and 0 gives 1, so lower values zoom further in.
    /// </summary>
    public void scrollervalue()
    {
        bar = scroller.GetComponent<Scrollbar>();
        MainCamera.fieldOfView = bar.value * 50 +1;
    }


    /// <summary>
    /// Both sniper scripts call this on every shot to put the scrollbar back at its top and the
    /// view back at 60 degrees.
    /// </summary>
    public void fieldofvewch()
    {
        bar = scroller.GetComponent<Scrollbar>();
        bar.value = 1;
        MainCamera.fieldOfView = 60;

    }


    /// <summary>
    /// Undoes scopein: it resets the zoom to 60, hides the overlay and scroller, and brings back
    /// ScopeCamera and the first button pair.
    /// </summary>
    public void scopeout()
    {
        scopenas.SetActive(true);

        bar = scroller.GetComponent<Scrollbar>();
        bar.value = 1;
        MainCamera.fieldOfView = 60;

        scope.SetActive(false);
        scroller.SetActive(false);
        ScopeCamera.SetActive(true);
        scopeoutbtn.SetActive(false);
        scopeinbtn.SetActive(true);


    }

    /// <summary>
    /// Works like scopeout but for the second button pair, and leaves scopenas as it is.
    /// </summary>
    public void scopeout2()
    {
       

        bar = scroller.GetComponent<Scrollbar>();
        bar.value = 1;
        MainCamera.fieldOfView = 60;

        scope.SetActive(false);
        scroller.SetActive(false);
        ScopeCamera.SetActive(true);
        scopeoutbtn2.SetActive(false);
        scopeinbtn2.SetActive(true);


    }




    /// <summary>
    /// Polls every frame; FindWithTag returns null once no active object tagged Enemy exists.
    /// </summary>
    void Update()
    {
        
        if (!GameObject.FindWithTag("Enemy"))
        {
            // In mode 0 the inner if governs only the Levelcomplete call, so completecheck becomes
            // true on the first enemy-free frame whatever Levelno is. Completion is shown only for
            // Levelno 5 or below (Levelno 5 gives 4 <= 4).
            if (PlayerPrefs.GetInt("Mode") == 0)
            {
                if(completecheck==false)
              

                    if(PlayerPrefs.GetInt("Levelno")-1<=4)
                    Levelcomplete();

                    completecheck = true;
            }
            else if (payment == false)
                Levelcomplete();

        }
    }



    /// <summary>
    /// Only a finished video revives the player; skipped and failed results are just logged.
    /// </summary>
    private void HandleAdResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Rewardvideo();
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




}
