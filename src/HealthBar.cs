using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour {

    public AudioClip packageGain;
    Transform healthSlider;
    // Use this for initialization
    void Start()
    {
        // Depends on child order: the health image must stay at index 22 of the canvas tagged
        // UICanvas.
        healthSlider= GameObject.FindGameObjectWithTag("UICanvas").transform.GetChild(22);
        Debug.Log(healthSlider);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
     
        if (other.transform.root.tag == "Player")
        {
            // The pack is destroyed below, so the sound plays from a source of its own.
            AudioSource.PlayClipAtPoint(packageGain, transform.position);
             // fillAmount is clamped to 0..1, so each pickup adds a fifth of a full bar.
             healthSlider.GetComponent<Image>().fillAmount += 0.2f;
            Destroy(gameObject);

        } 
    }


}
