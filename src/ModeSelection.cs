/*
 * Lets the player pick one of three maps, stored as 0, 1 or 2 under "Mode" in PlayerPrefs, and
 * then confirm or go back. Each mode button stores its number and shows a single description
 * object. OkMethod reads the stored number to hide the two other map objects together with the
 * mode and descriptions panels, and BackButton shows those same objects again. Start mutes the
 * scene's AudioSource when the shared "music" key is 1, matching the main menu's toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModeSelection : MonoBehaviour {
    public GameObject Dust;
    public GameObject dustDescription;
    public GameObject Snow;
    public GameObject snowDescription;
    public GameObject arabianCity;
    public GameObject arabianCityDescription;
    public GameObject descriptions;
    public AudioClip tapSound;
    public GameObject mode;
    AudioSource audiosource;


    // Use this for initialization
    void Start () {
        audiosource = GetComponent<AudioSource>();

        if (PlayerPrefs.GetInt("music") == 1)
        {
           
            audiosource.mute = true;
        }
    }
    /// <summary>
    /// Stores 0 and shows only arabianCityDescription; SnowMode stores 1 and shows dustDescription,
    /// and ArabianCityMode stores 2 and shows snowDescription.
    /// </summary>
    public void DustMode()
    {

        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        PlayerPrefs.SetInt("Mode",0);
        dustDescription.SetActive(false);
        snowDescription.SetActive(false);
        arabianCityDescription.SetActive(true);

    }

    public void SnowMode()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        PlayerPrefs.SetInt("Mode", 1);
        snowDescription.SetActive(false);
        dustDescription.SetActive(true);
        arabianCityDescription.SetActive(false);



    }
    public void ArabianCityMode()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        PlayerPrefs.SetInt("Mode", 2);
        arabianCityDescription.SetActive(false);
        dustDescription.SetActive(false);
        snowDescription.SetActive(true);

    }

    /// <summary>
    /// Leaves one map visible per stored mode: arabianCity for 0, Dust for 1, Snow for 2, the same
    /// pairing the description buttons use. A missing "Mode" key reads as 0, and any other stored
    /// value changes nothing.
    /// </summary>
    public void OkMethod()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        if (PlayerPrefs.GetInt("Mode") == 0)
        {
            Snow.SetActive(false);
            Dust.SetActive(false);

            mode.SetActive(false);
            descriptions.SetActive(false);

           

        }

        else if (PlayerPrefs.GetInt("Mode") == 1)
        {
            Snow.SetActive(false);
            arabianCity.SetActive(false);

            mode.SetActive(false);
            descriptions.SetActive(false);
            

        }
        else if (PlayerPrefs.GetInt("Mode") == 2)
        {
            arabianCity.SetActive(false);
            Dust.SetActive(false);

            mode.SetActive(false);
            descriptions.SetActive(false);
           

        }
  
    }

    /// <summary>
    /// Reactivates exactly the objects OkMethod hid for the same stored mode, so the two calls must
    /// see the same "Mode" value to undo each other.
    /// </summary>
    public void BackButton()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);

        if (PlayerPrefs.GetInt("Mode") == 0)
        {
            Snow.SetActive(true);
            Dust.SetActive(true);

            mode.SetActive(true);
            descriptions.SetActive(true);



        }

        else if (PlayerPrefs.GetInt("Mode") == 1)
        {
            Snow.SetActive(true);
            arabianCity.SetActive(true);

            mode.SetActive(true);
            descriptions.SetActive(true);


        }
        else if (PlayerPrefs.GetInt("Mode") == 2)
        {
            arabianCity.SetActive(true);
            Dust.SetActive(true);

            mode.SetActive(true);
            descriptions.SetActive(true);


        }
    }

    /// <summary>
    /// Returns to gun selection and leaves the stored Mode as it is.
    /// </summary>
    public void BackToGunMode()
    {
        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().PlayOneShot(tapSound);
        Application.LoadLevel("GunSelection");
    }
    // Update is called once per frame
    void Update () {
		
	}
}
