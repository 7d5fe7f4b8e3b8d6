/*
 * Forwards presses and releases of a UI pad to the truck found by the "Truck" tag. While no truck
 * is assigned, Update searches for one each frame. The first such frame rewires the UIEventTrigger
 * so that it calls this script, which sends gas or reverse messages chosen by EventTriggerName.
 */
using UnityEngine;

public class TruckSearchController : MonoBehaviour {

	public string EventTriggerName;
	public GameObject Truck;

	UIEventTrigger TruckEventTrigger;
	
	bool created = false;

	// Use this for initialization
	void Start () {
		TruckEventTrigger = GetComponent<UIEventTrigger>();
	}

	// Update is called once per frame
	void Update () {
		if(!Truck) {
			if(GameObject.FindGameObjectWithTag("Truck")) {
				Truck = GameObject.FindGameObjectWithTag("Truck");
			}
		
			// Rewiring happens only once, on the first frame without a truck, whether or not the
			// search found one that frame.
			if(!created) {
				UpdateEventTrigger();
			}
		}
	}

	void UpdateEventTrigger() {
		created = true;

		TruckEventTrigger.onPress.Clear();
		TruckEventTrigger.onRelease.Clear();
		
		TruckEventTrigger.onPress.Add(new EventDelegate(TriggerEventOnPress));
		TruckEventTrigger.onRelease.Add(new EventDelegate(TriggerEventOnRelease));
	}

	void TriggerEventOnPress () {
		// Input is dropped while no truck is found or after it has been destroyed; names other
		// than the two pads send nothing.
		if(!Truck) return;
		if(EventTriggerName == "GasPad") {
			Truck.SendMessage("GasPadPressed");
		} else if(EventTriggerName == "BackPad") {
			Truck.SendMessage("BackPadPressed");
		}
	}
	
	void TriggerEventOnRelease () {
		if(!Truck) return;
		if(EventTriggerName == "GasPad") {
			Truck.SendMessage("GasPadReleased");
		} else if(EventTriggerName == "BackPad") {
			Truck.SendMessage("BackPadReleased");
		}
	}

}
