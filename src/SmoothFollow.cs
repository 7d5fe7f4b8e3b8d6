/*
 * Moves the camera each frame to trail its target from behind at a set distance, easing its yaw
 * and height toward the target's, then aiming straight at the target.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance;
    public float height;
    public float heightDamping;
    public float rotationDamping;
    
    public SmoothFollow()
    {
        this.distance = 10f;
        this.height = 5f;
        this.heightDamping = 2f;
        this.rotationDamping = 3f;
    }
    
    public virtual void Start()
    {
        // With no target assigned, the object tagged Truck is used.
        if (!this.target)
            this.target = GameObject.FindGameObjectWithTag("Truck").transform;
    }
    
    public virtual void LateUpdate()
    {
        if (!this.target)
            return;
        var wantedRotationAngle = this.target.eulerAngles.y;
        var wantedHeight = this.target.position.y + this.height;
        var currentRotationAngle = this.transform.eulerAngles.y;
        var currentHeight = this.transform.position.y;
        // Each blend factor is damping times frame time, so at rotation damping 3 and 0.02 s per
        // frame the yaw closes 6% of the remaining gap.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
        var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        this.transform.position = this.target.position;
        // Steps back distance units along the eased yaw only, so the offset stays horizontal and
        // lags behind the target's turns.
        this.transform.position = this.transform.position - currentRotation * Vector3.forward * this.distance;
        // Height is replaced last, so the eased height wins over the target's own height.
        this.transform.position = new Vector3(
                this.transform.position.x,
                currentHeight,
                this.transform.position.z
        );
        this.transform.LookAt(this.target);
    }
}
