/*
 * Relays each trigger entry to target (the parent unless one is set) as an OnTriggerEnter message
 * that needs no receiver.
 */
using UnityEngine;

public class TriggerForward : MonoBehaviour
{
    public GameObject target;

    void Awake()
    {
        if(target==null)
        {
            target = transform.parent.gameObject;
        }
    }

    void OnTriggerEnter(Collider other)
    {    
        target.SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver);
    }

}
