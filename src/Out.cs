/*
 * Removes this spawned object once it is more than 500 units from the "LoockForwardObj"-tagged
 * object.
 */
using UnityEngine;

public class Out : MonoBehaviour {
	
	private float DistToPlayer;


	void Start () {
	
	}

	void Update () {
		DistToPlayer = Vector3.Distance (transform.position, GameObject.FindGameObjectWithTag ("LoockForwardObj").transform.position);
		if (DistToPlayer > 500) {
			Destroy (gameObject);
		}
	}
}
