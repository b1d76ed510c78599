/*
 * Drives the player car forward with rising speed, steers it sideways from keys or on-screen
 * buttons, and draws an immediate-mode GUI chosen by _window: 0 play, 1 crashed, 2 paused. Update
 * reads the steering flags left by the keys and the last OnGUI pass and applies the movement,
 * while OnGUI clears and re-sets those flags on the play screen. A collision with a "Bot"-tagged
 * object switches to the crash screen. The crash and pause screens set timeScale to 0, which
 * zeroes Time.deltaTime and so freezes all movement in Update.
 */
using UnityEngine;

public class Car : MonoBehaviour {
	public int NameLevelForRestart;
	public Transform Destr;
	public float MetreFloat;
	public float Speed;
	public bool RotRight, RotLeft;
	public GameObject Me;
	public GUIStyle Right, Left;
	public bool PointR, PointL;
	public GameObject RorR, RorL, StartPos;
	public GUIStyle Button, Box, BoxPause, Text, TextSpeed, Pause, Coints, Metters;
	public float w, s, a, d;
	/// <summary>
	/// 0 is the play screen, 1 the crash screen and 2 the pause screen; OnGUI draws only the screen
	/// matching this value.
	/// </summary>
	public int _window;
	public string appKey = "YOUR_APPODEAL_APP_KEY";

	void Start () {
		Speed = 9f;
		Appodeal.initialize (appKey);

	}

	void Update () {
	
		if (_window == 0) {
			Appodeal.show (8);		 
		} else {
			Appodeal.show (16);	
		}
		// Acceleration is one unit per six seconds of scaled time, so climbing from the start
		// value of 9 to 38 takes about 29 × 6 = 174 seconds; the last frame may overshoot 38
		// slightly.
		if (Speed < 38f) {
			Speed += Time.deltaTime/6;
		}
		// Distance accumulates as speed times frame time and is shown rounded on the GUI.
		MetreFloat += Time.deltaTime * Speed;

		Me.transform.position = new Vector3 (Me.transform.position.x, Me.transform.position.y, Me.transform.position.z + Time.deltaTime * Speed);

		// Keys only set the flags; OnGUI clears them on the play screen, so a key steers only
		// while it is held.
		if(Input.GetKey(KeyCode.A)){
			RotRight = true;
		}

		if (Input.GetKey (KeyCode.D)) {
			RotLeft = true;
		}

		// PointL, set by EndPoint near one end point, blocks this direction. RotRight moves x down
		// at a quarter of Speed, e.g. 2.25 units per second at Speed 9.
		if (RotRight && !PointL) {
			// The Lerp factor grows with speed: at Speed 9 and 60 frames per second it is 0.15 per
			// frame.
			transform.rotation = Quaternion.Lerp (transform.rotation , RorR.transform.rotation , Time.deltaTime * Speed);
			Me.transform.position = new Vector3 (Me.transform.position.x - Time.deltaTime * Speed / 4, Me.transform.position.y, Me.transform.position.z);
		}

		if (RotLeft && !PointR) {
			transform.rotation = Quaternion.Lerp (transform.rotation , RorL.transform.rotation , Time.deltaTime * Speed);
			Me.transform.position = new Vector3 (Me.transform.position.x + Time.deltaTime * Speed / 4, Me.transform.position.y, Me.transform.position.z);
		}

		// With no steering flag set, the car turns back toward StartPos's rotation.
		if (!RotLeft && !RotRight) {
			transform.rotation = Quaternion.Lerp (transform.rotation , StartPos.transform.rotation , Time.deltaTime * Speed);
		}

	}

	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag == "Bot") {
			// Destr is spawned at the car's pose as the crash effect before the crash screen takes
			// over.
			Instantiate (Destr, transform.position, transform.rotation);
			_window = 1;
		}
	}

	void OnGUI(){

		if (_window == 0) {
			// Because the flags are cleared here, a RepeatButton must report held in each GUI pass
			// to keep steering.
			RotLeft = false;
			RotRight = false;
			// timeScale is global and persists across scene loads. It returns to 1 when this
			// play screen is drawn or Menu is pressed.
			Time.timeScale = 1;
			if (GUI.Button (new Rect (Screen.width/1.19f, Screen.height/200, Screen.width/6.3f, Screen.height/4.55f), string.Empty, Pause)) {
				_window = 2;	
			}
			GUI.Box (new Rect (Screen.width/200, Screen.height/200, Screen.width/4, Screen.height/8), "" +  PlayerPrefs.GetInt ("Money"), Coints);
			GUI.Box (new Rect (Screen.width/200, Screen.height/8, Screen.width/4, Screen.height/8), "" + Mathf.Round (MetreFloat), Metters);
			// Shown speed is Speed doubled and rounded, so the start value 9 reads as 18 km/h.
			GUI.Box (new Rect (Screen.width/150, Screen.height/19, Screen.width/3.88f, Screen.height/0.8f), "" + Mathf.Round (Speed * 2) + " km/h", TextSpeed);

			// The right-hand button sets RotLeft, which moves x up, the same as the D key.
			if (GUI.RepeatButton (new Rect (Screen.width/1.2f, Screen.height/1.35f, Screen.width/6.6f, Screen.height/4.6f), string.Empty, Right)) {
				RotLeft = true;
			}
			if (GUI.RepeatButton (new Rect (Screen.width/90, Screen.height/1.35f, Screen.width/6.6f, Screen.height/4.6f), string.Empty, Left)) {
				RotRight = true;
			}
		}

		if (_window == 1) {
			// Setting timeScale to 0 on every pass keeps the game frozen while this screen is
			// shown.
			Time.timeScale = 0;
			GUI.Box (new Rect (Screen.width/7.5f, Screen.height/6, Screen.width/1.4f, Screen.height/1.7f), string.Empty, Box);
			GUI.Box (new Rect (Screen.width/2.4f, Screen.height/2, Screen.width/3.4f, Screen.height/5.4f), "" +  Mathf.Round(MetreFloat), Text);
			GUI.Box (new Rect (Screen.width/2.4f, Screen.height/2.55f, Screen.width/3.4f, Screen.height/5.4f), "" +  PlayerPrefs.GetInt("Money"), Text);
			if (GUI.Button (new Rect (Screen.width/6, Screen.height/1.3f, Screen.width/3.4f, Screen.height/5.4f), "Restart", Button)) {
					// Reloads the scene whose build index is NameLevelForRestart.
					Application.LoadLevel (NameLevelForRestart);
			}
			if (GUI.Button (new Rect (Screen.width/1.94f, Screen.height/1.3f, Screen.width/3.4f, Screen.height/5.4f), "Menu", Button)) {
				Time.timeScale = 1;
				Application.LoadLevel (0);
			}

		}

		if (_window == 2) {
			Time.timeScale = 0;
			GUI.Box (new Rect (Screen.width/7.5f, Screen.height/6, Screen.width/1.4f, Screen.height/1.7f), string.Empty, BoxPause);
			GUI.Box (new Rect (Screen.width/2.4f, Screen.height/2, Screen.width/3.4f, Screen.height/5.4f), "" + Mathf.Round (MetreFloat),Text);
			GUI.Box (new Rect (Screen.width/2.4f, Screen.height/2.55f, Screen.width/3.4f, Screen.height/5.4f), "" + PlayerPrefs.GetInt ("Money"),Text);
			if (GUI.Button (new Rect (Screen.width/6, Screen.height/1.3f, Screen.width/3.4f, Screen.height/5.4f), "Resume", Button)) {
					// Resume only changes _window; the play screen then restores timeScale on its
					// next pass.
					_window = 0;
			}
			if (GUI.Button (new Rect (Screen.width/1.94f, Screen.height/1.3f, Screen.width/3.4f, Screen.height/5.4f), "Menu", Button)) {
				Time.timeScale = 1;
				Application.LoadLevel (0);
			}
		}
	}
}
