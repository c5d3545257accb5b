/*
 * Tests for the src scripts, each driven through Host in frames of 0.1 s. The constructor resets
 * Host before every test, because its scene, clock, input and Application requests are static and
 * would carry over from the last test. xUnit keeps the tests of one class from running at the same
 * time, which that shared state relies on. Fields are set after AddComponent has already run
 * Awake, so they take effect from Start in the first frame. Assertions read back what the stub
 * components record: fades, play counts, active flags, camera fields and Application requests.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test builds a small scene through the stand-in of stubs/ and runs the scripts of src/ in frames.
public class ScriptTests {
	public ScriptTests () {
		Host.Reset();
	}

	/// <summary>
	/// The position is set before AddComponent, so Awake, which the stub runs inside AddComponent,
	/// already sees it.
	/// </summary>
	static T Add<T> (string name = "object", Vector3 position = default) where T : Component, new() {
		var o = new GameObject(name);
		o.transform.position = position;
		return o.AddComponent<T>();
	}

	static void Frame (params KeyCode[] keys) {
		Host.Frame(0.1f, keys);
	}

	/// <summary>
	/// A key pressed in one frame and released in the next, so GetKeyDown fires and then GetKeyUp;
	/// the clock moves 0.2 s.
	/// </summary>
	static void Release (KeyCode key) {
		Frame(key);
		Frame();
	}

	/// <summary>
	/// Each row gives the key the hint waits for and how long the frame holding it lasts; for
	/// AlphaTweenInstruct that frame is 10 s, so the clock passes 10 s with Space down.
	/// </summary>
	[Theory]
	[InlineData(typeof(AlphaTween), KeyCode.W, 0.1f)]
	[InlineData(typeof(AlphaTweenText), KeyCode.D, 0.1f)]
	[InlineData(typeof(AlphaTweenClick), KeyCode.Mouse0, 0.1f)]
	[InlineData(typeof(AlphaTweenInstruct), KeyCode.Space, 10f)]
	[InlineData(typeof(AlphaTweenJump), KeyCode.Space, 0.1f)]
	[InlineData(typeof(AlphaTweenRun), KeyCode.LeftShift, 0.1f)]
	public void HintHidesFadesInThenFadesOutOnItsInput (Type script, KeyCode key, float seconds) {
		var o = new GameObject("hint");
		// Only AlphaTween sits on a RawImage, as in the example scene; the other hints sit on a
		// Text.
		Type graphicType = script == typeof(AlphaTween) ? typeof(RawImage) : typeof(Text);
		var graphic = (Graphic)AddComponent(o, graphicType);
		// The row names the type only at run time, so dynamic lets fadeOutTime be set on whichever
		// script it is.
		dynamic hint = AddComponent(o, script);
		hint.fadeOutTime = 0.25f;
		// The Graphic stub starts at alpha 1, so 0 over 0 s shows the script asked for an instant
		// fade to 0 as it was added.
		Assert.Equal((0f, 0f), (graphic.fadeAlpha, graphic.fadeDuration));
		Frame();
		Assert.Equal((1f, 0.5f), (graphic.fadeAlpha, graphic.fadeDuration));
		Host.Frame(seconds, key);
		Frame();
		// The fade-out takes the 0.25 s set on fadeOutTime, not the 0.5 s of the fade-in.
		Assert.Equal((0f, 0.25f), (graphic.fadeAlpha, graphic.fadeDuration));
	}

	/// <summary>
	/// AddComponent&lt;T&gt; needs its type at compile time, so reflection builds it for the row's
	/// Type; the stub still runs Awake as usual.
	/// </summary>
	static object AddComponent (GameObject o, Type type) {
		return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(o, null);
	}

	[Fact]
	public void AlphaTweenRunIgnoresRightShift () {
		var text = Add<Text>();
		text.gameObject.AddComponent<AlphaTweenRun>();
		Frame();
		Release(KeyCode.RightShift);
		// Alpha stays at the 1 of the fade-in, so a RightShift press and release never started a
		// fade-out.
		Assert.Equal(1f, text.fadeAlpha);
	}

	/// <summary>
	/// The dream starts active, as every new GameObject does, so it only reads inactive after the
	/// first frame if the script hid it.
	/// </summary>
	static (GameObject dream, Collider player, GameObject trigger) DreamScene () {
		var dream = new GameObject("dream");
		var trigger = Add<DreamRecorder>("trigger");
		trigger.theDream = dream;
		var player = Add<Collider>("player");
		player.gameObject.tag = "Player";
		Frame();
		return (dream, player, trigger.gameObject);
	}

	[Fact]
	public void DreamRecorderShowsTheDreamWhileThePlayerIsInside () {
		var (dream, player, trigger) = DreamScene();
		Assert.False(dream.activeSelf);
		trigger.SendMessage("OnTriggerEnter", player);
		Assert.True(dream.activeSelf);
		trigger.SendMessage("OnTriggerExit", player);
		Assert.False(dream.activeSelf);
	}

	[Fact]
	public void DreamRecorderIgnoresOtherTags () {
		var (dream, player, trigger) = DreamScene();
		// This collider keeps the default tag "Untagged", so neither its entering nor its leaving
		// changes the dream.
		var other = Add<Collider>("other");
		trigger.SendMessage("OnTriggerEnter", other);
		Assert.False(dream.activeSelf);
		trigger.SendMessage("OnTriggerEnter", player);
		trigger.SendMessage("OnTriggerExit", other);
		Assert.True(dream.activeSelf);
	}

	[Fact]
	public void GridSpawnerLaysColumnsAlongX () {
		var spawner = Add<GridSpawner>();
		spawner.column = new GameObject("column");
		spawner.gridSize = 3;
		spawner.gridSpacing = 5;
		Frame();
		var columns = Host.objects.Where(o => o.name == "column(Clone)").Select(o => o.transform.position);
		// With gridSize 3 and gridSpacing 5 the copies land at x 0, 5 and 10; the template keeps
		// its own name, so only the copies match.
		Assert.Equal(new[] { new Vector3(0, 0, 0), new Vector3(5, 0, 0), new Vector3(10, 0, 0) }, columns);
	}

	[Fact]
	public void MotionVoiceOverPlaysWhileMovingWithoutRestarting () {
		var track = Add<AudioSource>();
		track.gameObject.AddComponent<MotionVoiceOver>().voiceover = new AudioClip("voice");
		Frame();
		Assert.Equal("voice", track.clip.name);
		Assert.False(track.isPlaying);
		// Movement keys are held across three frames in a row, with the held set changing, yet
		// plays stays at 1: no frame restarts the clip while any key is down.
		Frame(KeyCode.W);
		Frame(KeyCode.W, KeyCode.A);
		Frame(KeyCode.A);
		Assert.True(track.isPlaying);
		Assert.Equal(1, track.plays);
		// With no key held, isPlaying turns false.
		Frame();
		Assert.False(track.isPlaying);
	}

	static GameObject QuitMenuScene () {
		var menu = Add<QuitMenu>();
		menu.escController = new GameObject("menu");
		Frame();
		return menu.escController;
	}

	[Fact]
	public void QuitMenuOpensOnEscapeAndQuitsOnY () {
		var menu = QuitMenuScene();
		Assert.False(menu.activeSelf);
		Release(KeyCode.Escape);
		Assert.True(menu.activeSelf);
		Release(KeyCode.Y);
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void QuitMenuIgnoresYWhileClosedAndEscapeClosesIt () {
		var menu = QuitMenuScene();
		// Y is pressed while the menu is closed and has no effect; the two Escapes then open and
		// close the menu, so the last Y is ignored as well.
		Release(KeyCode.Y);
		Release(KeyCode.Escape);
		Release(KeyCode.Escape);
		Assert.False(menu.activeSelf);
		Release(KeyCode.Y);
		Assert.False(Application.quitAsked);
	}

	static (RandomTeleporter teleporter, Transform player, Text ui) TeleportScene () {
		var teleporter = Add<AudioSource>().gameObject.AddComponent<RandomTeleporter>();
		// The controller is the player's object, and the stub SetPosition moves that transform, so
		// a teleport shows in the returned player transform.
		var controller = Add<vp_FPController>("player");
		teleporter.Player = controller.gameObject;
		teleporter.Controller = controller;
		teleporter.teleportSFX = new AudioClip("teleport");
		var ui = Add<Text>("ui");
		teleporter.teleportUI = ui.gameObject;
		Frame();
		return (teleporter, controller.transform, ui);
	}

	[Fact]
	public void RandomTeleporterJumpsOnTAfterTheDelay () {
		var (teleporter, player, ui) = TeleportScene();
		Assert.False(ui.gameObject.activeSelf);
		// One frame of 10 s lets the script's delay come due, since Host.Frame runs due invokes
		// after Update.
		Host.Frame(10);
		Assert.True(ui.gameObject.activeSelf);
		Release(KeyCode.T);
		var sound = teleporter.GetComponent<AudioSource>();
		Assert.Equal(("teleport", 1), (sound.clip.name, sound.plays));
		Assert.NotEqual(new Vector3(), player.position);
		// The teleport UI is faded to 0 over 0.5 s.
		Assert.Equal((0f, 0.5f), (ui.fadeAlpha, ui.fadeDuration));
	}

	[Fact]
	public void RandomTeleporterWaitsForTheDelayFadesOnceAndDrawsNewPoints () {
		var (teleporter, player, ui) = TeleportScene();
		// This press comes before the delay, so no sound plays, the player stays at the origin and
		// the UI keeps alpha 1.
		Release(KeyCode.T);
		Assert.Equal(0, teleporter.GetComponent<AudioSource>().plays);
		Assert.Equal((new Vector3(), 1f), (player.position, ui.fadeAlpha));
		Host.Frame(10);
		Release(KeyCode.T);
		// The first press after the delay faded the UI; its alpha is put back to 1 by hand, so a
		// later fade would show.
		ui.CrossFadeAlpha(1, 0, false);
		for (int i = 0; i < 20; i++) {
			var before = player.position;
			Release(KeyCode.T);
			var p = player.position;
			Assert.NotEqual(before, p);
			// Each press draws a new point within 215 of the origin on x and z, with y held at 0.
			Assert.True(Math.Abs(p.x) <= 215 && p.y == 0 && Math.Abs(p.z) <= 215);
		}
		// Twenty more presses left the alpha at 1, so the UI fades only on the first teleport.
		Assert.Equal(1f, ui.fadeAlpha);
	}

	static (Camera camera, GlitchEffect glitch, Transform goal) RayScene (Vector3 goalAt, int layer) {
		var camera = Add<Camera>();
		camera.gameObject.tag = "MainCamera";
		// The camera starts at Depth, so reading Skybox or SolidColor afterwards shows RayTester
		// set the flags.
		camera.clearFlags = CameraClearFlags.Depth;
		camera.gameObject.AddComponent<RayTester>().distanceCut = 10;
		camera.gameObject.AddComponent<RayGlitcher>().distanceCut = 10;
		var glitch = camera.gameObject.AddComponent<GlitchEffect>();
		glitch.enabled = false;
		var goal = Add<Collider>("goal", goalAt);
		goal.gameObject.layer = layer;
		Frame();
		return (camera, glitch, goal.transform);
	}

	[Fact]
	public void RayGlitcherGlitchesWhileTheGoalIsInReach () {
		var (_, glitch, goal) = RayScene(new Vector3(0, 0, 5), 20);
		Assert.True(glitch.enabled);
		goal.position = new Vector3(0, 0, 50);
		Frame();
		Assert.False(glitch.enabled);
	}

	[Fact]
	public void RayTesterShowsTheSkyboxWhileTheGoalIsInReach () {
		var (camera, _, goal) = RayScene(new Vector3(0, 0, 5), 20);
		Assert.Equal(CameraClearFlags.Skybox, camera.clearFlags);
		goal.position = new Vector3(0, 0, 50);
		Frame();
		Assert.Equal(CameraClearFlags.SolidColor, camera.clearFlags);
	}

	/// <summary>
	/// A ray from the origin straight along +z meets a goal at z 11 at 10.5, beyond distanceCut 10,
	/// and at z 5 at 4.5; so the second row misses only because layer 8 is outside the scripts'
	/// mask, while layer 20 is inside.
	/// </summary>
	[Theory]
	[InlineData(11f, 20)]
	[InlineData(5f, 8)]
	public void RaysMissAGoalBeyondDistanceCutOrOnAnotherLayer (float z, int layer) {
		var (camera, glitch, _) = RayScene(new Vector3(0, 0, z), layer);
		Assert.Equal((CameraClearFlags.SolidColor, false), (camera.clearFlags, glitch.enabled));
	}

	[Fact]
	public void ShellLightJellyBeansStepsThroughItsColours () {
		var jellyBeans = Add<Light>().gameObject.AddComponent<ShellLightJellyBeans>();
		var (one, two, three) = (new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1));
		(jellyBeans.one, jellyBeans.two, jellyBeans.three) = (one, two, three);
		var light = jellyBeans.GetComponent<Light>();
		// Each frame moves to the next colour: from one it goes to two, then three, then wraps
		// back to one.
		foreach (var expected in new[] { two, three, one, two }) {
			Frame();
			Assert.Equal(expected, light.color);
		}
	}

	static StartMenu MenuScene () {
		var menu = Add<AudioSource>().gameObject.AddComponent<StartMenu>();
		menu.quitMenu = Add<Canvas>();
		menu.startText = Add<Button>();
		menu.exitText = Add<Button>();
		menu.startSound = new AudioClip("start");
		menu.exitSound = new AudioClip("exit");
		Frame();
		return menu;
	}

	[Fact]
	public void StartMenuButtonsConfirmExitStartAndQuit () {
		var menu = MenuScene();
		var sound = menu.GetComponent<AudioSource>();
		Assert.Equal((false, "start"), (menu.quitMenu.enabled, sound.clip.name));
		menu.ExitPress();
		Assert.Equal((true, false, false), (menu.quitMenu.enabled, menu.startText.enabled, menu.exitText.enabled));
		menu.NoPress();
		Assert.Equal((false, true, true), (menu.quitMenu.enabled, menu.startText.enabled, menu.exitText.enabled));
		// StartLevel plays the start clip and asks for level 1.
		menu.StartLevel();
		Assert.Equal((true, 1), (sound.isPlaying, Application.levelAsked));
		menu.ExitGame();
		// ExitGame switches the clip to exit and plays it, the second play after StartLevel's; the
		// quit request is read only after a further frame.
		Frame();
		Assert.Equal(("exit", 2, true), (sound.clip.name, sound.plays, Application.quitAsked));
	}

	[Fact]
	public void StartMenuNoPressPutsTheStartSoundBack () {
		var menu = MenuScene();
		menu.ExitGame();
		// NoPress after ExitGame puts the start clip back.
		menu.NoPress();
		Assert.Equal("start", menu.GetComponent<AudioSource>().clip.name);
	}

	[Fact]
	public void UsurpFarClipSetsTheFarClipPlaneEachFrame () {
		var camera = Add<Camera>();
		camera.gameObject.AddComponent<UsurpFarClip>();
		camera.farClipPlane = 300;
		Frame();
		// The 300 set by hand is replaced by 1000 within one frame.
		Assert.Equal(1000f, camera.farClipPlane);
	}

	[Fact]
	public void WeaponCamGUIFixAddsItsLayersAndKeepsTheOthers () {
		var camera = Add<Camera>();
		camera.cullingMask = 1;
		camera.gameObject.AddComponent<WeaponCamGUIFix>().Layers = 1 << 8;
		Frame();
		// The layers are OR-ed into the existing mask: 1 | 256 = 257.
		Assert.Equal(1 | 1 << 8, camera.cullingMask);
	}

	[Fact]
	public void FlagClearerAlternatesDepthAndNothing () {
		var camera = Add<Camera>();
		camera.gameObject.AddComponent<flagClearer>();
		// A frame of 0 s runs Start without moving the clock, so the times below count from 0.
		Host.Frame(0);
		var (depth, nothing) = (CameraClearFlags.Depth, CameraClearFlags.Nothing);
		// Seen at 2, 4, 6, 6.1, 9 and 9.1 s.
		var steps = new[] { (2f, depth), (2f, nothing), (2f, nothing), (0.1f, depth), (2.9f, depth), (0.1f, nothing) };
		foreach (var (seconds, flags) in steps) {
			Host.Frame(seconds);
			Assert.Equal(flags, camera.clearFlags);
		}
	}
}
