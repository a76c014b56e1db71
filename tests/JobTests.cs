/*
 * Drives the Game scene through Example.Run with the same command lines a user would type, then
 * reads back object state, score texts and animator flags. xUnit makes a new instance for each
 * test, so the constructor rebuilds the scene before every test. The helpers only wrap Find and
 * Run, and StartGame leaves the ball active and in play. Time.time is never reset between tests,
 * so assertions compare lengths of play rather than absolute clock values.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in keeps the clock, the input and the scene in static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the Game scene that the example builds, with the example's own commands.
public class JobTests {
	/// <summary>
	/// Clearing quitRequested is needed because EscapeEndsTheProgram sets it, and any later wait
	/// loop would then stop after no frames.
	/// </summary>
	public JobTests () { Application.quitRequested = false; Example.Build (); }

	static GameObject Find (string name) => Example.Find (name);
	static void Run (params string[] lines) { foreach (var line in lines) Example.Run (line); }
	/// <summary>
	/// The click plus 150 frames of waiting is enough time for the ball to become active, as
	/// TitleScreenStartsTheGame checks.
	/// </summary>
	static void StartGame () => Run ("click", "wait 3");
	static string Text (string name) => Find (name).GetComponent<Text> ().text;
	/// <summary>
	/// Reads z from the rotation as the setter stores it, divided by the quaternion's length.
	/// </summary>
	static float LogZ => Find ("Log").transform.rotation.z;

	[Theory]
	[InlineData ("click")]
	[InlineData ("touch")]
	public void TitleScreenStartsTheGame (string start) {
		Run (start);
		Assert.True (Find ("BlackScreen").GetComponent<Animator> ().GetBool ("StartGame"));
		Assert.True (Find ("Music").activeSelf);
		// The start frame plus 145 frames is just short of the point where the ball appears; the
		// next 5 frames cross it.
		Run ("wait 2.9");
		Assert.False (Find ("Ball").activeSelf);
		Run ("wait 0.1");
		Assert.True (Find ("Ball").activeSelf);
		Assert.False (Find ("BlackScreen").activeSelf);
	}

	[Theory]
	[InlineData ("send Ball BallRotateLeftDown", "", "send Ball BallRotateLeftUp", -10)]
	[InlineData ("send Ball BallRotateRightDown", "", "send Ball BallRotateRightUp", 10)]
	[InlineData ("wait 0.02 q", "q", "wait 0.02", 10)]
	[InlineData ("wait 0.02 e", "e", "wait 0.02", -10)]
	public void BallPlayerSteersTheBall (string down, string key, string up, float speedAfterOneSecond) {
		StartGame ();
		// The press frame plus 49 frames makes one second of play. When key is empty, the trailing
		// space is dropped by Run's split, so no key is held.
		Run (down, "wait 0.98 " + key);
		Assert.Equal (speedAfterOneSecond, Find ("Ball").GetComponent<Rigidbody> ().velocity.x, 3);
		// After the release the velocity stays the same for a second, so the ball keeps its speed
		// instead of slowing down.
		Run (up, "wait 1");
		Assert.Equal (speedAfterOneSecond, Find ("Ball").GetComponent<Rigidbody> ().velocity.x, 3);
	}

	[Theory]
	[InlineData ("send Log LogRotateLeftDown", "", 1)]
	[InlineData ("send Log LogRotateRightDown", "", -1)]
	[InlineData ("wait 0.02 a", "a", 1)]
	[InlineData ("wait 0.02 d", "d", -1)]
	public void LogPlayerTiltsTheLogUpToItsLimit (string down, string key, float sign) {
		// Ten frames in all tilt the log to about 0.14. The sign factor lets both directions share
		// the same bounds.
		Run (down, "wait 0.18 " + key);
		Assert.Equal (0.14, sign * LogZ, 2);
		Run ("wait 1 " + key);
		// A further 50 frames with the key held leave the tilt inside a narrow band instead of
		// letting it grow, which shows the limit.
		Assert.InRange (sign * LogZ, 0.35f, 0.365f);
	}

	[Fact]
	public void BallPlayerScoresWhileTheBallStaysAboveMinusFive () {
		StartGame ();
		Run ("wait 10.1");
		Assert.Equal ("Score: 1", Text ("BallScore"));
		// With the ball at exactly y = -5, twenty seconds add no point, so the score needs y
		// strictly above -5.
		Run ("move Ball 0 -5 0", "wait 20");
		Assert.Equal ("Score: 1", Text ("BallScore"));
		Run ("wait 0.02 r", "wait 10.1");
		Assert.Equal ("Score: 2", Text ("BallScore"));
		// Holding r for five frames instead of one still gives only one more point after 10.1 s.
		Run ("wait 0.1 r", "wait 10.1");
		Assert.Equal ("Score: 3", Text ("BallScore"));
	}

	[Theory]
	[InlineData ("send Respawner OnTriggerEnter", "Score: 1")]
	[InlineData ("wait 0.02 r", "Score: 0")]
	public void RespawnerAndResetBringBackTheLogAndBall (string reset, string logScore) {
		StartGame ();
		// Tilts the log, pushes the ball, attaches the camera and drops the ball far below, so the
		// reset has every kind of state to undo.
		Run ("wait 0.2 a", "wait 0.2 q", "send Childer OnTriggerEnter", "move Ball 3 -20 0", reset);
		Assert.Equal (0, LogZ);
		Assert.Equal (new Vector3 (0, 3, 0), Find ("Ball").transform.position);
		Assert.Equal (new Vector3 (), Find ("Ball").GetComponent<Rigidbody> ().velocity);
		Assert.Null (Find ("CamUp").transform.parent);
		Assert.Equal (new Vector3 (0, 8, -15), Find ("CamUp").transform.position);
		// A respawner trigger gives the log player a point, while a reset with r does not.
		Assert.Equal (logScore, Text ("LogScore"));
		Assert.Equal ("Score: 0", Text ("BallScore"));
	}

	[Theory]
	[InlineData ("LogScore", "BallScore", true)]
	[InlineData ("BallScore", "LogScore", false)]
	public void TenPointsWinAndTheGameStartsAgain (string winner, string loser, bool logWins) {
		StartGame ();
		// Ten respawner triggers give the log player ten points, while 100.3 s of play gives the
		// ball player ten points.
		if (logWins) for (int i = 0; i < 10; i++) Run ("send Respawner OnTriggerEnter");
		else Run ("wait 100.3");
		Assert.Equal ("WINNER", Text (winner));
		Assert.Equal ("LOSER", Text (loser));
		Assert.Null (Find ("Ball"));
		Assert.Null (Find ("Log"));
		Assert.True (Find ("Scoring").GetComponent<AudioSource> ().isPlaying);
		Run ("wait 5");
		Assert.True (Find ("Music").GetComponent<Animator> ().GetBool ("fade"));
		// The black screen stays active and fades in only when the log player wins.
		Assert.Equal (logWins, Find ("BlackScreen").activeSelf);
		Assert.Equal (logWins, Find ("BlackScreen").GetComponent<Animator> ().GetBool ("fadein"));
		Run ("wait 3");
		// Find returns a Ball again, so the scene has been built anew, and its scores and inactive
		// ball match a fresh start.
		Assert.Equal ("Score: 0", Text (winner));
		Assert.False (Find ("Ball").activeSelf);
	}

	[Fact]
	public void CameraFollowsTheBall () {
		StartGame ();
		Run ("move Ball 2 3 0", "send Childer OnTriggerEnter");
		var camera = Find ("CamUp").transform;
		Assert.Equal (Find ("Ball").transform, camera.parent);
		// Attaching the camera to the ball leaves the camera's world position where it was.
		Assert.Equal (new Vector3 (0, 8, -15), camera.position);
		Run ("move Ball 3 3 0");
		// Moving the ball by 1 in x moves its child camera by the same amount.
		Assert.Equal (new Vector3 (1, 8, -15), camera.position);
		Run ("move Ball 3 -11 0", "wait 0.02");
		// After the ball drops 14 units and one frame runs, the camera ends at y 6. That is not
		// the -6 it would reach by following the ball the whole way down.
		Assert.Equal (6, camera.position.y);
	}

	[Theory]
	[InlineData ("Ball", "OnCollisionEnter")]
	[InlineData ("Water", "OnTriggerEnter")]
	public void CollisionsPlaySounds (string name, string message) {
		StartGame ();
		Run ($"send {name} {message}");
		Assert.True (Find (name).GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void EscapeEndsTheProgram () {
		var input = new StringReader ("wait 1 escape\nclick\n");
		Console.SetIn (input);
		Example.Main ();
		// Escape held during the wait ends the program, so Main returns without reading the click
		// line.
		Assert.Equal ("click", input.ReadLine ());
	}
}
