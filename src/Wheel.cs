/*
 * Moves and turns a visible wheel each frame to match its WheelCollider, taking its position from
 * a ground raycast and its rotation from the collider, the steer angle and the roll so far.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Wheel : MonoBehaviour
{
    public WheelCollider wCollider;
    private float wheelRotation;
    
    public virtual void Awake()
    {
        this.wheelRotation = 0;
    }
    
    public virtual void Update()
    {
        var groundHit = new RaycastHit();
        var groundPos = new Vector3();
        // A hit within radius plus suspension length puts the wheel centre one radius above the
        // hit point. With no hit, the wheel hangs at full suspension length.
        if (Physics.Raycast(this.wCollider.transform.position, -this.wCollider.transform.up, out groundHit, this.wCollider.radius + this.wCollider.suspensionDistance))
            groundPos = groundHit.point + this.wCollider.transform.up * this.wCollider.radius;
        else
            groundPos = this.wCollider.transform.position - this.wCollider.transform.up * this.wCollider.suspensionDistance;
        this.transform.position = groundPos;
        this.transform.rotation = this.wCollider.transform.rotation * Quaternion.Euler(this.wheelRotation, this.wCollider.steerAngle, 0);
        // Multiplying rpm by 6 gives degrees per second (360/60), so 100 rpm adds 600 degrees each
        // second.
        this.wheelRotation += this.wCollider.rpm * 6 * Time.deltaTime;
    }
}
