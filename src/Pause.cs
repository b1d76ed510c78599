/*
 * An empty component: its Start and Update do nothing.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}
}
