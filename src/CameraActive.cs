/*
 * Each frame, once the static canActiveScript flag is set, switches from the animation camera to
 * the player camera and sets the static isCheck flag two seconds later.
 */
using UnityEngine;

public class CameraActive : MonoBehaviour {
    public GameObject playerCamera;
    public GameObject animationCamera;
    public static bool isCheck;
    public static bool canActiveScript;

    void Start () {
    
	}
	
	void Update () {
        if (canActiveScript) {
            Debug.Log("enter");
            // Cleared at once so the camera switch and delayed call happen only once per setting
            // of the flag.
            canActiveScript = false;
            playerCamera.SetActive(true);
            animationCamera.SetActive(false);
            // Looked up by name, so renaming checkwait breaks the delayed flag.
            Invoke("checkwait", 2f);
        }
      

	}
    void checkwait() {
        isCheck = true;
    }
}
