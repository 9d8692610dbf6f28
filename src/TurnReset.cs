/*
 * Destroys this object when a collider whose GameObject is named "EngineCollider" enters its
 * trigger.
 */
using UnityEngine;

public class TurnReset : MonoBehaviour
{

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "EngineCollider")
        {
            Destroy(gameObject);
        }
    }
}
