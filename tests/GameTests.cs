/*
 * Drives the game only through Play's commands and the engine's static state, checking frame
 * timings, menu buttons, board tilt, triggers and saves. Each test calls Begin, which points
 * PlayerPrefs at a new temp file so saves never leak between tests, resets the quit flag, rebuilds
 * the world through Play.Start, loads the wanted scene and steps one frame so its GUI is drawn.
 * Drawn and Click then find buttons by their text in GUI.drawn and press them.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Engine state is static, so every test stays in this one class and starts a fresh world.
public class GameTests
{
	static void Begin(int level, int saved = 0)
	{
		PlayerPrefs.path = Path.GetTempFileName();
		if (saved > 0)
		{
			PlayerPrefs.SetInt("savelevel", saved);
		}
		Application.quit = false;
		Play.Start();
		// Start already loads scene 0, so only other scenes need a second load.
		if (level > 0)
		{
			Application.Load(level);
		}
		Play.Command("step 1");
	}

	/// <summary>
	/// Last returns the newest matching entry and throws when nothing with that text was drawn.
	/// </summary>
	static Rect Drawn(string text) => GUI.drawn.Last(d => d.text == text).rect;

	static void Click(string text)
	{
		Rect r = Drawn(text);
		// Clicks the centre of the rect: a rect at x 10 with width 100 is clicked at x 60; one
		// more frame then runs.
		Play.Command($"click {r.x + r.width / 2} {r.y + r.height / 2}");
		Play.Command("step 1");
	}

	static float Alpha() => ((Renderer)GameObject.Find("Logo").GetComponent(typeof(Renderer))).material.color.a;

	static Vector3 Spin(string name) => ((Rigidbody)GameObject.Find(name).GetComponent(typeof(Rigidbody))).angularVelocity;

	[Fact]
	public void IntroFadesTheLogoAndOpensTheMenuOnce()
	{
		Begin(0);
		// Counts include Begin's one step: alpha is 1 after 100 frames and 0 after 300, the scene
		// is still the intro after 399 and the menu after 401, and it stays the menu.
		Play.Command("step 99");
		Assert.Equal(1, Alpha(), 3);
		Play.Command("step 200");
		Assert.Equal(0, Alpha(), 3);
		Play.Command("step 99");
		Assert.Equal(0, Application.loadedLevel);
		Play.Command("step 2");
		Assert.Equal(1, Application.loadedLevel);
		Play.Command("step 500");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MenuEasesDownAndItsButtonsWork()
	{
		Begin(1);
		// The title starts above the screen and reaches y 180 within 101 frames.
		Assert.True(Drawn("NU3E").y < 0);
		Play.Command("step 100");
		Assert.Equal(180, Drawn("NU3E").y);
		Click("New Game");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("savelevel", 0));

		// A saved 7 makes Continue load index 7; with nothing saved it loads index 2, like New
		// Game.
		Begin(1, 7);
		Click("Continue");
		Assert.Equal(7, Application.loadedLevel);
		Begin(1);
		Click("Continue");
		Assert.Equal(2, Application.loadedLevel);

		Begin(1);
		Click("Exit");
		Assert.True(Application.quit);
	}

	[Fact]
	public void AuthorsSlidesTheMenuOutAndXBringsItBack()
	{
		Begin(1);
		Play.Command("step 100");
		Click("Authors");
		Play.Command("step 12");
		Assert.Equal(40, Drawn("NU3E").x);
		Assert.Contains(GUI.drawn, d => d.text == "Idea: J.Doe");
		Assert.Contains(GUI.drawn, d => d.kind == "Texture");
		Click("x");
		Play.Command("step 13");
		Assert.Equal(280, Drawn("NU3E").x);
		Assert.DoesNotContain(GUI.drawn, d => d.text == "Authors" && d.kind == "Box");
	}

	[Fact]
	public void AxesAndTheLastTouchTiltTheBoard()
	{
		Begin(2);
		Play.Command("axis 1 0.5");
		Play.Command("step 1");
		Play.Command("axis 0 0");
		// torque = axis * 1000 * dor * deltaTime, over one physics step of unit inertia
		Assert.Equal(-0.8f, Spin("Board").z, 4);
		// Vertical 0.5 gives x 0.4, half the 0.8 from Horizontal 1, so the torque scales linearly
		// with the axis.
		Assert.Equal(0.4f, Spin("Board").x, 4);
		// Two touches are set directly; the touch command after the step clears them.
		Input.touches = new[] { new Touch { deltaPosition = new Vector2 { x = 800 } }, new Touch { deltaPosition = new Vector2 { y = 600 } } };
		Play.Command("step 1");
		Play.Command("touch");
		// only the second touch counts: touchY = 600 * dor * 30 / 600, torque touchY * dor
		Assert.Equal(-0.8f, Spin("Board").z, 4);
		Assert.Equal(0.4f + 120 * 0.02f, Spin("Board").x, 4);
	}

	[Fact]
	public void SpinnerTurnsAndMenuCameraFliesIn()
	{
		Begin(2);
		Play.Command("step 49");
		// After 50 frames in all, Spinner has turned to 90 degrees about y.
		Assert.Equal(90, GameObject.Find("Spinner").transform.eulerAngles.y, 3);
		Begin(1);
		Assert.Equal(-20, GameObject.Find("Camera").transform.position.z, 0);
		Play.Command("step 250");
		// The camera starts at z -20 and after 251 frames has come to 0.2.
		Assert.Equal(0.2f, GameObject.Find("Camera").transform.position.z, 4);
	}

	[Fact]
	public void OnlyThePlayerInTheKillZoneRestartsTheLevel()
	{
		Begin(5);
		GameObject board = GameObject.Find("Board");
		// The Board has a collider but is not the Player, so the same object survives; the
		// Player's entry reloads index 5 with new objects.
		Play.Command("enter KillZone Board");
		Assert.Same(board, GameObject.Find("Board"));
		Play.Command("enter KillZone Player");
		Assert.Equal(5, Application.loadedLevel);
		Assert.NotSame(board, GameObject.Find("Board"));
	}

	[Fact]
	public void GoalCompletesTheLevel()
	{
		Begin(2);
		Play.Command("enter Goal Player");
		Assert.Contains(GUI.drawn, d => d.text == "Level complete!");
		// Reaching the goal removes the object tagged Finish.
		Assert.Empty(GameObject.FindGameObjectsWithTag("Finish"));
		Click("Next Level");
		Assert.Equal(3, Application.loadedLevel);
		Play.Command("enter Goal Player");
		Click("Menu");
		Assert.Equal(1, Application.loadedLevel);

		Begin(11);
		// Index 11 is the last scene, so only The End is offered and it returns to the menu.
		Play.Command("enter Goal Player");
		Assert.DoesNotContain(GUI.drawn, d => d.text == "Next Level");
		Click("The End");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void OverlayShowsTheLevelSavesAndRestarts()
	{
		Begin(0);
		Assert.DoesNotContain(GUI.drawn, d => d.text == "Restart");
		Begin(1);
		Assert.DoesNotContain(GUI.drawn, d => d.text == "Restart");
		Begin(4);
		// Index 4 shows 3, the level's index less one.
		Assert.Contains(GUI.drawn, d => d.text == " Level: 3");
		GameObject board = GameObject.Find("Board");
		Click("Restart");
		Assert.Equal(4, Application.loadedLevel);
		Assert.NotSame(board, GameObject.Find("Board"));
		// Menu then stores the current index 4 over this 9.
		PlayerPrefs.SetInt("savelevel", 9);
		Click("Menu");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(4, PlayerPrefs.GetInt("savelevel", 0));
	}
}
