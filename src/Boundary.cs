/*
 * Stores a two-dimensional range as min and max corners, both zero by default.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Boundary
{
    public Vector2 min;
    public Vector2 max;
    
    public Boundary()
    {
        this.min = Vector2.zero;
        this.max = Vector2.zero;
    }
}
