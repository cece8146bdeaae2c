/*
 * Casts a ray forward from this camera every frame and acts on the object hit when a shot is
 * pending. The gun scripts set the "firehit" preference to 1 on firing, and Update consumes it on
 * a door, hostage or enemy and resets it to 0. Enemy hits count toward the "firerate" set by
 * UIMange before the enemy is replaced with a ragdoll, a hostage hit ends the game, and a door hit
 * opens the door only after UIMange.completecheck is set. The static colli and hitname publish the
 * last hit point and collider name.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class raycasthitt : MonoBehaviour
{
    public GameObject bullet;
    public GameObject bullet2;
    public static Vector3 colli;
    public GameObject bulletpoint;
    public GameObject actioncam;
    public  GameObject blood;
    int actioncamcheck = 1;
    public  GameObject Ragdoll;
    int onecheck;
    public GameObject scopelus;
    AudioListener audiolis;
    public Animation anism;
    public GameObject zombie;
    int deathrandom;
    GameObject parenttt;
    GameObject bulletss;
    GameObject pos;
    public GameObject disanim;
    public GameObject bloods;
    public GameObject hostage;
    public static string hitname;

    /// <summary>
    /// A "Sound" preference of 1 mutes all audio for this level, and firehit starts at 0 so no shot
    /// from an earlier scene is pending.
    /// </summary>
    void Start()
    {
       audiolis=  GetComponent<AudioListener>();
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			AudioListener.volume = 0;
		} 



        
        scopelus = GameObject.Find("ScopePlus");
        PlayerPrefs.SetInt("firehit", 0);
    }
    /// <summary>
    /// bulletsc calls this when a bullet trigger meets an Enemy; it plays the zombie's death clip
    /// and completes the level.
    /// </summary>
    public void death()
    {
       
        zombie.GetComponent<Animation>().enabled=true;
        zombie.GetComponent<Animation>().Play("death");
        GameObject.FindWithTag("UICanvas").GetComponent<UIMange>().Levelcomplete();
       




    }
    void destroywait()
    {
        Destroy(zombie);
    }


    public void disanimation()
    {
        disanim = disanim.transform.Find("Body").gameObject;
      
    }
    void Update()
    {
        // Physics.Raycast is given no distance, so the ray has no length limit; the factor 100
        // only sets the length of the drawn debug ray.
        Vector3 fwd = transform.TransformDirection(Vector3.forward) * 100;


        Debug.DrawRay(transform.position, fwd, Color.green);

        RaycastHit hit;
        if (Physics.Raycast(transform.position, fwd, out hit))
        {
            if (hit.collider.tag == "DoorOpen")
            {
                if (PlayerPrefs.GetInt("firehit") == 1)
                {

                   if(UIMange.completecheck)
                   {

                    hit.collider.gameObject.GetComponent<Animation>().Play();
					PlayerPrefs.SetInt ("Hostagerun",1);
                   }

					else
                   {

						GameObject.FindWithTag("UICanvas").GetComponent<UIMange>().MessagePanel();


                   }

                }
              
                PlayerPrefs.SetInt("firehit", 0);
            }


            if (hit.collider.tag == "hostages"&&PlayerPrefs.GetInt("firehit") == 1)
            {
                colli = hit.point;
                disanim = hit.transform.root.gameObject;
				
				Instantiate(bloods, colli, Quaternion.identity);

                disanim.GetComponent<Animation>().enabled = false;

                if(disanim.GetComponent<hostageRagdoll>()!=null)
                {
                    disanim.GetComponent<hostageRagdoll>().ISKemoff();


                }
				hit.collider.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 5,ForceMode.Impulse);

                GameObject.FindWithTag("UICanvas").GetComponent<UIMange>().gameover();
                PlayerPrefs.SetInt("firehit", 0);

            }

            if (hit.collider.tag == "Enemy")
            {
                scopelus.GetComponent<Image>().color = Color.red;
                scopelus.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(15, 15);

             

                if (PlayerPrefs.GetInt("firehit")==1)
                {
                    colli = hit.point;
                    disanim = hit.transform.root.gameObject;
                    // Counts hits on the enemy's root object: with a firerate of 3 the third hit
                    // removes it, and with 1 the first hit does.
                    disanim.GetComponent<EnemyRagdoll>().firecount++;
                    Instantiate(bloods, colli, Quaternion.identity);
                    if (disanim.GetComponent<EnemyRagdoll>().firecount >= PlayerPrefs.GetInt("firerate"))
                    {
                        hitname = hit.collider.gameObject.name;
                        // Destroy takes effect at the end of the frame, so the root's position and
                        // rotation can still be read to place the ragdoll.
                        Destroy(disanim);

                       GameObject spawned= Instantiate(Ragdoll);
                        spawned.transform.position = disanim.transform.position;
                        spawned.transform.rotation = disanim.transform.rotation;
                        Destroy(spawned, 3);

                    }
                    
                    PlayerPrefs.SetInt("firehit", 0);


                }
               else
                {


                    PlayerPrefs.SetInt("firehit", 0);
                }

                
               
            }

          
            else
            {

                // Any hit that is not an Enemy resets the crosshair; when the ray hits nothing,
                // the crosshair keeps its last look.
                scopelus.GetComponent<Image>().color = Color.white;
                scopelus.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(10, 10);
            }



        }





    }
}
