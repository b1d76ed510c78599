/*
 * Keeps this object at the z of the "LoockForwardObj" object and tells the player's Car whether
 * that object lies within 2 units of Point_1 or Point_2, which Car uses to block steering further
 * toward that side.
 */
using UnityEngine;

public class EndPoint : MonoBehaviour {
	public GameObject Point_1;
	public GameObject Point_2;
	public float DistTo_1 , DistTo_2;
	void Start () {
	
	}
	
	void Update () {

		transform.position = new Vector3 (transform.position.x, transform.position.y, GameObject.FindGameObjectWithTag ("LoockForwardObj").transform.position.z);
		DistTo_1 = Vector3.Distance (Point_1.transform.position, GameObject.FindGameObjectWithTag ("LoockForwardObj").transform.position);
		DistTo_2 = Vector3.Distance (Point_2.transform.position, GameObject.FindGameObjectWithTag ("LoockForwardObj").transform.position);
		// Both flags are cleared first, so each stays true only in frames where its own distance
		// test passes.
		GameObject.FindGameObjectWithTag ("ScraptOfSpeed").GetComponent<Car> ().PointR = false;
		GameObject.FindGameObjectWithTag ("ScraptOfSpeed").GetComponent<Car> ().PointL = false;
		if (DistTo_1 < 2) {
			GameObject.FindGameObjectWithTag ("ScraptOfSpeed").GetComponent<Car> ().PointR = true;
		}
		if (DistTo_2 < 2) {
			GameObject.FindGameObjectWithTag ("ScraptOfSpeed").GetComponent<Car> ().PointL = true;
		}
	}
}
