/*
 * Activates the car object whose index in Cars is stored under "TakeCar", index 0 if no value is
 * saved.
 */
using UnityEngine;

public class CarOnMap : MonoBehaviour {

	public GameObject[] Cars;
	void Awake () {
		Cars [PlayerPrefs.GetInt("TakeCar")].SetActive (true);
	}

}
