/*
 * Removes its object after two seconds of scaled game time.
 */
using UnityEngine;

public class DestroiInTime : MonoBehaviour {


	private float TimeLeft = 2;

	void Start () {
	
	}
	
	void Update () {
		TimeLeft -= Time.deltaTime;
		if (TimeLeft <= 0) {
			Destroy (gameObject);
		}
	}
}
