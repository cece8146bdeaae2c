using UnityEngine;

/// <summary>
/// Sits on the root of a hostage. A shot hostage falls as a ragdoll.
/// </summary>
public class hostageRagdoll : MonoBehaviour {

    // Turns the ragdoll physics on, so that the push raycasthitt gives the hit part moves it.
    public void ISKemoff()
    {
        foreach (Rigidbody rb in GetComponentsInChildren<Rigidbody>())
            rb.isKinematic = false;
    }
}
