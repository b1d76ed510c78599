/*
 * Each frame looks up the "Spawn"-tagged object and, once it is within 280 units, places an Out
 * prefab at its position and destroys that marker, so each marker is used only once.
 */
using UnityEngine;

public class CreateOut : MonoBehaviour {

	public Transform Out;
	public GameObject Spawn;
	public float Dist;

	void Start () {
		
	}

	void Update () {

		if (Spawn == null) {
			Spawn = GameObject.FindGameObjectWithTag ("Spawn");
		}

		if (Spawn != null) {
			Dist = Vector3.Distance (transform.position, Spawn.transform.position);
		} else {
			Spawn = GameObject.FindGameObjectWithTag ("Spawn");
		}

		if (Spawn != null && Dist < 280) {
			Instantiate (Out, Spawn.transform.position, Quaternion.identity);
			Destroy (Spawn.gameObject);
		}
	}
}
