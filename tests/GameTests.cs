/*
 * Drives the game through the host's commands and frames and checks what the scripts draw, save
 * and build. Each test loads a level with Open, which runs one frame so OnGUI has filled
 * GUI.drawn, then taps drawn controls by label, holds keys or waits, and reads positions, saved
 * values, the ad call and the loaded level. The helpers find controls in GUI.drawn and objects
 * among the active objects under Level.roots, and Place drops a copy of one of the spawner's
 * templates in front of the player. All of this runs on static state shared by every test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	static void Open (int level)
	{
		// A test that ends paused or crashed leaves timeScale at 0, and Load does not reset it.
		Time.timeScale = 1;
		Host.Load (level);
		Host.Frame ();
	}

	static bool Shows (string label)
	{
		// Matches by text, or for an empty text by the style name that Levels gave from the field
		// name.
		return GUI.drawn.Any (d => d.text == label || d.text == "" && d.style.name == label);
	}

	static void Tap (string label, int seconds = 0)
	{
		Rect r = GUI.drawn.First (d => d.text == label || d.text == "" && d.style.name == label).rect;
		// Taps the middle of the first matching control, truncated to whole numbers: a rect at
		// (100, 200) sized 50 by 30 gives "touch 125 215". Run returns false only for an unknown
		// command.
		Assert.True (Host.Run ("touch " + (int)(r.x + r.width / 2) + " " + (int)(r.y + r.height / 2) + (seconds > 0 ? " " + seconds : "")));
	}

	static GameObject Find (string name)
	{
		// Only objects active in the hierarchy count, so a hidden set reads as null.
		return Level.Objects ().FirstOrDefault (o => o.name == name && o.activeInHierarchy);
	}

	static Car Player ()
	{
		return GameObject.FindGameObjectWithTag ("ScraptOfSpeed").GetComponent<Car> ();
	}

	static UnityEngine.Object Place (Func<SpawnCar, Transform> prefab, float ahead)
	{
		// The copy lands ahead units along z from the player; when the template is a Transform,
		// the copy's Transform comes back.
		return UnityEngine.Object.Instantiate (prefab (Find ("SpawnCar").GetComponent<SpawnCar> ()), Player ().transform.position + new Vector3 (0, 0, ahead), Quaternion.identity);
	}

	[Fact]
	public void MenuOpensTheLinksTheShopAndTheChoice ()
	{
		Open (0);
		StringWriter output = new StringWriter ();
		// Redirected after Open so the capture holds what the taps print.
		Console.SetOut (output);
		Tap ("Vk");
		Tap ("PlayeMarket");
		Assert.Contains ("open URL http://social.example/studio", output.ToString ());
		Assert.Contains ("open URL https://store.example/developer?id=studio", output.ToString ());
		Tap ("Shop");
		Assert.NotNull (Find ("Shop Set"));
		Assert.Null (Find ("Menu Set"));
		Tap ("Back");
		Assert.NotNull (Find ("Menu Set"));
		Tap ("Play");
		Assert.True (Shows ("Day") && Shows ("Night"));
	}

	[Fact]
	public void ShopCyclesBuysOnlyWithEnoughMoneyAndTheTakenCarDrives ()
	{
		// Saved values outlive a test, so this test sets the ones it reads and puts TakeCar back
		// at the end.
		PlayerPrefs.SetInt ("Money", 20);
		PlayerPrefs.SetInt ("Car2", 0);
		Open (0);
		Tap ("Shop");
		Assert.True (Shows ("$20") && Shows ("Take"));
		Tap ("Left");
		Assert.NotNull (Find ("Car 3"));
		Assert.Equal ("$60", Find ("Price").GetComponent<TextMesh> ().text);
		Tap ("Right");
		Assert.NotNull (Find ("Car 1"));
		Assert.Null (Find ("Price Tag"));
		Tap ("Right");
		Assert.Equal ("$30", Find ("Price").GetComponent<TextMesh> ().text);
		Tap ("Buy");
		Assert.Equal (0, PlayerPrefs.GetInt ("Car2"));
		PlayerPrefs.SetInt ("Money", 30);
		Tap ("Buy");
		Assert.Equal (1, PlayerPrefs.GetInt ("Car2"));
		Tap ("Take");
		Assert.Equal (1, PlayerPrefs.GetInt ("TakeCar"));
		Tap ("Back");
		Tap ("Play");
		Tap ("Day");
		Assert.NotNull (Find ("Car 2"));
		Assert.Null (Find ("Car 1"));
		PlayerPrefs.SetInt ("TakeCar", 0);
	}

	[Fact]
	public void ChoiceAsksForOneVideoAndLoadsDayOrNight ()
	{
		Open (0);
		Appodeal.shown = 0;
		Tap ("Play");
		Assert.Equal (AppodealAd.INTERSTITIAL_VIDEO, Appodeal.shown);
		Appodeal.shown = 0;
		Tap ("Back");
		Tap ("Play");
		Assert.Equal (0, Appodeal.shown);
		Tap ("Night");
		Assert.Equal (2, Host.level);
		Open (0);
		Tap ("Play");
		Tap ("Day");
		Assert.Equal (1, Host.level);
	}

	[Fact]
	public void CarSpeedsUpCountsTheDistanceAndSteersUpToTheLimits ()
	{
		Open (1);
		Car car = Player ();
		Host.Run ("wait 6");
		Assert.InRange (car.Speed, 10f, 10.01f);
		Assert.InRange (car.MetreFloat, 57f, 57.5f);
		Assert.True (Shows ("20 km/h") && Shows ("57"));
		Assert.Equal (car.MetreFloat, car.transform.position.z, 3);
		Host.Run ("key D 1");
		Assert.InRange (car.transform.position.x, 2.4f, 2.6f);
		Host.Run ("key A 2");
		Assert.InRange (car.transform.position.x, -2.7f, -2.5f);
		Tap ("Right", 1);
		Assert.InRange (car.transform.position.x, -0.2f, 0.1f);
		Tap ("Left", 1);
		Assert.InRange (car.transform.position.x, -2.8f, -2.4f);
		Host.Run ("key A 2");
		Assert.InRange (car.transform.position.x, -4.8f, -4.4f);
		Host.Run ("key D 4");
		Assert.InRange (car.transform.position.x, 4.4f, 4.8f);
		// "key W 1" forms "key W N", which Run does not accept.
		Assert.False (Host.Run ("key W 1"));
		car.Speed = 37.999f;
		Host.Run ("wait 0.1");
		Assert.InRange (car.Speed, 38f, 38.004f);
		Assert.True (Shows ("76 km/h"));
	}

	[Fact]
	public void SpawnCarKeepsAheadDropsCarsAndCoinsAndBotsGoFarBehind ()
	{
		Open (1);
		SpawnCar spawner = Find ("SpawnCar").GetComponent<SpawnCar> ();
		Assert.Equal (85.18f, spawner.transform.position.z, 3);
		GameObject bot = Level.roots.Single (o => o.tag == "Bot");
		float[] lanes = { -5, -2.5f, 0, 2.5f, 5 };
		Assert.Contains (bot.transform.position.x, lanes);
		Assert.Contains (Level.roots.Single (o => o.name == "Coin(Clone)").transform.position.x, lanes);
		Assert.Contains (spawner.TimeSpawn, new[] { 4f, 5f });
		Assert.InRange (spawner.TimeSpawn_Coint, 10, 14);
		Host.Run ("wait 1");
		Assert.Equal (92.18f, bot.transform.position.z, 3);
		spawner.timeSpawnDilenna = 10;
		spawner.TimeSpawn = 0;
		Host.Frame ();
		Assert.Equal (2, Level.roots.Count (o => o.tag == "Bot"));
		Assert.InRange (spawner.TimeSpawn, 0.6f, 3f);
		bot.transform.position = Player ().transform.position - new Vector3 (0, 0, 101);
		Host.Frame ();
		// Object's == reports a destroyed object as equal to null once the frame has removed it.
		Assert.True (bot == null);
		// With only the lanes at -5 and -2.5 left, every bot or coin spawned from here lands left
		// of -2; twenty frames of forced spawns are counted against 40.
		spawner.PointSpawn = spawner.PointSpawn.Take (2).ToArray ();
		for (int i = 0; i < 20; i++) {
			spawner.TimeSpawn = spawner.TimeSpawn_Coint = 0;
			Host.Frame ();
		}
		Assert.True (Level.roots.Count (o => o.transform.position.x < -2 && (o.tag == "Bot" || o.name == "Coin(Clone)")) >= 40);
	}

	[Fact]
	public void CoinAddsTenShowsThePickupAndItGoes ()
	{
		Open (1);
		PlayerPrefs.SetInt ("Money", 5);
		// Placed 3 ahead, the coin is beyond the host's touch distance of 2 until the car closes
		// in.
		Transform coin = (Transform)Place (s => s.Coint, 3);
		Host.Run ("wait 0.5");
		Assert.Equal (15, PlayerPrefs.GetInt ("Money"));
		Assert.True (coin.gameObject == null);
		Assert.True (Shows ("15"));
		Assert.NotNull (Find ("Coin Pickup(Clone)"));
		Host.Run ("wait 2");
		Assert.Null (Find ("Coin Pickup(Clone)"));
	}

	[Fact]
	public void BotAheadCrashesFreezesTimeAndRestartsOrLeaves ()
	{
		foreach (string button in new[] { "Restart", "Menu" }) {
			// Each button starts from a fresh level 2.
			Open (2);
			Assert.Equal (8, Appodeal.shown);
			Place (s => s.Cars [0], 3);
			Host.Run ("wait 1");
			float z = Player ().transform.position.z;
			Host.Run ("wait 1");
			Assert.Equal (z, Player ().transform.position.z);
			Assert.Equal (0, Time.timeScale);
			Assert.Equal (16, Appodeal.shown);
			Assert.NotNull (Find ("Explosion(Clone)"));
			Assert.True (Shows ("" + Mathf.Round (Player ().MetreFloat)));
			Tap (button);
			Assert.Equal (button == "Restart" ? 2 : 0, Host.level);
			Assert.Equal (1, Time.timeScale);
		}
		Assert.True (Shows ("Play"));
	}

	[Fact]
	public void PauseFreezesResumeDrivesOnAndMenuLeaves ()
	{
		Open (1);
		Tap ("Pause");
		float z = Player ().transform.position.z;
		Host.Run ("wait 1");
		Assert.Equal (z, Player ().transform.position.z);
		Assert.Equal (0, Time.timeScale);
		Tap ("Resume");
		Host.Run ("wait 1");
		Assert.True (Player ().transform.position.z > z + 9);
		Tap ("Pause");
		Tap ("Menu");
		Assert.Equal (0, Host.level);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void RoadIsLaidAtEachNearSpawnMarkerAndRemovedFarAway ()
	{
		Open (1);
		Host.Frame ();
		Func<float[]> roads = () => Level.roots.Where (o => o.name == "Road(Clone)").Select (o => o.transform.position.z).ToArray ();
		Assert.Equal (new[] { 100f, 200f }, roads ());
		for (int z = 150; z <= 650; z += 100) {
			// Each step moves the player 100 further and runs five frames.
			Player ().transform.position = new Vector3 (0, 0, z);
			Host.Run ("wait 0.1");
		}
		Assert.Equal (new[] { 200f, 300f, 400f, 500f, 600f, 700f, 800f, 900f }, roads ());
	}
}
