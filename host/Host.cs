// Host program: plays the Unity player's part, running the levels' frames and taking a player's taps and keys as typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	public static int level;
	/// <summary>
	/// Pairs of active roots that were closer than 2 units at the end of the last frame; a pair
	/// gets OnCollisionEnter only on the frame it joins this set, not while it stays close.
	/// </summary>
	static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)> ();

	public static void Main ()
	{
		// Set before anything runs, so Show and the scripts' labels print numbers with a dot
		// whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Load (0);
		Frame ();
		Show ();
		for (string line; (line = Console.ReadLine ()) != null;) {
			if (Run (line)) {
				Show ();
			}
		}
	}

	public static bool Run (string line)
	{
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// A word becomes its value only if it parses as a finite number of at least zero; any
		// other word, a negative one included, becomes NaN and stays a word in the command form.
		float[] number = word.Select (w => float.TryParse (w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) && float.IsFinite (f) && f >= 0 ? f : float.NaN).ToArray ();
		// Numeric words turn into N, so "touch 100 200" gives "touch N N", while "key W 1" gives
		// "key W N", which matches no branch and prints the help.
		string form = string.Join (" ", word.Select ((w, i) => float.IsNaN (number [i]) ? w : "N"));
		if (form == "wait N") {
			Frames (number [1]);
		} else if (form == "key A N" || form == "key D N") {
			Input.held = word [1] == "A" ? KeyCode.A : KeyCode.D;
			Frames (number [2]);
			Input.held = KeyCode.None;
		} else if (form == "touch N N" || form == "touch N N N") {
			GUI.touch = new Vector3 (number [1], number [2], 0);
			// Frame clears touchBegan after OnGUI, so only the first held frame sees the tap
			// begin; later frames see just a held touch.
			GUI.touchBegan = true;
			// At least one frame of 0.02 seconds runs, so a touch without a time still reaches
			// OnGUI; the frame after clearing touch lets scripts see the release.
			Frames (Math.Max (word.Length == 4 ? number [3] : 0, 0.02f));
			GUI.touch = null;
			Frame ();
		} else {
			Console.WriteLine ("commands: wait S | key A S | key D S | touch X Y [S]");
			return false;
		}
		return true;
	}

	static void Frames (float seconds)
	{
		// The span is rounded to whole frames of 0.02 seconds, so "wait 1" runs 50 frames.
		for (int i = 0; i < Math.Round (seconds / 0.02f); i++) {
			Frame ();
		}
	}

	static List<MonoBehaviour> Behaviours ()
	{
		// Collected once per frame, so objects made during a frame start running on the next one.
		return Level.Objects ().Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
	}

	static void Send (Component component, string message, params object[] args)
	{
		component.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (component, args);
	}

	public static void Frame ()
	{
		List<MonoBehaviour> behaviours = Behaviours ();
		// Every new behaviour gets Awake before any behaviour gets Start or Update in this frame.
		foreach (MonoBehaviour b in behaviours.Where (b => !b.awake)) {
			b.awake = true;
			Send (b, "Awake");
		}
		foreach (MonoBehaviour b in behaviours) {
			if (!b.started) {
				b.started = true;
				Send (b, "Start");
			}
			Send (b, "Update");
		}
		// Cleared just before OnGUI so it holds only this frame's controls, which Show prints and
		// the tests search.
		GUI.drawn.Clear ();
		foreach (MonoBehaviour b in behaviours) {
			Send (b, "OnGUI");
		}
		GUI.touchBegan = false;
		// Only active roots are tested, by their own positions; children never take part
		// separately.
		List<GameObject> roots = Level.roots.Where (o => o.activeSelf).ToList ();
		HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)> ();
		for (int i = 0; i < roots.Count; i++) {
			for (int j = i + 1; j < roots.Count; j++) {
				if (Vector3.Distance (roots [i].transform.position, roots [j].transform.position) < 2 && now.Add ((roots [i], roots [j])) && !touching.Contains ((roots [i], roots [j]))) {
					// Both directions are sent so each object's components hear of the other.
					Touch (roots [i], roots [j]);
					Touch (roots [j], roots [i]);
				}
			}
		}
		touching = now;
		// Destroy only queues an object; here, after every script has run, it leaves the scene and
		// it and its descendants are marked destroyed, so comparing them with null gives true.
		foreach (GameObject gone in Level.destroyed) {
			Level.roots.Remove (gone);
			gone.transform.parent?.children.Remove (gone.transform);
			foreach (GameObject o in Level.Walk (gone)) {
				o.destroyed = true;
			}
		}
		Level.destroyed.Clear ();
		// A level asked for during the frame is built only after the frame has finished.
		if (Level.next >= 0) {
			Console.WriteLine ("load level " + Level.next);
			Load (Level.next);
		}
	}

	static void Touch (GameObject obj, GameObject other)
	{
		foreach (Component component in obj.components) {
			Send (component, "OnCollisionEnter", new Collision { gameObject = other });
		}
	}

	static void Show ()
	{
		foreach ((string kind, Rect rect, string text, GUIStyle style) in GUI.drawn) {
			// A control with empty text prints its style name in brackets instead.
			Console.WriteLine ("{0} {1} at ({2:0}, {3:0}, {4:0}, {5:0})", kind, text == "" ? "[" + style.name + "]" : "\"" + text + "\"", rect.x, rect.y, rect.width, rect.height);
		}
		foreach (GameObject root in Level.roots) {
			Show (root, "");
		}
	}

	static void Show (GameObject obj, string indent)
	{
		// An inactive object hides its whole subtree.
		if (!obj.activeSelf) {
			return;
		}
		Vector3 p = obj.transform.position;
		TextMesh mesh = obj.GetComponent<TextMesh> ();
		Console.WriteLine ("{0}{1} ({2:0.##}, {3:0.##}, {4:0.##}){5}", indent, obj.name, p.x, p.y, p.z, mesh == null ? "" : " \"" + mesh.text + "\"");
		foreach (Transform child in obj.transform.children) {
			Show (child.gameObject, indent + "  ");
		}
	}

	public static void Load (int index)
	{
		level = index;
		Level.next = -1;
		Level.roots = new List<GameObject> ();
		Level.destroyed.Clear ();
		GUI.drawn.Clear ();
		touching.Clear ();
		// Index 0 builds the menu; any other index builds a road that keeps that index.
		if (index == 0) {
			Levels.Menu ();
		} else {
			Levels.Road (index);
		}
	}
}
