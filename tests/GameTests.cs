/*
 * Drives the game through the example's scenes and checks it by object state and by the lines
 * printed to the console. Each test gets a fresh Host from the constructor. It then uses Open to
 * load and start a scene, Run to step frames with the same touches, and Hold and Shot to charge
 * and release a ball at the shoot point. Everything asserted lives in Host's static lists and in
 * PlayerPrefs, so tests run one at a time and the constructor resets that state before registering
 * the scenes again. Printed lines are captured per test and counted by how they start.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A test for each thing the game does, then the rules it rests on, played through the example's
// scenes on the stand-in's frames of 0.02 s.
public class GameTests
{
	const float Step = 0.02f;
	/// <summary>
	/// xUnit makes a new instance for each test, so each test counts only its own output.
	/// </summary>
	readonly StringWriter output = new();

	public GameTests()
	{
		// Reset also empties the scenes and names, so Register has to follow it.
		Host.Reset();
		Scenes.Register();
		Console.SetOut(output);
	}

	static void Run(float seconds, params Touch[] touches)
	{
		for (var frame = 0; frame < MathF.Round(seconds / Step); frame++)
			Host.Frame(Step, touches);
	}

	static Touch Touching(float x, float y, TouchPhase phase) => new(new Vector2(x, y), phase);

	static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	static float CannonAngle => GameObject.Find("Cannon").transform.rotation.angle;

	// Loads the scene in one frame and starts its scripts in the next.
	static void Open(int scene)
	{
		Application.LoadLevel(scene);
		Run(2 * Step);
	}

	static void ToMenu()
	{
		Open(0);
		// 8.1 s waits past the title's eight-second shot, the touch loads the menu in its own
		// frame, and the last frame starts the menu's scripts.
		Run(8.1f);
		Run(Step, Touching(400, 240, TouchPhase.Began));
		Run(Step);
	}

	static void Hold(float seconds, float x = 100, float y = 100)
	{
		// Began and Stationary are always at (100, 100) in the shoot zone; only the release point
		// varies.
		Run(Step, Touching(100, 100, TouchPhase.Began));
		Run(seconds, Touching(100, 100, TouchPhase.Stationary));
		Run(Step, Touching(x, y, TouchPhase.Ended));
	}

	// A shot ball, its scripts started.
	static GameObject Shot()
	{
		Hold(0.2f);
		Run(Step);
		return GameObject.FindWithTag("RedBall");
	}

	string[] Lines() => output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);

	int Count(string start) => Lines().Count(line => line.StartsWith(start));

	[Fact]
	public void TitleShootsTheRedBallAfterEightSeconds()
	{
		Open(0);
		// After Open, 7.8 s more is still before the shot, and 0.4 s more passes it.
		Run(7.8f);
		Assert.Null(GameObject.FindWithTag("RedBall"));
		Assert.False(Find<Text>("TouchToStartText").enabled);
		Run(0.4f);
		// 10000 x the fixed step's 0.02 s, over the force's step of 0.02 s, along the cannon's down: +x.
		var velocity = GameObject.FindWithTag("RedBall").GetComponent<Rigidbody>().velocity;
		Assert.Equal(4, velocity.x, 3);
		Assert.Equal(0, velocity.y, 3);
		Assert.True(Find<Text>("TouchToStartText").enabled);
	}

	[Theory]
	[InlineData(1, 0)]
	[InlineData(0, 1)]
	public void TouchAfterEightSecondsOpensTheMenuWithTheStoredAudioChoice(int audio, float volume)
	{
		// Per the two data rows, a stored Audio of 1 gives volume 0 and 0 gives full volume.
		PlayerPrefs.SetInt("Audio", audio);
		Open(0);
		Assert.Equal(volume, Find<AudioSource>("BackgroundMusic").volume);
		// A touch before eight seconds is ignored: the title is still loaded after it.
		Run(Step, Touching(400, 240, TouchPhase.Began));
		Run(8.1f);
		Assert.Equal(0, Application.loadedLevel);
		Run(Step, Touching(400, 240, TouchPhase.Began));
		Assert.Equal(Scenes.Menu, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("BackgroundMusic"));
	}

	[Fact]
	public void MusicSwitchFlipsVolumeSpriteAndStoredChoice()
	{
		PlayerPrefs.SetInt("Audio", 1);
		ToMenu();
		var music = Find<AudioSource>("BackgroundMusic");
		var image = Find<Image>("AudioSwitch");
		Assert.Equal("Off", image.sprite.name);
		Host.Send(GameObject.Find("AudioSwitch"), "AudioController");
		Assert.Equal((1f, "On", 0), (music.volume, image.sprite.name, PlayerPrefs.GetInt("Audio")));
		Host.Send(GameObject.Find("AudioSwitch"), "AudioController");
		Assert.Equal((0f, "Off", 1), (music.volume, image.sprite.name, PlayerPrefs.GetInt("Audio")));
	}

	[Fact]
	public void LevelButtonsOpenUpToTheCompletedLevelAndStartIt()
	{
		// With CompleteLev 1, button 1 is open and red while button 2 stays locked.
		PlayerPrefs.SetInt("CompleteLev", 1);
		ToMenu();
		Assert.Equal("2", GameObject.Find("Level2").GetComponentInChildren<Text>().text);
		Assert.Equal((true, Color.red), (Find<Button>("Level1").enabled, Find<Image>("Level1").color));
		Assert.False(Find<Button>("Level2").enabled);
		Assert.NotEqual(Color.red, Find<Image>("Level2").color);
		// StartLev on button 1 loads scene 2, since level n is scene n + 1, and the music object
		// is gone there.
		Host.Send(GameObject.Find("Level1"), "StartLev");
		Run(Step);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Null(GameObject.Find("BackgroundMusic"));
	}

	[Fact]
	public void SwipesOnTheRightTurnTheCannonUpAndDown()
	{
		Open(2);
		Run(Step, Touching(600, 240, TouchPhase.Began));
		Assert.Equal(90, CannonAngle);
		// A 9-unit move leaves the angle at 90 and a 20-unit move turns it 1 degree. Moving back
		// returns it, and a move on the left half does nothing.
		Run(Step, Touching(600, 249, TouchPhase.Moved));
		Assert.Equal(90, CannonAngle);
		Run(Step, Touching(600, 260, TouchPhase.Moved));
		Assert.Equal(91, CannonAngle, 3);
		Run(Step, Touching(600, 240, TouchPhase.Moved));
		Assert.Equal(90, CannonAngle, 3);
		Run(Step, Touching(100, 300, TouchPhase.Moved));
		Assert.Equal(90, CannonAngle, 3);
	}

	[Fact]
	public void CannonStopsAtFortyDegrees()
	{
		Open(2);
		Run(Step, Touching(600, 0, TouchPhase.Began));
		// Fifty upward moves from y 0 to 1000 would turn far past the limit; the angle stops at
		// 130, which is 40 above the start of 90.
		for (var y = 20; y <= 1000; y += 20)
			Run(Step, Touching(600, y, TouchPhase.Moved));
		Assert.Equal(130, CannonAngle, 3);
	}

	[Fact]
	public void AimMarkerShowsWhereTheTouchBeganAndTheSwipesArrow()
	{
		Open(2);
		var (marker, up, down) = (Find<Image>("Marker"), Find<Image>("ArrowUp"), Find<Image>("ArrowDown"));
		Assert.False(marker.enabled || up.enabled || down.enabled);
		Run(Step, Touching(600, 240, TouchPhase.Began));
		Assert.True(marker.enabled);
		Assert.Equal(new Vector3(600, 240, 0), marker.transform.position);
		Run(Step, Touching(600, 260, TouchPhase.Moved));
		Assert.Equal((true, false), (up.enabled, down.enabled));
		Run(Step, Touching(600, 220, TouchPhase.Moved));
		Assert.Equal((false, true), (up.enabled, down.enabled));
		Run(Step, Touching(600, 220, TouchPhase.Ended));
		Assert.False(marker.enabled || up.enabled || down.enabled);
	}

	[Fact]
	public void HoldingInTheZoneChargesAndReleasingShootsOnce()
	{
		Open(2);
		var shooting = Find<ShootingTheBall>("Cannon");
		Run(Step, Touching(100, 100, TouchPhase.Began));
		Run(0.8f, Touching(100, 100, TouchPhase.Stationary));
		Assert.Equal(205, shooting.Power);
		// This bar colour equals Color.Lerp(Color.red, Color.green, 0.5f).
		Assert.Equal(new Color(0.5f, 0.5f, 0), Find<Image>("PowerBar").color);
		Run(1.2f, Touching(100, 100, TouchPhase.Stationary));
		Assert.Equal(405, shooting.Power);
		Run(Step, Touching(100, 100, TouchPhase.Ended));
		var ball = GameObject.FindWithTag("RedBall");
		Assert.Equal((new Vector3(100, 200, 0), 90f), (ball.transform.position, ball.transform.rotation.angle));
		// AddForce multiplies by 0.02, so 8.1 is 405 × 0.02 along +x.
		Assert.Equal(8.1f, ball.GetComponent<Rigidbody>().velocity.x, 3);
		Assert.Equal(0, shooting.Power);
		// A second hold after the shot leaves power at 0 and plays no second ShootBoom.
		Hold(0.2f);
		Assert.Equal(0, shooting.Power);
		Assert.Equal(1, Count("Sound ShootBoom"));
	}

	[Fact]
	public void TouchesOutsideTheZoneNeitherChargeNorShoot()
	{
		Open(2);
		foreach (var (x, y) in new[] { (300f, 100f), (100f, 400f) })
		{
			Run(Step, Touching(x, y, TouchPhase.Began));
			Run(0.2f, Touching(x, y, TouchPhase.Stationary));
		}
		Assert.Equal(0, Find<ShootingTheBall>("Cannon").Power);
		Hold(0.2f, x: 600);
		Assert.Null(GameObject.FindWithTag("RedBall"));
		Assert.Equal(0, Count("Sound"));
	}

	[Theory]
	[InlineData(0, 2)]
	[InlineData(3, 3)]
	public void HittingTheGreenBallSavesTheHighestLevelAndShowsThePanelOnce(int stored, int saved)
	{
		PlayerPrefs.SetInt("CompleteLev", stored);
		Open(2);
		var ball = Shot();
		Host.Contact(ball, GameObject.Find("GreenBall"));
		Assert.Equal(saved, PlayerPrefs.GetInt("CompleteLev"));
		var canvas = GameObject.Find("Canvas").transform;
		Assert.Same(GameObject.Find("LevelsComplete").transform, canvas.GetChild(0));
		Assert.Equal(canvas.position, canvas.GetChild(0).position);
		PlayerPrefs.SetInt("CompleteLev", 0);
		Host.Contact(ball, GameObject.Find("GreenBall"));
		Assert.Equal(0, PlayerPrefs.GetInt("CompleteLev"));
		// After the hit, the time limit no longer reloads the level.
		Run(6.1f);
		Assert.Equal(1, Count("Scene 2 loaded"));
	}

	[Fact]
	public void WithNoHitTheLevelReloadsWhenTimeRunsOut()
	{
		Open(2);
		Shot();
		// Counting Open's load once, the reload comes between 5.8 s and 6.2 s after the shot.
		Run(5.8f);
		Assert.Equal(1, Count("Scene 2 loaded"));
		Run(0.4f);
		Assert.Equal(2, Count("Scene 2 loaded"));
	}

	[Fact]
	public void TouchOnThePanelLoadsTheNextLevel()
	{
		Open(2);
		Host.Contact(Shot(), GameObject.Find("GreenBall"));
		Run(Step);
		Run(Step, Touching(400, 240, TouchPhase.Began));
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void ObstacleTurnsRedAndSoundsOnlyForTheRedBall()
	{
		Open(2);
		var obstacle = GameObject.Find("Obstacle");
		// The green ball leaves the obstacle unchanged; only the red ball turns it red and plays
		// RedBallHit.
		Host.Contact(obstacle, GameObject.Find("GreenBall"));
		Assert.Null(obstacle.GetComponent<MeshRenderer>().material);
		Host.Contact(obstacle, Shot());
		Assert.Equal("Red", obstacle.GetComponent<MeshRenderer>().material.name);
		Assert.Equal(1, Count("Sound RedBallHit"));
	}

	[Fact]
	public void ObstaclesMoveBackAndForthAndTurn()
	{
		Open(2);
		var (obstacle, lift) = (GameObject.Find("Obstacle").transform, GameObject.Find("Lift").transform);
		// Open's second frame is the first update, so 1.98 s more makes 100 updates, or 2 s: 100
		// units at Speed 50. The 200 updates that follow the next Run match the spinner's 360
		// degrees at Speed 90.
		Run(1.98f);
		Assert.InRange(obstacle.position.x, 499, 501);
		Assert.InRange(lift.position.y, 199, 201);
		Run(2f);
		Assert.InRange(obstacle.position.x, 399, 402);
		Assert.InRange(lift.position.y, 99, 102);
		Assert.Equal(360, GameObject.Find("Spinner").transform.rotation.angle, 1);
	}

	[Fact]
	public void RedBallThroughTheGateTurnsItGreenAndMovesTheDoor()
	{
		Open(2);
		var (gate, door) = (GameObject.Find("Gate"), GameObject.Find("Door").transform);
		// A green ball in the gate neither colours it nor moves the door.
		Host.Contact(gate, GameObject.Find("GreenBall"), trigger: true);
		Run(0.2f);
		Assert.Null(gate.GetComponent<MeshRenderer>().material);
		Assert.Equal(new Vector3(300, 200, 0), door.position);
		Host.Contact(Shot(), gate, trigger: true);
		Assert.Equal("Green", gate.GetComponent<MeshRenderer>().material.name);
		// 0.52 s in, the door is near y 300, halfway from 200 to 400; another second finishes the
		// move.
		Run(0.52f);
		Assert.InRange(door.position.y, 290, 310);
		Run(1f);
		Assert.Equal(new Vector3(300, 400, 0), door.position);
	}

	[Fact]
	public void PauseRestartsOrLeavesTheLevel()
	{
		Open(2);
		// Restart reloads scene 2, so it is counted twice with Open's load; Back then opens the
		// menu.
		Host.Send(GameObject.Find("Pause"), "Restart");
		Run(Step);
		Assert.Equal(2, Count("Scene 2 loaded"));
		Host.Send(GameObject.Find("Pause"), "Back");
		Run(Step);
		Assert.Equal(Scenes.Menu, Application.loadedLevel);
		Open(2);
		// Holding Home during a level also returns to the menu.
		Host.keys.Add(KeyCode.Home);
		Run(Step);
		Assert.Equal(Scenes.Menu, Application.loadedLevel);
	}

	[Fact]
	public void TutorialStepsFromAimToShootToTheNote()
	{
		Open(1);
		var shooting = Find<ShootingTheBall>("Cannon");
		var instruction = Find<Text>("Instruction");
		// In the tutorial a shoot-zone touch does nothing before the player has aimed.
		Run(Step, Touching(100, 100, TouchPhase.Began));
		Assert.Equal((true, false), (Find<Image>("MoveRect").enabled, shooting.enabled));
		Run(Step, Touching(600, 240, TouchPhase.Began));
		Assert.Equal((false, false, true, true, true), (Find<Image>("MoveRect").enabled, Find<Image>("Finger1").enabled,
			Find<Image>("ShootRect").enabled, Find<Image>("Finger2").enabled, shooting.enabled));
		Run(Step, Touching(100, 100, TouchPhase.Began));
		Assert.Equal((false, false, 20), (Find<Image>("ShootRect").enabled, Find<Image>("Finger2").enabled, instruction.fontSize));
		Assert.True(Find<Text>("RestartLabel").enabled && Find<Text>("MainMenuLabel").enabled && Find<Text>("PowerBarLabel").enabled);
		var note = instruction.text;
		Run(Step, Touching(600, 240, TouchPhase.Began));
		Assert.Equal((false, note), (Find<Image>("ShootRect").enabled, instruction.text));
	}

	[Fact]
	public void BackInCreditsShowsTheAdvertThenQuits()
	{
		Open(Scenes.Menu);
		Host.Send(GameObject.Find("Exit"), "ShowCredit");
		Run(2 * Step);
		Assert.Equal(Scenes.Credits, Application.loadedLevel);
		Assert.True(Advertisement.isInitialized);
		Host.keys.Add(KeyCode.Escape);
		Run(Step);
		// The advert's line comes before Quit, since Advertisement.Show reports Finished at once.
		Assert.Equal(["Advert video shown", "Quit"], Lines().TakeLast(2));
	}

	[Fact]
	public void WithNoAdvertReadyLeavingQuitsAtOnce()
	{
		// A single frame loads Credits but gives End no Start, and the test expects Ends to quit
		// with no advert.
		Application.LoadLevel(Scenes.Credits);
		Run(Step);
		Host.Send(GameObject.Find("Credits"), "Ends");
		Assert.Equal("Quit", Lines().Last());
		Assert.Equal(0, Count("Advert"));
	}

	[Fact]
	public void ProbeLogsGoodForATouchWithinFiftyUnits()
	{
		Open(2);
		// (640, 270) is exactly 50 from the probe at (600, 240) and (641, 270) just over, so only
		// the first logs Good.
		Run(Step, Touching(640, 270, TouchPhase.Began));
		Run(Step, Touching(641, 270, TouchPhase.Began));
		Assert.Equal(1, Count("Good"));
	}
}
