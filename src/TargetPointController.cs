/*
 * Sends TargetArrived to the object tagged Truck when a collider tagged WareInbound enters this
 * object's trigger.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TargetPointController : MonoBehaviour
{
    public virtual void Start()
    {

    }
    
    public virtual void Update()
    {
        
    }
    
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "WareInbound")
            GameObject.FindGameObjectWithTag("Truck").SendMessage("TargetArrived");
    }
}
