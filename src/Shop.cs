/*
 * Drives a three-state menu from the integer Shop_Menu: 0 is the main screen, 1 is the car shop
 * and 2 is the level picker. Update switches the two ObjForWindow roots to match the state and
 * spins PlaneObj while the shop is open. OnGUI draws the immediate-mode buttons that change the
 * state. Car ownership, the chosen car and money are kept in PlayerPrefs under Car1 to Car3,
 * TakeCar and Money, so they persist between sessions.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
	public GUIStyle Vk;
	public GUIStyle PlayeMarket;
	public bool AddShow;
	public GUIStyle Day;
	public GUIStyle Night;
	public GameObject[]ObjForWindow;
	public int Shop_Menu;
	public GameObject[]Cars;
	public int NamCar;
	public int[]Prices;
	public GUIStyle Right;
	public GUIStyle Left;
	public GUIStyle By;
	public GUIStyle Take;
	public GUIStyle Back;
	public GUIStyle TextForMoney;
	public GameObject PlaneObj;
	public float SpeedRot;
	public string appKey="YOUR_APPODEAL_APP_KEY";


	public float w;
	public float s;
	public float a;
	public float d;

	public GameObject PriceObj;
	public GameObject PriceIntObj;

	/// <summary>
	/// Appodeal is initialised with appKey before any show call, and the banner is then hidden so
	/// it does not cover the menu.
	/// </summary>
	void Start ()
	{
		Appodeal.initialize(appKey);
		Appodeal.hide(AppodealAd.BANNER);
	}

	void Update ()
	{

		// This runs every frame, so the window objects are set again each frame; state 2 hides
		// both roots because only the OnGUI buttons are drawn there.
		if (Shop_Menu == 1) {
				PlaneObj.transform.Rotate (Vector3.up * Time.deltaTime * SpeedRot);
				ObjForWindow [1].SetActive (true);
				ObjForWindow [0].SetActive (false);
		}

		if (Shop_Menu == 0) {

			ObjForWindow [1].SetActive (false);
			ObjForWindow [0].SetActive (true);
		
		}

		if (Shop_Menu == 2) {
		
			ObjForWindow [1].SetActive (false);
			ObjForWindow [0].SetActive (false);
		}

	}



	void OnGUI ()
	{

		// Button rects are fractions of the screen size, so the layout scales; int divisors divide
		// as integers, e.g. a 1920-wide screen gives x = 1920 / 200 = 9.
		if (GUI.Button (new Rect (Screen.width / 200, Screen.height / 1.3f, Screen.width / 8, Screen.height / 5), "", Vk)) {
		
			Application.OpenURL ("http://social.example/studio");
		}
		
		if (GUI.Button (new Rect (Screen.width / 7.87f, Screen.height / 1.27f, Screen.width / 9.16f, Screen.height / 5.95f), "", PlayeMarket)) {
			
			Application.OpenURL ("https://store.example/developer?id=studio");
		}
	


		if (Shop_Menu == 1) {

			if (GUI.Button (new Rect (Screen.width / 1.2f, Screen.height / 1.13f, Screen. width / 6, Screen.height / 9), "Back", Back)) {
			
				Shop_Menu = 0;
			
			}


			GUI.Box (new Rect (Screen.width / 200, Screen.height / 200, Screen. width / 5, Screen.height / 5), "$" + PlayerPrefs.GetInt ("Money"), TextForMoney);

			// Right and Left cycle NamCar through 0, 1 and 2 with wrap-around: from 2, Right
			// increments to 3 and the second check resets it to 0; from 0, Left decrements to -1
			// and is reset to 2.
			if (GUI.Button (new Rect (Screen.width / 1.22f, Screen.height / 2.4f, Screen.width / 5.5f, Screen.height / 4), "", Right)) {
				if (NamCar <= 2) {
				NamCar++;
				} 

				if (NamCar > 2) {
				NamCar = 0; 
				}

			}

			if (GUI.Button (new Rect (Screen.width / 150, Screen.height / 2.4f, Screen.width / 5.5f, Screen.height / 4), "", Left)) {
				if (NamCar >= 0) {
				NamCar--; 
			} 

			if (NamCar < 0) {
				NamCar = 2; 
			}
	
		}

		// Only the car model for the current NamCar stays active, and its PlayerPrefs flag picks
		// between a Take button and a price label with a Buy button.
		if (NamCar == 0) {


			Cars [0].SetActive (true);
			Cars [2].SetActive (false);
			Cars [1].SetActive (false);

				if (PlayerPrefs.GetInt ("Car1") == 0) {
				
					PriceObj.SetActive (false);

					if (GUI.Button (new Rect (Screen.width / 3, Screen.height / 1.2f, (float)Screen.width / 3, Screen.height / 6.3f), "Take", Take)) {
						
					PlayerPrefs.SetInt ("TakeCar", 0);
					
					}
				}


				if (PlayerPrefs.GetInt("Car1") == 1) {
				
					PriceObj.SetActive (true);

					PriceIntObj.GetComponent<TextMesh> ().text = "$" + Prices[1];

					if (GUI.Button (new Rect (Screen.width / 3, Screen.height / 1.2f, (float)Screen.width / 3, Screen.height / 6.3f), "Buy", By)) {
					
						PlayerPrefs.SetInt ("Car1", 0);
					}
				}
		}
	
		if (NamCar == 1) {
			
			Cars [1].SetActive (true);
			Cars [0].SetActive (false);
			Cars [2].SetActive (false);

			// A flag of 1 hides the price label, and Take stores this car's index in TakeCar.
			if (PlayerPrefs.GetInt ("Car2") == 1) {

				PriceObj.SetActive (false);
				
				if (GUI.Button (new Rect (Screen.width / 3, Screen.height / 1.2f, (float)Screen.width / 3, Screen.height / 6.3f), "Take", Take)) {
					
					PlayerPrefs.SetInt ("TakeCar", 1);
					
				}
			}

			if (PlayerPrefs.GetInt ("Car2") == 0) {
				
				PriceObj.SetActive (true);


				PriceIntObj.GetComponent<TextMesh> ().text = "$" + Prices[1];

				if (GUI.Button (new Rect (Screen.width / 3, Screen.height / 1.2f, (float)Screen.width / 3, Screen.height / 6.3f), "Buy", By)) {

					// Buy sets the flag only when the stored Money is at least the listed price.
					if (PlayerPrefs.GetInt ("Money") >= Prices [1]) {
					
						PlayerPrefs.SetInt ("Car2", 1);
					}
				}
			}

		}


		if (NamCar == 2) {
			
			Cars [2].SetActive (true);
			Cars [0].SetActive (false);
			Cars [1].SetActive (false);

			if (PlayerPrefs.GetInt ("Car3") == 1) {

				PriceObj.SetActive (false);
				
				if (GUI.Button (new Rect (Screen.width / 3, Screen.height / 1.2f, (float)Screen.width / 3, Screen.height / 6.3f), "Take", Take)) {
					
					PlayerPrefs.SetInt ("TakeCar",2);
					
				}
			}

			if (PlayerPrefs.GetInt ("Car3") == 0) {
				
				PriceObj.SetActive (true);


				PriceIntObj.GetComponent<TextMesh> ().text = "$" + Prices[2];

				if (GUI.Button (new Rect (Screen.width / 3, Screen.height / 1.2f, (float)Screen.width / 3, Screen.height / 6.3f), "Buy", By)) {

					if (PlayerPrefs.GetInt ("Money") >= Prices [2]) {
					
						PlayerPrefs.SetInt ("Car3", 1);
					}
				}
			}
		
		}

	}



		if (Shop_Menu == 0) {
			
			if (GUI.Button (new Rect (Screen.width / 3, Screen.height / 1.7f, (float)Screen.width / 3, Screen.height / 6.3f), "Play", Take)) {
				
				Shop_Menu = 2;
				
				
			}
			
			if (GUI.Button (new Rect (Screen.width / 1.2f, Screen.height / 1.13f, Screen. width / 6, Screen.height / 9), "Shop", Back)) {
				
				Shop_Menu = 1;
				
			}
			
		}

		if(Shop_Menu == 2){

			int SetRandom = Random.Range (0, 3);
		
			// OnGUI runs several times per frame, so AddShow latches after the first request and
			// stops the video being requested again while the picker stays open.
			if (!AddShow) {

				Appodeal.show(AppodealAd.INTERSTITIAL_VIDEO);

				AddShow = true;
			}


			if(SetRandom == 1 && !AddShow)
			{
				Appodeal.show(AppodealAd.INTERSTITIAL);

				AddShow = true;
				
			}

			if (GUI.Button (new Rect (Screen.width / 13.3f, Screen.height / 3.5f, ((float)Screen.width / 3), ((float)Screen.height / 2)), "", Day)) {
				Application.LoadLevel (1);	
			}
			
			if (GUI.Button (new Rect (Screen.width / 1.65f, Screen.height / 3.5f, ((float)Screen.width / 3), ((float)Screen.height / 2)), "", Night)) {
				Application.LoadLevel (2);	
			}

			if (GUI.Button (new Rect (Screen.width / 1.2f, Screen.height / 1.13f, Screen. width / 6, Screen.height / 9), "Back", Back)) {
				
				Shop_Menu = 0;
				
			}

		}
	}



}
