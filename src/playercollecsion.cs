/*
 * Handles bullet hits on the player and bomb defusing. Bullet triggers drain the HealthBar image
 * found in Start and call UIMange's gameover when it empties. While the player stays in a Bombs
 * trigger with UIMange.completecheck true, the bombdifus bar drains and Levelcomplete runs once it
 * reaches 0; otherwise UIMange's message panel is requested once per visit.
 */
using UnityEngine;
using UnityEngine.UI;

public class playercollecsion : MonoBehaviour {

    Image fillImg;
    public Image bombdifus;
    public GameObject blood;
   
    public AudioClip death;
    public AudioClip pain;
    /// <summary>
    /// Set once the message panel is shown so it appears only once per stay; OnTriggerExit clears
    /// it.
    /// </summary>
    bool barcheck;

    void Awake()
    {

        

    }

    void bloodwait()
    {
        blood.SetActive(false);
    }
	void Start () {
        // Both Find calls need objects with these exact names in the scene.
        gameObject.transform.position = GameObject.Find("PlayerPosition").transform.position;
        fillImg = GameObject.Find("HealthBar").GetComponent<Image>();
    }
	
    void OnTriggerEnter(Collider other)
    {
        if(other.tag== "Bullet")
        {
            blood.SetActive(true);
            gameObject.AddComponent<AudioSource>();
            // Hides the blood effect 2 s after each hit.
            Invoke("bloodwait", 2);
            // Each bullet removes 0.05, so a full bar empties after about 20 hits; Image keeps
            // fillAmount within 0 to 1.
            fillImg.fillAmount = fillImg.fillAmount - 0.05f;
            if (fillImg.fillAmount == 0)
            {
                gameObject.AddComponent<AudioSource>();
                gameObject.GetComponent<AudioSource>().PlayOneShot(death);
                GameObject.FindWithTag("UICanvas").GetComponent<UIMange>().gameover();
            }
            Destroy(other.gameObject);
        }
    }



    void OnTriggerStay(Collider other)
    {
        
        if (other.tag == "Bombs")
        { 
            if (UIMange.completecheck==true)
            {
                bombdifus.gameObject.SetActive(true);
                // Runs every physics step, so at Unity's default 0.02 s step a full bar lasts 1000
                // steps, about 20 s; nothing here refills it, so progress carries over between
                // visits.
                bombdifus.fillAmount = bombdifus.fillAmount - 0.001f;
                if (bombdifus.fillAmount == 0)
                {
                    GameObject.FindWithTag("UICanvas").GetComponent<UIMange>().Levelcomplete();
                }
            }

            else if(barcheck == false)
            {
                
                GameObject.FindWithTag("UICanvas").GetComponent<UIMange>().MessagePanel();
                barcheck = true;
                
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        
        if(other.tag == "Bombs")
        {
            barcheck = false;
            bombdifus.gameObject.SetActive(false);
           
        }
    }
    void Update () {
		
	}
}
