// The scenes that the scripts name, made as Unity makes them from scene files (which are not written):
// each object with the components and field values that an inspector would set. Art and sounds are blank
// placeholders, known by name only.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register must run after every Host.Reset, since Reset drops the scenes and names it adds.
/// </summary>
public static class Scenes
{
	// The menu is loaded by name; it may stand at any free index.
	public const int Menu = 53, Credits = 52;

	public static void Register()
	{
		// Only the menu gets a name, so it alone can be loaded through
		// Application.LoadLevel(string).
		Host.Scene(0, null, Title);
		Host.Scene(Menu, "LevelMenu", LevelMenu);
		foreach (var level in new[] { 0, 1, 2 })
			Host.Scene(level + 1, null, () => Level(level));
		Host.Scene(Credits, null, () => Make("Credits").AddComponent<End>());
	}

	static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", GameObject parent = null)
	{
		// The GameObject constructor adds the object to Host.objects, so it is live and can be
		// found by name at once.
		var made = new GameObject(name) { tag = tag };
		made.transform.position = new Vector3(x, y, 0);
		made.transform.SetParent(parent?.transform);
		return made;
	}

	static GameObject Shown<T>(string name, bool enabled, GameObject parent = null) where T : Behaviour, new()
	{
		var made = Make(name, parent: parent);
		// Disabled scripts get no Start or Update from Host.Frame; for UI parts the tests read
		// this flag as shown.
		made.AddComponent<T>().enabled = enabled;
		return made;
	}

	// The red ball prefab; a level's ball ends the level.
	static Rigidbody Ball(GameObject levelsComplete)
	{
		// Out of the scene, so it is neither updated nor found until cloned; clones share its
		// LevelsComplete reference through the memberwise copy.
		var ball = Host.Prefab(Make("RedBall", tag: "RedBall"));
		if (levelsComplete != null)
			ball.AddComponent<LevelComplete>().LevelsComplete = levelsComplete;
		// Returned as the Rigidbody; Instantiate of a component returns the clone's matching
		// component.
		return ball.AddComponent<Rigidbody>();
	}

	static void Title()
	{
		var music = Make("BackgroundMusic", tag: "Respawn");
		var start = Make("Title").AddComponent<TouchToStart>();
		start.Sound = music;
		start.BackMusic = music.AddComponent<AudioSource>();
		var shot = Make("TitleCannon", 400, 300).AddComponent<TitleRedBallShot>();
		// At 90 degrees Transform.up is (-1, 0, 0), so the cannon's down points along +x.
		shot.transform.rotation = new Quaternion(90);
		shot.RedBall = Ball(null);
		shot.TouchToStarts = Make("TouchToStartText").AddComponent<Text>();
	}

	static void LevelMenu()
	{
		var music = Make("AudioSwitch").AddComponent<AudioOnOff>();
		music.gameObject.AddComponent<Image>();
		music.On = new Sprite { name = "On" };
		music.Off = new Sprite { name = "Off" };
		foreach (var level in new[] { 0, 1, 2 })
		{
			var button = Shown<Button>("Level" + level, false);
			button.AddComponent<Image>();
			button.AddComponent<ButtonLock>().level = level;
			// GetComponentInChildren finds this child Text, as the button object has none of its
			// own.
			Make("Number", parent: button).AddComponent<Text>();
		}
		Make("Exit").AddComponent<End>();
	}

	static void Level(int level)
	{
		// Tagged Canvas at the screen centre; the tests expect the completion panel to be parented
		// here, at this position.
		Make("Canvas", 400, 240, "Canvas").AddComponent<GameOverTime>();
		var levelsComplete = Host.Prefab(Make("LevelsComplete"));
		levelsComplete.AddComponent<NextLev>();

		var cannon = Make("Cannon", 100, 200);
		cannon.transform.rotation = new Quaternion(90);
		cannon.AddComponent<AudioSource>();
		cannon.AddComponent<ShooterMovement>();
		var shooting = cannon.AddComponent<ShootingTheBall>();
		shooting.Ball = Ball(levelsComplete);
		shooting.ShootBoom = new AudioClip { name = "ShootBoom" };
		var powerBar = Make("PowerBar", 60, 400);
		powerBar.AddComponent<Image>();
		shooting.PowerBar = powerBar.AddComponent<Slider>();
		powerBar.AddComponent<SliderColor>().sliders = shooting.PowerBar;

		var marker = Shown<Image>("Marker", true);
		Shown<Image>("ArrowDown", true, marker);
		Shown<Image>("ArrowUp", true, marker);
		Make("Joystick").AddComponent<JoystickAppearence>().touchAppeared = marker;

		Make("GreenBall", 700, 200, "GreenBall");
		var obstacle = Make("Obstacle", 400, 100);
		obstacle.AddComponent<MeshRenderer>();
		obstacle.AddComponent<AudioSource>();
		obstacle.AddComponent<ColorChange>().Red = new Material { name = "Red" };
		obstacle.AddComponent<SoundOnRedBallHit>().RedBallHit = new AudioClip { name = "RedBallHit" };
		var moveX = obstacle.AddComponent<ObjectMoveX>();
		// Speed 50 across the 100 units from 400 to xPos gives the 2 s legs the tests check; the
		// lift does the same in y.
		moveX.xPos = 500;
		moveX.Speed = 50;
		var moveY = Make("Lift", 300, 100).AddComponent<ObjectMoveY>();
		moveY.yPos = 200;
		moveY.Speed = 50;
		Make("Spinner", 500, 300).AddComponent<ObjectRotate>().Speed = 90;

		var gate = Make("Gate", 250, 200);
		gate.AddComponent<MeshRenderer>();
		gate.AddComponent<ButtonGateCore>().Green = new Material { name = "Green" };
		var door = Make("Door", 300, 200, parent: gate).AddComponent<itweenMove>();
		// Disabled, so Host.Frame neither starts nor updates it until something enables it.
		door.enabled = false;
		door.Position = new Vector3(0, 400, 0);
		door.time = 1;

		Make("Pause").AddComponent<Pause>();
		// Placed at (600, 240), the point the tests measure touch distances from.
		Make("Probe", 600, 240).AddComponent<Test>();
		// Only level 0, at scene index 1, gets the tutorial below.
		if (level > 0)
			return;

		// Shooting starts off in the tutorial; the tests see it enabled once the player has aimed.
		shooting.enabled = false;
		var tutorial = Make("Tutorial").AddComponent<Tutorial>();
		tutorial.ShooterRare = cannon;
		tutorial.Instruction = Make("Instruction").AddComponent<Text>();
		tutorial.MoveRect = Shown<Image>("MoveRect", true);
		tutorial.Finger1 = Shown<Image>("Finger1", true);
		tutorial.ShootRect = Shown<Image>("ShootRect", false);
		tutorial.Finger2 = Shown<Image>("Finger2", false);
		tutorial.Restart = Shown<Text>("RestartLabel", false);
		tutorial.MainMenu = Shown<Text>("MainMenuLabel", false);
		tutorial.PowerBar = Shown<Text>("PowerBarLabel", false);
	}
}
