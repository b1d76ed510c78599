/*
 * Moves this traffic car forward along z at a fixed 7 units per second and removes it once it is
 * over 100 units from the object tagged "ScraptOfSpeed".
 */
using UnityEngine;

public class BotCar : MonoBehaviour {


	void Start () {
	
	}
	
	void Update () {
		GameObject player = GameObject.FindGameObjectWithTag ("ScraptOfSpeed");
		float speed = 7f;
		transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + Time.deltaTime * speed);
		if (Vector3.Distance (transform.position, player.transform.position) > 100f) {
			Destroy (gameObject);
		}
	}
}
