/*
 * At start, sends CheckWCount to the object tagged Truck.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class WareInboundController : MonoBehaviour
{
    public int wCount;
    
    public virtual void Start()
    {
        GameObject.FindGameObjectWithTag("Truck").SendMessage("CheckWCount");
    }
    
    public virtual void Update()
    {

    }
}
