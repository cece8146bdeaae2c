/*
 * Drives the second sniper weapon, which has no round count, so each tap fires unless the previous
 * shot is still cycling. ShootButton sets "firehit" for raycasthitt, clears it after 0.1 s, closes
 * the scope view at 0.3 s, and allows the next shot after 1.8 s through Reloadgun and shootwait.
 * scopinkr plays the scope-in clip that UIMange.scopein2 starts.
 */
using UnityEngine;



public class snipergun2 : MonoBehaviour {

    public Animation anim;
    bool shotwait;

    public AudioClip Shot;
    public GameObject snipercamera;
    public GameObject scopepanel;
    public GameObject Shootoutbtn;
    public GameObject Shootinbtn;
    public GameObject scroller;
    public GameObject UIcanvas;
    public ParticleSystem dust;
   



    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animation>();
		
    }
    public void scopinkr()
    {

        anim.Play("scopin");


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

        // Plays no reload sound; it only waits 1 s more before shotwait clears.
        Invoke("shootwait", 1f);


    }

    void waitshoot()
    {
        snipercamera.SetActive(true);
        scopepanel.SetActive(false);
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
        Invoke("bagoowait", 1f);
        

                if (shotwait == false)
                {
                    
               




                    PlayerPrefs.SetInt("firehit", 1);
                    dust.Play();
                    shotwait = true;
                    GetComponent<AudioSource>().clip = Shot;

                    UIcanvas.GetComponent<UIMange>().fieldofvewch();
                    anim.Play("Shoot");
                    GetComponent<AudioSource>().Play();
                    Shootoutbtn.SetActive(false);
                    scroller.SetActive(false);
                    Shootinbtn.SetActive(true);
                    Invoke("waitshoot", 0.3f);
                    // firehit stays set for only 0.1 s, so raycasthitt must see the target within
                    // that window.
                    Invoke("fireload", 0.1f);
                    Invoke("Reloadgun", 0.8f);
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






    void Update()
    {
    }
}
