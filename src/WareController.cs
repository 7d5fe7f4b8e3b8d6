/*
 * Reacts when a ware with a Rigidbody collides, choosing by how fast it spins or is hit. Past the
 * break threshold it plays the big crash and explosion sounds, spawns the explosion prefab, hides
 * its renderer and is destroyed after two seconds. Past a lower threshold it plays only the light
 * crash sound.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class WareController : MonoBehaviour
{
    private int minBreakVel;
    public AudioClip WoodCrashSound;
    public AudioClip WoodBigCrashSound;
    public AudioClip ExplosionSound;
    public GameObject ExplosionPrefab;
    public AudioSource WareASource;
    
    public virtual void Start()
    {
        this.minBreakVel = 10;
        // Adds its own AudioSource at start, replacing any source set in the inspector.
        this.WareASource = (AudioSource)this.gameObject.AddComponent(typeof(AudioSource));
        this.WareASource.volume = 1f;
        this.WareASource.minDistance = 10;
    }
    
    public virtual void Update()
    {

    }
    
    public virtual void OnCollisionEnter(Collision other)
    {
        if (this.GetComponent<Rigidbody>())
        {
            // A spin or impact speed above 10 counts as a break.
            if (this.GetComponent<Rigidbody>().angularVelocity.magnitude > this.minBreakVel || other.relativeVelocity.magnitude > this.minBreakVel)
            {
                this.WareASource.Stop();
                if (!this.WareASource.isPlaying)
                {
                    this.WareASource.PlayOneShot(this.WoodBigCrashSound);
                    this.WareASource.PlayOneShot(this.ExplosionSound);
                }
                UnityEngine.Object.Instantiate(this.ExplosionPrefab, this.transform.position, this.transform.rotation);
                // Only the renderer is hidden and destruction waits two seconds, so the object and
                // its AudioSource are still there while the sounds play.
                this.gameObject.GetComponent<Renderer>().enabled = false;
                UnityEngine.Object.Destroy(this.gameObject, 2f);
            }
            else 
            {
                // When both speeds are at most 2.1, no sound plays. Spin 1 with impact 3 still
                // plays the light crash.
                if (!(this.GetComponent<Rigidbody>().angularVelocity.magnitude > 2.1f))
                    if (other.relativeVelocity.magnitude <= 2.1f)
                        return;
                if (!this.WareASource.isPlaying)
                    this.WareASource.PlayOneShot(this.WoodCrashSound);
            }
        }
    }
}
