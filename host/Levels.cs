// Host program: builds levels 0, 1 and 2 in code, as blank placeholders with the components and fields the scripts use.
using System.Linq;
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// x and z are local to the parent when one is given; y is always 0.
	/// </summary>
	static GameObject Make (string name, float x, float z, GameObject parent = null, string tag = "Untagged")
	{
		GameObject obj = new GameObject (name) { tag = tag };
		if (parent != null) {
			obj.transform.parent = parent.transform;
		}
		obj.transform.localPosition = new Vector3 (x, 0, z);
		return obj;
	}

	static T Add<T> (GameObject obj) where T : Component, new()
	{
		T component = obj.AddComponent<T> ();
		// Each public GUIStyle field gets a style named after the field, so a control drawn with
		// empty text shows that name and the tests can tap it by it.
		foreach (System.Reflection.FieldInfo field in typeof(T).GetFields ().Where (f => f.FieldType == typeof(GUIStyle))) {
			field.SetValue (component, new GUIStyle { name = field.Name });
		}
		return component;
	}

	static GameObject[] Models (GameObject parent)
	{
		// All three models start inactive; the scripts switch on the chosen one.
		GameObject[] cars = { Make ("Car 1", 0, 0, parent), Make ("Car 2", 0, 0, parent), Make ("Car 3", 0, 0, parent) };
		foreach (GameObject car in cars) {
			car.SetActive (false);
		}
		return cars;
	}

	static Transform Effect (string name)
	{
		// Effects, the road, the bots and the coin are built as templates outside Level.roots, so
		// they run no frames and are not found by tag; only their Instantiate copies take part.
		GameObject effect = Make (name, 0, 0);
		Add<DestroiInTime> (effect);
		return effect.transform;
	}

	public static void Menu ()
	{
		GameObject menu = Make ("Menu", 0, 0);
		Shop shop = Add<Shop> (menu);
		GameObject shopSet = Make ("Shop Set", 0, 0, menu);
		// Entry 0 is the menu set and entry 1 the shop set.
		shop.ObjForWindow = new[] { Make ("Menu Set", 0, 0, menu), shopSet };
		shop.PlaneObj = Make ("Turntable", 0, 0, shopSet);
		shop.Cars = Models (shop.PlaneObj);
		// Prices follow the order of the three models.
		shop.Prices = new[] { 0, 30, 60 };
		shop.SpeedRot = 30;
		shop.PriceObj = Make ("Price Tag", 0, 2, shopSet);
		shop.PriceIntObj = Make ("Price", 0, 0, shop.PriceObj);
		shop.PriceIntObj.AddComponent<TextMesh> ();
		Level.roots.Add (menu);
	}

	public static void Road (int index)
	{
		// The scripts and tests find the player by this tag.
		GameObject player = Make ("Player", 0, 0, null, "ScraptOfSpeed");
		Car car = Add<Car> (player);
		car.Me = player;
		car.NameLevelForRestart = index;
		car.RorR = Make ("Turn Right", 0, 0, player);
		car.RorL = Make ("Turn Left", 0, 0, player);
		car.StartPos = Make ("Straight", 0, 0, player);
		car.Destr = Effect ("Explosion");
		Add<CarOnMap> (player).Cars = Models (player);
		// As a child 5 ahead, this marker moves along with the player.
		Make ("LoockForwardObj", 0, 5, player, "LoockForwardObj");
		GameObject road = Make ("Road", 0, 0);
		Add<Out> (road);
		// Each road copy carries this marker 100 past its own start; a second marker at 100 is
		// also placed as a root below.
		Make ("Spawn", 0, 100, road, "Spawn");
		Add<CreateOut> (player).Out = road.transform;
		GameObject limits = Make ("EndPoint", 0, 5);
		EndPoint end = Add<EndPoint> (limits);
		// The limits sit 6.5 to either side of the centre line.
		end.Point_1 = Make ("Point_1", 6.5f, 0, limits);
		end.Point_2 = Make ("Point_2", -6.5f, 0, limits);
		GameObject spawner = Make ("SpawnCar", 0, 85);
		SpawnCar spawn = Add<SpawnCar> (spawner);
		// Five lane points, 2.5 apart, from -5 to 5.
		spawn.PointSpawn = new[] { -5, -2.5f, 0, 2.5f, 5 }.Select (x => Make ("PointSpawn", x, 0, spawner)).ToArray ();
		spawn.Cars = new[] { "Bot Car 1", "Bot Car 2" }.Select (name => {
			GameObject bot = Make (name, 0, 0, null, "Bot");
			Add<BotCar> (bot);
			return bot.transform;
		}).ToArray ();
		GameObject coin = Make ("Coin", 0, 0);
		Add<Coint> (coin).CointDestr = Effect ("Coin Pickup");
		spawn.Coint = coin.transform;
		Level.roots.AddRange (new[] { player, limits, spawner, Make ("Spawn", 0, 100, null, "Spawn") });
	}
}
