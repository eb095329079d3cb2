/*
 * A pooled rock that stays kinematic and without gravity until Activate lets it fall under
 * physics. Spawning resets its local pose, and despawning freezes it again for reuse.
 */
using UnityEngine;
using PathologicalGames;

public class RockFall : MonoBehaviour, ITrigger
{
    public Transform startPos;

    // Use this for initialization
    void Awake()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnSpawned()
    {
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
    }

    void OnDespawned()
    {
        rigidbody.isKinematic = true;
        rigidbody.useGravity = false;
    }

    public void Activate()
    {
        rigidbody.isKinematic = false;
        rigidbody.useGravity = true;
    }
}
