// The start: plays one session on the engine stand-in (stubs/), doing the host's part that Unity does
// from the device: it registers the scenes (Scenes.cs), feeds touches, keys and contacts, steps frames of
// 0.02 s on an 800 x 480 screen, and prints what a person would see change. Lines without indent are
// the stand-in's own (scenes loaded, sounds, the advert, quitting, Debug.Log).
using UnityEngine;
using UnityEngine.UI;

// Matches Time.fixedDeltaTime, so each step is one Host.Frame.
const float Step = 0.02f;
Scenes.Register();
// LoadLevel only marks scene 0 as pending. The frame below builds it at its end, and its scripts
// first Start in the next frame.
Application.LoadLevel(0);
Host.Frame(Step);

// No title script has started yet, so this shows the flag as the scene built it.
Show($"title: 'touch to start' shown {Find<Text>("TouchToStartText").enabled}");
Run(8.1f);
Show($"8 s on: red ball shot from the title cannon, velocity {Find<Rigidbody>("RedBall").velocity}; 'touch to start' shown {Find<Text>("TouchToStartText").enabled}");
// The load this touch asks for happens at the end of the same frame, and the next frame starts the
// menu's scripts.
Run(Step, Touching(400, 240, TouchPhase.Began));

Run(Step);
Show($"menu: music kept, volume {Find<AudioSource>("BackgroundMusic").volume}, switch shows {Find<Image>("AudioSwitch").sprite.name}; {Buttons()}");
// Host.Send calls the method at once, outside any frame, as a button press does.
Host.Send(GameObject.Find("AudioSwitch"), "AudioController");
Show($"music switch pressed: volume {Find<AudioSource>("BackgroundMusic").volume}, switch shows {Find<Image>("AudioSwitch").sprite.name}");
// Level0 is built at scene index 1; one frame loads it and the next starts it.
Host.Send(GameObject.Find("Level0"), "StartLev");
Run(2 * Step);
Show($"tutorial: music gone {GameObject.Find("BackgroundMusic") == null}; move prompt {Find<Image>("MoveRect").enabled}, shooting on {Find<ShootingTheBall>("Cannon").enabled}");

Run(Step, Touching(600, 240, TouchPhase.Began));
Show($"touch on the right: marker at {Place("Marker").position}; move prompt {Find<Image>("MoveRect").enabled}, shoot prompt {Find<Image>("ShootRect").enabled}; '{Find<Text>("Instruction").text}'");
// Five moves of 20 units, one per frame, from the start at y 240 up to 340.
foreach (var y in new[] { 260, 280, 300, 320, 340 })
	Run(Step, Touching(600, y, TouchPhase.Moved));
Show($"swipe up: cannon at {Place("Cannon").rotation.angle} degrees, up arrow {Find<Image>("ArrowUp").enabled}, down arrow {Find<Image>("ArrowDown").enabled}");
Run(Step, Touching(600, 340, TouchPhase.Ended));
Show($"touch ended: marker shown {Find<Image>("Marker").enabled}");

Run(Step, Touching(100, 100, TouchPhase.Began));
Show($"touch in the shoot zone: shoot prompt {Find<Image>("ShootRect").enabled}; '{Find<Text>("Instruction").text}' at size {Find<Text>("Instruction").fontSize}; Restart, MainMenu, PowerBar labels {Find<Text>("RestartLabel").enabled}, {Find<Text>("MainMenuLabel").enabled}, {Find<Text>("PowerBarLabel").enabled}");
Run(0.4f, Touching(100, 100, TouchPhase.Stationary));
Show($"holding: power {Find<ShootingTheBall>("Cannon").Power}, bar {Find<Image>("PowerBar").color}");
Run(1.2f, Touching(100, 100, TouchPhase.Stationary));
Show($"held: power {Find<ShootingTheBall>("Cannon").Power}, bar {Find<Image>("PowerBar").color}");
Run(Step, Touching(100, 100, TouchPhase.Ended));
// The prefab is out of Host.objects, so the ball found by tag is the fired clone.
var ball = GameObject.FindWithTag("RedBall");
Show($"released: ball shot at {ball.transform.position}, velocity {ball.GetComponent<Rigidbody>().velocity}; power {Find<ShootingTheBall>("Cannon").Power}");

// One frame so the clone's scripts Start before the contacts below are sent.
Run(Step);
Host.Contact(ball, GameObject.Find("Gate"), trigger: true);
Show($"ball passes the gate: gate {Find<MeshRenderer>("Gate").material.name}, door at {Place("Door").position}");
Run(1.1f);
Show($"1.1 s on: door at {Place("Door").position}");
Host.Contact(ball, GameObject.Find("Obstacle"));
Show($"ball hits the obstacle: it is {Find<MeshRenderer>("Obstacle").material.name}; obstacle at {Place("Obstacle").position}, lift at {Place("Lift").position}, spinner at {Place("Spinner").rotation.angle} degrees");
Host.Contact(ball, GameObject.Find("GreenBall"));
Show($"ball hits the green ball: CompleteLev {PlayerPrefs.GetInt("CompleteLev")}, panel on the canvas at {Place("LevelsComplete").position}");
Run(Step);
Run(Step, Touching(400, 240, TouchPhase.Began));

Run(Step);
Show($"level 1: time limit {Find<GameOverTime>("Canvas").time} s");
Run(Step, Touching(100, 100, TouchPhase.Began));
Run(0.5f, Touching(100, 100, TouchPhase.Stationary));
Run(Step, Touching(100, 100, TouchPhase.Ended));
Show("shot, and no hit");
// The tests see this reload come between 5.8 s and 6.2 s after a shot.
Run(6.1f);
Show("time ran out: the level reloaded");

// Input.GetKey reads this set every frame, so clearing it after one frame presses Escape once.
Host.keys.Add(KeyCode.Escape);
Run(Step);
Host.keys.Clear();
Run(Step);
Show($"Back key: menu; {Buttons()}");
Host.Send(GameObject.Find("Exit"), "ShowCredit");
Run(2 * Step);
Show("credits; Back key:");
Host.keys.Add(KeyCode.Escape);
Run(Step);

void Run(float seconds, params Touch[] touches)
{
	// Rounding rather than truncating keeps a quotient that float division puts just under a whole
	// number from losing a frame.
	for (var frame = 0; frame < MathF.Round(seconds / Step); frame++)
		Host.Frame(Step, touches);
}

Touch Touching(float x, float y, TouchPhase phase) => new(new Vector2(x, y), phase);

// Takes the first live object of that name, then its first T; a missing object throws.
T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

Transform Place(string name) => GameObject.Find(name).transform;

// Enabled means open, and the Image colour is what the tests compare with Color.red.
string Buttons() => string.Join(", ", new[] { 0, 1, 2 }.Select(level =>
	$"level {level} {(Find<Button>("Level" + level).enabled ? "open" : "locked")}, {Find<Image>("Level" + level).color}"));

void Show(string what) => Console.WriteLine("  " + what);
