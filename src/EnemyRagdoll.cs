using UnityEngine;

/// <summary>
/// Sits on the root of an enemy. raycasthitt counts its hits here.
/// </summary>
public class EnemyRagdoll : MonoBehaviour {
    public int firecount;
}
