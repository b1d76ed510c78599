/*
 * Spins this coin at 100 degrees per second; touching the "ScraptOfSpeed" object adds 10 to saved
 * Money, spawns CointDestr and removes the coin.
 */
using UnityEngine;

public class Coint : MonoBehaviour {

	public Transform CointDestr;
	


	void Start () {
	
	}
	
	void Update () {
		transform.Rotate (Vector3.up * Time.deltaTime * 100);
	}

	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag == "ScraptOfSpeed") {
			int Money = PlayerPrefs.GetInt ("Money");
			Money += 10;
			PlayerPrefs.SetInt ("Money", Money);
			Instantiate (CointDestr, transform.position, transform.rotation);
			Destroy (gameObject);
		}
	}
}
