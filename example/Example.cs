// Plays the Unity engine's part for the Game scene: builds its objects, wires the scripts' public
// fields as the scene would, and runs frames of 0.02 s on the commands it reads, one a line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Example {
	/// <summary>
	/// Run reports on these objects after each command. Build assigns them again each time it runs,
	/// so they always point to the latest scene's objects.
	/// </summary>
	static GameObject ball, cam, log, logScore, ballScore;

	/// <summary>
	/// Prints one report line for each input line read. It stops at the end of input or once a
	/// script has called Application.Quit.
	/// </summary>
	public static void Main () {
		Build ();
		string line;
		// The quit check comes before ReadLine, so no further line is consumed after a quit.
		while (!Application.quitRequested && (line = Console.ReadLine ()) != null)
			Console.WriteLine (Run (line));
	}

	/// <summary>
	/// Clears the scene and any pending level request, then creates the objects, wires their public
	/// fields, and runs Start once. Coroutines left from an earlier scene are not removed here.
	/// Engine.Step discards them when their wait ends, because their owners are no longer in the
	/// scene.
	/// </summary>
	public static void Build () {
		Engine.scene.Clear ();
		// Left set, the request would make Frame rebuild the scene on every frame.
		Application.levelToLoad = null;
		var blackScreen = new GameObject ("BlackScreen");
		blackScreen.AddComponent<Animator> ();
		var music = new GameObject ("Music");
		music.AddComponent<Animator> ();
		music.AddComponent<AudioSource> ();
		// Inactive objects get neither Start nor Update until a script activates them. Their Start
		// then runs at the end of that frame.
		music.SetActive (false);
		ball = new GameObject ("Ball");
		// Rigidbody is added before BallScript, so in each frame's Update the body moves before
		// the script runs.
		ball.AddComponent<Rigidbody> ();
		ball.AddComponent<AudioSource> ();
		ball.AddComponent<Collider> ();
		ball.transform.position = new Vector3 (0, 3, 0);
		ball.SetActive (false);
		cam = new GameObject ("CamUp");
		cam.AddComponent<CamUpScript> ().theBall = ball.transform;
		cam.transform.position = new Vector3 (0, 8, -15);
		log = new GameObject ("Log");
		log.AddComponent<LogScript> ().theLog = log.transform;
		logScore = new GameObject ("LogScore");
		logScore.AddComponent<Text> ();
		ballScore = new GameObject ("BallScore");
		ballScore.AddComponent<Text> ();
		var scoring = new GameObject ("Scoring");
		scoring.AddComponent<AudioSource> ();
		var scoringSystem = scoring.AddComponent<ScoringSystem> ();
		scoringSystem.LogScoreObject = logScore;
		scoringSystem.BallScoreObject = ballScore;
		scoringSystem.Ball = ball;
		scoringSystem.Log = log;
		scoringSystem.Music = music;
		scoringSystem.BlackScreen = blackScreen;
		var ballScript = ball.AddComponent<BallScript> ();
		ballScript.CamUp = cam;
		ballScript.Scoring = scoring;
		var blackScreenScript = blackScreen.AddComponent<BlackScreenScript> ();
		blackScreenScript.Ball = ball;
		blackScreenScript.Music = music;
		var respawner = new GameObject ("Respawner").AddComponent<RespawnerScript> ();
		respawner.Ball = ball.transform;
		respawner.Log = log.transform;
		respawner.Scoring = scoring;
		var childer = new GameObject ("Childer").AddComponent<ChilderScript> ();
		childer.Ball = ball.transform;
		childer.Cam = cam;
		var water = new GameObject ("Water");
		water.AddComponent<AudioSource> ();
		water.AddComponent<WaterScript> ();
		var gui = new GameObject ("GUI");
		gui.AddComponent<gameDownGUI> ().theLog = log.transform;
		gui.AddComponent<gameUpGUI> ().theBall = ball.transform;
		// This comes last so that every Start sees the fields already wired.
		Engine.StartNew ();
	}

	/// <summary>
	/// Returns null for a name that was destroyed or never built.
	/// </summary>
	public static GameObject Find (string name) => Engine.scene.FirstOrDefault (g => g.name == name);

	// A scene that asked for a level is built again before the next frame.
	static void Frame () {
		// The rebuild happens before the step, so the new scene's first frame follows its Start
		// calls at once.
		if (Application.levelToLoad == "Game") Build ();
		Engine.Step (0.02f);
	}

	public static string Run (string line) {
		// A blank line leaves no words, matches no case and only produces a report.
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault ()) {
		case "wait":
			// Keys named after the duration stay held for every frame of the wait and are released
			// at its end.
			Input.keys.UnionWith (words.Skip (2));
			// The frame count is seconds / 0.02, rounded; for example, 2.9 gives 145 frames. A
			// quit stops the loop early.
			for (int i = (int)Math.Round (float.Parse (words[1]) / 0.02f); i > 0 && !Application.quitRequested; i--) Frame ();
			Input.keys.Clear ();
			break;
		case "click": Input.mouseDown = true; Frame (); break;
		// One touch whose phase is the enum's first value, Began. Engine.Step clears it after the
		// frame.
		case "touch": Input.touches = new Touch[1]; Frame (); break;
		// Calls the method on every component of the named object, passing the ball's collider to
		// methods that take an argument.
		case "send": Find (words[1]).SendMessage (words[2], ball.GetComponent<Collider> ()); Frame (); break;
		// Child transforms move along with the object. As with click, touch and send, one frame
		// follows.
		case "move": Find (words[1]).transform.position = new Vector3 (float.Parse (words[2]), float.Parse (words[3]), float.Parse (words[4])); Frame (); break;
		}
		// Lists the clock, the ball's position and velocity, the log's tilt, the camera and its
		// parent, both score texts, and every active object.
		return $"t={Time.time:0.00} ball={ball.transform.position} v={ball.GetComponent<Rigidbody> ().velocity} logZ={log.transform.rotation.z:0.000} "
			+ $"cam={cam.transform.position} in {cam.transform.parent?.gameObject.name ?? "-"} log: {logScore.GetComponent<Text> ().text} "
			+ $"ball: {ballScore.GetComponent<Text> ().text} active: {string.Join (" ", Engine.scene.Where (g => g.activeSelf).Select (g => g.name))}";
	}
}
