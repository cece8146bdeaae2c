/*
 * Drives the first sniper rifle: a six-round magazine with two spare magazines, the fire and
 * reload animations and sounds, and the switch back from scope view after each shot. ShootButton
 * sets the "firehit" preference for raycasthitt to consume, then runs a timed chain that allows
 * the next shot about 1.8 s later. Reloadguns starts a repeating step that refills the rounds
 * after five ticks, while ReloadCheck blocks firing for 2 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class snipergun : MonoBehaviour
{

    public Animation anim;
    /// <summary>
    /// True from a shot until shootwait runs 1.8 s later through Reloadgun.
    /// </summary>
    bool shotwait;
    
    public AudioClip Shot;
    public AudioClip reload;
    public AudioClip reloadgun;
    public Text MP5BuiletText;
    public Text MP5maqzineText;
    public GameObject snipercamera;
    public GameObject scopepanel;
    public GameObject Shootoutbtn;
    public GameObject Shootinbtn;
    public GameObject scroller;
    public GameObject UIcanvas;
    public ParticleSystem dust;
    public GameObject scope;

    bool reloadrepeatcheck;
    bool ReloadCheck;
    int reloadcount;
    int MP5builets = 6;
    int MP5Maqzine = 2;

    // Use this for initialization
    void Start()
    {
        MP5BuiletText.text = MP5builets.ToString();
        anim = GetComponent<Animation>();

		
    }
    public void scopinkr()
    {
      


    }

    void scopinwait()
    {
        ReloadCheck = false;
    }



    public void scopoutkr()
    {
      


    }

    void Idlewait()
    {
        anim.Play("Idle");
      


    }
    void Reloadgun()
    {
        GetComponent<AudioSource>().clip = reload;
        GetComponent<AudioSource>().Play();
        Invoke("shootwait", 1f);


    }

    void waitshoot()
    {
        snipercamera.SetActive(true);
        scopepanel.SetActive(false);
        scope.SetActive(true);
    }

    void bagoowait()
    {
        
        PlayerPrefs.SetInt("bagoo", 1);
    }

    public void Shoot()
    {
        GetComponent<Animation>().Play("Fire");


    }




    public void ShootButton()
    {
        // Scheduled on every tap, including taps that do not fire.
        Invoke("bagoowait", 1f);
        if (ReloadCheck==false)
        {
            
            if (MP5builets != 0)
            {
               
                // Timeline after a shot: at 0.3 s the scope view closes and firehit is cleared, at
                // 0.8 s the reload sound plays, and at 1.8 s shotwait clears and Idle plays.
                if (shotwait == false)
                {
                    
                    MP5builets--;


                    MP5BuiletText.text = MP5builets.ToString();
                    PlayerPrefs.SetInt("firehit", 1);
                    dust.Play();
                    shotwait = true;
                    GetComponent<AudioSource>().clip = Shot;
                    
                    UIcanvas.GetComponent<UIMange>().fieldofvewch();
                    anim.Play("Fire");
                    GetComponent<AudioSource>().Play();
                    Shootoutbtn.SetActive(false);
                    scroller.SetActive(false);
                    Shootinbtn.SetActive(true);
                    Invoke("waitshoot", 0.3f);
                    // Clears firehit if the ray did not reach a door, hostage or enemy, since
                    // those are the only hits on which raycasthitt resets it.
                    Invoke("fireload", 0.3f);
                    Invoke("Reloadgun", 0.8f);
                }
            }
            else
            {
                // With no rounds left, a tap only plays the empty clip; refilling needs
                // Reloadguns.
                GetComponent<AudioSource>().clip = reloadgun;
                GetComponent<AudioSource>().Play();
                MP5BuiletText.text = MP5builets.ToString();
                
            }
        }
    }




        void reloadwait()
    {
        ReloadCheck = false;
        reloadrepeatcheck = false;
    }


    public void Reloadguns()
    {
        
        // Each reload uses up a spare magazine whatever the round count. A tap while a reload
        // runs does nothing. ReloadCheck blocks shooting for 2 s.
        if (MP5Maqzine!=0 && reloadrepeatcheck == false)
        {
           
            MP5Maqzine--;
            
            
            MP5maqzineText.text = MP5Maqzine.ToString();
            ReloadCheck = true;
            Invoke("reloadwait",2f);

            if (reloadrepeatcheck == false)
            {
                reloadrepeatcheck = true;
              
                GetComponent<AudioSource>().clip = reload;
                GetComponent<AudioSource>().Play();
                MP5BuiletText.text = MP5builets.ToString();
	            InvokeRepeating ("roloadkrde",0, 0.5f);		  



            }
        }

    }


    /// <summary>
    /// Runs every 0.5 s starting at once: the ticks at 0, 0.5, 1, 1.5 and 2 s each play Reload_2_3,
    /// and the fifth tick refills the magazine to 6 rounds.
    /// </summary>
    void roloadkrde()
    {
		

		reloadcount++;
	
		GetComponent<Animation>().Play("Reload_2_3");
		
		if (reloadcount==5) {
			MP5builets = 6;

			// Stops only the repeating reload, so the pending reloadwait still runs.
			CancelInvoke ("roloadkrde");
			reloadcount = 0;
			anim.Play ("relodaction");
		}	
        
    }

    void fireload()
    {
        PlayerPrefs.SetInt("firehit", 0);


    }
    void shootwait()
    {
        shotwait = false;
        Idlewait();

    }








    /// <summary>
    /// Falls back to Idle whenever no clip is playing.
    /// </summary>
    void Update()
    {
        if (GetComponent<Animation>().isPlaying == false)
            GetComponent<Animation>().Play("Idle");
    }
}
