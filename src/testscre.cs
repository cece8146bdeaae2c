using UnityEngine;

public class testscre : MonoBehaviour {
    public GameObject[] rigiparts;
    // Use this for initialization
    void Start () {
        // At spawn, the part whose name equals raycasthitt.hitname gets an impulse of 100 opposite
        // this object's forward. Every part needs a Rigidbody.
        for(int i =0;i<rigiparts.Length;i++)
        {
            if(raycasthitt.hitname == rigiparts[i].name)
            {
                rigiparts[i].GetComponent<Rigidbody>().AddForce((transform.forward) * -100, ForceMode.Impulse);
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
