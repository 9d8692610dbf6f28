/*
 * Switches a track junction by enabling the colliders under one track Transform and disabling
 * those under the other. Start picks the first branch from DefaultLeft. Later, while an object
 * named "EngineCollider" stays inside this trigger, the turn flags on TrainController.instance
 * pick the branch. This object's BoxCollider is then disabled, so the switch happens only once.
 */
using UnityEngine;

public class TurnManager : MonoBehaviour
{
    public Transform LeftTrack;
    public Transform RightTrack;

    public bool DefaultLeft;

    public bool TargetisLeft;

	// Use this for initialization
	void Start ()
    {
        // DefaultLeft true leaves only the left track's colliders enabled, and false does the
        // reverse.
        if (DefaultLeft)
        {
            foreach (var collider in RightTrack.GetComponentsInChildren<Collider>())
                collider.enabled = false;

            foreach (var collider in LeftTrack.GetComponentsInChildren<Collider>())
                collider.enabled = true;
        }
        else
        {
            foreach (var collider in LeftTrack.GetComponentsInChildren<Collider>())
                collider.enabled = false;

            foreach (var collider in RightTrack.GetComponentsInChildren<Collider>())
                collider.enabled = true;
        }
	}

    void Update()
    {
    }

    public void OnTriggerEnter(Collider other)
    {
        
    }

    public void OnTriggerStay (Collider other)
    {
        if (other.gameObject.name == "EngineCollider")
        {
            if (TrainController.instance.LeftTurn)
            {
                foreach (var collider in RightTrack.GetComponentsInChildren<Collider>())
                    collider.enabled = false;

                foreach (var collider in LeftTrack.GetComponentsInChildren<Collider>())
                    collider.enabled = true;

                GetComponent<BoxCollider>().enabled = false;
            }

            // Both flags are checked on their own, so if both are true the right branch is applied
            // last and wins.
            if (TrainController.instance.RightTurn)
            {
                Debug.Log("TurnRight");

                foreach (var collider in LeftTrack.GetComponentsInChildren<Collider>())
                    collider.enabled = false;

                foreach (var collider in RightTrack.GetComponentsInChildren<Collider>())
                    collider.enabled = true;

                GetComponent<BoxCollider>().enabled = false;
            }
        }
    }
}
