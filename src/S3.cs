using UnityEngine;

public class S3 : MonoBehaviour {
    public static bool canStart;
	// Use this for initialization
	void Start () {
	
	}

    // Update is called once per frame
    void Update()
    {
        // While the static flag stays true, the level is loaded on every frame.
        if (canStart)
            Application.LoadLevel("FirstPerson");
    }
}
