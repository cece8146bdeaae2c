/*
 * Flies a spawned bullet toward the last hit point that raycasthitt stored and destroys it after 5
 * s. Hitting an Enemy trigger spawns blood and runs the camera's death handling, which completes
 * the level.
 */
using UnityEngine;

public class bulletsc : MonoBehaviour {
    public float movespeed = 1.0f;

    public GameObject blood;

    public Vector3 collisionss;





    Vector3 userDirection = Vector3.forward;
	// Use this for initialization
	void Start () {

        Invoke("wait", 5);

        
        
        Invoke("bulletwait", 0.02f);
        // Copied once at spawn, so later raycasts do not redirect this bullet.
        collisionss = raycasthitt.colli;

        
    }


    void OnTriggerEnter(Collider other)
    {
        if(other.tag=="Enemy")
        {
            Instantiate(blood, gameObject.transform.position, gameObject.transform.rotation);
            GameObject.FindWithTag("MainCamera").GetComponent<raycasthitt>().death();
			Destroy(gameObject);
        }

    }
    void bulletwait()
    {
       
        Time.timeScale = 1;
        movespeed = 15;
    }



    void wait()
    {
        Destroy(gameObject);

    }
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(collisionss);

        transform.Translate(userDirection * movespeed * Time.deltaTime);

    }
}
