using UnityEngine;

public class splash : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        PlayerPrefs.GetInt("Levelno", 18);
        PlayerPrefs.GetInt("unlock", 18);

        // A missing "Onetime" reads as 0, so "Downloads" is logged only on the first launch with
        // fresh saved data.
        if(PlayerPrefs.GetInt("Onetime")==0)
        {
            PlayerPrefs.SetInt("Onetime", 1);
            GoogleAnalytics.instance.LogScreen("Downloads");
        }
        // Main menu loads after 2 s.
        Invoke("wait", 2f);
    }

    void wait()
    {
        Application.LoadLevel("MainMenu");
    }
    // Update is called once per frame
    void Update () {
		
	}
}
