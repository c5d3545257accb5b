// Plays Unity's part for the scripts of src/: builds one scene holding each of them, sets their fields as the
// Inspector would, runs frames with input, and after each step prints what the scripts changed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Maps each label to a reader of one scene value; last holds the text printed for each label, so
// Step prints only values that changed.
var watches = new Dictionary<string, Func<object>>();
var last = new Dictionary<string, string>();

// Acts first and reports after, so the lines under each heading are that step's effects; a null
// value prints as an empty text.
void Step (string what, Action act) {
	act();
	Console.WriteLine($"-- {what} (t = {Time.timeSinceLevelLoad:F1} s)");
	foreach (var (label, read) in watches) {
		string now = read()?.ToString();
		if (!last.TryGetValue(label, out var was) || was != now) Console.WriteLine($"   {label}: {now}");
		last[label] = now;
	}
}

// The position is set before AddComponent, so Awake, which the stub runs inside it, already sees
// it.
T Add<T> (string name, Vector3 position = default) where T : Component, new() {
	var o = new GameObject(name);
	o.transform.position = position;
	return o.AddComponent<T>();
}

// The graphic goes on first, so it is already there when the script's Awake runs; the watch reads
// the fade the script last asked for.
void Hint<T, G> () where T : MonoBehaviour, new() where G : Graphic, new() {
	var g = Add<G>(typeof(T).Name);
	g.gameObject.AddComponent<T>();
	watches[typeof(T).Name] = () => $"alpha {g.fadeAlpha} over {g.fadeDuration} s";
}

Host.Reset();
Hint<AlphaTween, RawImage>();
Hint<AlphaTweenText, Text>();
Hint<AlphaTweenClick, Text>();
Hint<AlphaTweenInstruct, Text>();
Hint<AlphaTweenJump, Text>();
Hint<AlphaTweenRun, Text>();

// The controller shares the player's object, and the stub SetPosition moves that transform, so
// teleports show in the player at watch.
var player = Add<Collider>("Player");
player.gameObject.tag = "Player";
var controller = player.gameObject.AddComponent<vp_FPController>();
var dream = new GameObject("Dream");
var dreamTrigger = Add<Collider>("DreamTrigger").gameObject;
// Fields set after AddComponent miss Awake, which has already run, but are in place for Start in
// the first frame.
dreamTrigger.AddComponent<DreamRecorder>().theDream = dream;

var grid = Add<GridSpawner>("GridSpawner");
// Instantiate names each copy "Column(Clone)", which the columns at watch picks out apart from
// this template.
grid.column = new GameObject("Column");
grid.gridSize = 4;

var voice = Add<AudioSource>("VoiceOver");
voice.gameObject.AddComponent<MotionVoiceOver>().voiceover = new AudioClip("voiceover");

var quitMenu = Add<QuitMenu>("QuitMenu");
quitMenu.escController = new GameObject("EscMenu");

var sfx = Add<AudioSource>("Teleporter");
var teleporter = sfx.gameObject.AddComponent<RandomTeleporter>();
var teleportText = Add<Text>("TeleportUI");
teleporter.Player = player.gameObject;
teleporter.Controller = controller;
teleporter.teleportSFX = new AudioClip("teleport");
teleporter.teleportUI = teleportText.gameObject;

var mainCamera = Add<Camera>("MainCamera");
mainCamera.gameObject.tag = "MainCamera";
mainCamera.clearFlags = CameraClearFlags.SolidColor;
// The stub camera looks along +z from the origin, so a ray straight ahead meets the goal's unit
// box at 4.5, inside distanceCut 10; with the goal at z 50, the box starts at 49.5.
mainCamera.gameObject.AddComponent<RayTester>().distanceCut = 10;
mainCamera.gameObject.AddComponent<RayGlitcher>().distanceCut = 10;
var glitch = mainCamera.gameObject.AddComponent<GlitchEffect>();
glitch.enabled = false;
var goal = Add<Collider>("Goal", new Vector3(0, 0, 5)).gameObject;
goal.layer = 20;

var weaponCamera = Add<Camera>("WeaponCamera");
weaponCamera.farClipPlane = 300;
// The tests expect the far clip to go back to 1000 and the mask to become 1 | 1 << 8 = 257 in the
// first frame.
weaponCamera.cullingMask = 1;
weaponCamera.gameObject.AddComponent<UsurpFarClip>();
weaponCamera.gameObject.AddComponent<WeaponCamGUIFix>().Layers = 1 << 8;
weaponCamera.gameObject.AddComponent<flagClearer>();

var light = Add<Light>("ShellLight");
var jellyBeans = light.gameObject.AddComponent<ShellLightJellyBeans>();
jellyBeans.one = new Color(1, 0, 0);
jellyBeans.two = new Color(0, 1, 0);
jellyBeans.three = new Color(0, 0, 1);

var menuSound = Add<AudioSource>("StartMenu");
var startMenu = menuSound.gameObject.AddComponent<StartMenu>();
startMenu.quitMenu = Add<Canvas>("QuitCanvas");
startMenu.startText = Add<Button>("StartButton");
startMenu.exitText = Add<Button>("ExitButton");
startMenu.startSound = new AudioClip("start");
startMenu.exitSound = new AudioClip("exit");

Add<PasswordTerminal>("PasswordTerminal");

watches["dream shown"] = () => dream.activeSelf;
watches["columns at"] = () => string.Join(" ", Host.objects.Where(o => o.name == "Column(Clone)").Select(o => o.transform.position));
watches["voice-over"] = () => $"{voice.clip}, playing {voice.isPlaying}, started {voice.plays} times";
watches["esc menu shown"] = () => quitMenu.escController.activeSelf;
watches["teleport UI shown"] = () => teleportText.gameObject.activeSelf;
watches["teleport text"] = () => $"alpha {teleportText.fadeAlpha} over {teleportText.fadeDuration} s";
watches["teleport sound"] = () => $"{sfx.clip}, played {sfx.plays} times";
watches["player at"] = () => player.transform.position;
watches["main camera clears to"] = () => mainCamera.clearFlags;
watches["glitch effect on"] = () => glitch.enabled;
watches["weapon camera"] = () => $"far clip {weaponCamera.farClipPlane}, culling mask {weaponCamera.cullingMask}, clears to {weaponCamera.clearFlags}";
watches["light"] = () => light.color;
watches["quit canvas shown"] = () => startMenu.quitMenu.enabled;
watches["buttons enabled"] = () => $"{startMenu.startText.enabled} {startMenu.exitText.enabled}";
watches["menu sound"] = () => $"{menuSound.clip}, playing {menuSound.isPlaying}";
watches["application"] = () => $"quit asked {Application.quitAsked}, level asked {Application.levelAsked}";

// Three 0.1 s frames: the key newly down (GetKeyDown), still held (GetKey only), then released
// (GetKeyUp).
void Press (KeyCode key) {
	Step($"{key} goes down", () => Host.Frame(0.1f, key));
	Step($"{key} held", () => Host.Frame(0.1f, key));
	Step($"{key} comes up", () => Host.Frame(0.1f));
}

// Every Awake has already run, so this step only prints each watch once as the starting state.
Step("scene built, Awake run", () => { });
Step("first frame", () => Host.Frame(0.1f));
// Seven presses of 0.3 s bring the clock from 0.1 s to about 2.2 s.
foreach (var key in new[] { KeyCode.W, KeyCode.A, KeyCode.S, KeyCode.D, KeyCode.Space, KeyCode.LeftShift, KeyCode.Mouse0 }) {
	Press(key);
}
Step("player enters the dream trigger", () => dreamTrigger.SendMessage("OnTriggerEnter", player));
Step("player leaves the dream trigger", () => dreamTrigger.SendMessage("OnTriggerExit", player));
while (Time.timeSinceLevelLoad < 10) Step("a second passes", () => Host.Frame(1));
Step("the goal is moved out of reach", () => { goal.transform.position = new Vector3(0, 0, 50); Host.Frame(0.1f); });
// By now the teleporter's delay has passed, so each T moves the player; Escape opens the Esc menu
// and Y then asks to quit.
foreach (var key in new[] { KeyCode.T, KeyCode.T, KeyCode.Escape, KeyCode.Y }) {
	Press(key);
}
// The handlers are called directly, with no frame run between or after them.
Step("exit button clicked", startMenu.ExitPress);
Step("no button clicked", startMenu.NoPress);
Step("start button clicked", startMenu.StartLevel);
Step("exit game clicked", startMenu.ExitGame);
