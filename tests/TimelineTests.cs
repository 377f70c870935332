/*
 * Drives the cutscene from Program.BuildCutscene one frame at a time, as the start does but
 * without sleeping, and checks the stub engine's printed lines and which objects are on. Each test
 * gets a fresh instance: the constructor redirects the console, resets the static quit flag and
 * key, and sends Start before any Update.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests stay in one class, which xunit runs one test at a time.
public class TimelineTests {
	readonly StringWriter output = new StringWriter();
	/// <summary>
	/// Built per test instance, so the objects start fresh and only the static engine fields need
	/// resetting.
	/// </summary>
	readonly Timeline timeline = Program.BuildCutscene();
	int frame;

	public TimelineTests() {
		Console.SetOut(output);
		Application.quitCalled = false;
		Input.keyDown = KeyCode.None;
		timeline.SendMessage("Start");
	}

	void Frame() {
		// Frame n runs at n × 0.02 s, so frame 0 is at 0 s and frame 50 at 1 s.
		Time.fixedTime = frame++ * 0.02f;
		timeline.SendMessage("Update");
	}

	// Plays the frames up to the time given, as the start does, without sleeping; stops at Quit.
	void PlayTo(float time) {
		// The bound is inclusive, and the counter persists, so the next call resumes from the
		// first frame not yet played.
		while (frame * 0.02f <= time && !Application.quitCalled)
			Frame();
	}

	string CamerasOn() {
		GameObject[] cameras = { timeline.Camera, timeline.Camera2, timeline.Camera3, timeline.Camera4, timeline.Camera5 };
		// Names of the enabled cameras in field order, joined by spaces, or an empty string if
		// none is on.
		return string.Join(" ", cameras.Where(c => c.camera.enabled).Select(c => c.name));
	}

	[Fact]
	public void CutscenePlaysThroughToQuitAt55() {
		PlayTo(12);
		Assert.Equal(1.304114f - 12f / 24, timeline.odonke.transform.position.x, 4);
		Assert.Contains("odonke plays Walk", output.ToString());
		Assert.Equal("Camera", CamerasOn());
		PlayTo(17);
		Assert.Equal(14.37149f - 4f / 1.6f, timeline.sarkany.transform.position.x, 4);
		foreach (var (time, camera) in new[] { (23f, "Camera2"), (29f, "Camera"), (30f, "Camera3"), (40f, "Camera4"), (44.5f, "Camera2"), (45.2f, "Camera5") }) {
			PlayTo(time);
			Assert.Equal(camera, CamerasOn());
		}
		Assert.False(timeline.Black.enabled);
		PlayTo(46);
		Assert.True(timeline.Black.enabled && timeline.Message1.enabled && !timeline.Message2.enabled);
		PlayTo(49);
		Assert.True(timeline.Message1.enabled && timeline.Message2.enabled && !timeline.Message3.enabled);
		PlayTo(52);
		Assert.True(timeline.Message3.enabled && timeline.Message4.enabled && timeline.Message5.enabled);
		Assert.False(timeline.Message1.enabled || timeline.Message2.enabled);
		PlayTo(55);
		Assert.False(Application.quitCalled);
		PlayTo(56);
		// A time under 55.03 means Quit came no later than the frame at 55.02 s.
		Assert.True(Application.quitCalled && Time.fixedTime < 55.03f);
	}

	[Fact]
	public void EachWindowFiresItsClipAndSoundOnce() {
		PlayTo(56);
		// Substring(7) drops the time column, which Print pads to five characters and follows with
		// two spaces.
		string[] fired = output.ToString().Split('\n').Where(l => l.Contains(" plays") || l.Contains(" stops")).Select(l => l.Substring(7)).ToArray();
		Assert.Equal(new[] {
			"odonke plays Walk", "odonke sound 0 plays", "sarkany sound 3 plays", "odonke plays LookBack",
			"sarkany plays rise_its_head", "sarkany sound 0 plays", "sarkany plays screem",
			"odonke plays Scared", "odonke sound 1 plays", "sarkany plays looking", "sarkany sound 2 plays",
			"odonke plays CalmDown", "odonke plays TurnBack", "odonke sound 0 plays",
			"odonke sound 0 stops", "odonke plays GiveFlower", "sarkany plays wondering", "sarkany sound 1 plays",
			"sarkany plays attack", "sarkany sound 4 plays" }, fired);
	}

	[Fact]
	public void EscapeQuitsInItsFrameAndOtherKeysDoNot() {
		PlayTo(5);
		// Space is not Escape, and GetKeyDown only compares against the one key set for this
		// frame.
		Input.keyDown = (KeyCode)ConsoleKey.Spacebar;
		Frame();
		Assert.False(Application.quitCalled);
		Input.keyDown = KeyCode.Escape;
		Frame();
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void SwitchLoadsScene1() {
		new GameObject("SwitchToScene2").AddComponent<SwitchToScene2>().SendMessage("Switch");
		Assert.Equal("scene1", Application.loadedLevelName);
	}
}
