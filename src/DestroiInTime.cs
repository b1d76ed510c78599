using UnityEngine;

public class DestroiInTime : MonoBehaviour {


	private float T = 2;

	void Start () {
	
	}
	
	void Update () {
		// Scaled time, so the 2-second countdown halts while paused.
		T-= Time.deltaTime;
		if (T <= 0) {
			Destroy (gameObject);
		}
	}
}
