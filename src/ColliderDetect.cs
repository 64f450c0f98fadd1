using UnityEngine;
using System.Collections.Generic;

public class ColliderDetect : MonoBehaviour
{


    public List<EventDelegate> OnCollider = new List<EventDelegate>();

    void OnCollisionEnter(Collision collision)
    {
        // Turns isTrigger on and back off before running the hooks. This needs a SphereCollider on
        // this object.
        this.GetComponent<SphereCollider>().isTrigger = true;
        this.GetComponent<SphereCollider>().isTrigger = false;
        EventDelegate.Execute(OnCollider);
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
