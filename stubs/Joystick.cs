// Stand-in for the engine's standard-asset Joystick script, which CarController only declares.
using UnityEngine;

public class Joystick : MonoBehaviour { }
