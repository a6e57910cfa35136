/*
 * Tests of the screens and UI modules, driven by presses, releases, clicks, drags, key presses and
 * waits. They check alpha, sprite names, transforms, static flags and log lines. Host.Find throws
 * ArgumentException for a path that is not in the scene, and the tests use that to show an object
 * absent or destroyed.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : HostTest
{
	[Fact]
	public void StartButtonGhostsItsTextureAndLoadsScene1WhereStartObjWakesItsObjects()
	{
		UITexture start = Get<UITexture>("StartButton");
		// Before the start button is pressed, scene 1's objects do not exist yet.
		Assert.Throws<System.ArgumentException>(() => Host.Find("StartObject1"));
		Run("press StartButton");
		Assert.Equal(0.3f, start.alpha);
		Assert.Contains("scene Scene1", Log);
		Assert.True(Host.Find("StartObject3").activeInHierarchy);
		Assert.True(GLOBAL_VARIABLES.GO);
	}

	[Fact]
	public void OverviewShrinksThePanelsToAThirdAndShowsTheTilesAndATileOpensItsElement()
	{
		StartScene1();
		Run("press ButtonToAllElements");
		Assert.Equal("btn_seq-sw-all_pressed", Get<UISprite>("ButtonToAllElements").spriteName);
		// The one-second wait lets the overview animation finish before the scale and positions
		// are read.
		Run("release ButtonToAllElements", "wait 1");
		Assert.Equal("btn_seq-sw-all_disabled", Get<UISprite>("ButtonToAllElements").spriteName);
		// The overview shrinks the panels to a third and sets the side ones a third of 1024 to
		// each side: about -341.33 and +341.33.
		Assert.Equal(1 / 3f, Host.Find("Panel").transform.localScale.x, 3);
		Assert.Equal(-1024 / 3f, Host.Find("PanelDM").transform.localPosition.x, 2);
		Assert.Equal(1024 / 3f, Host.Find("PianoBackground").transform.localPosition.x, 2);
		Assert.Equal(1.0f, Get<UISprite>("DMCollider").alpha);
		Assert.Equal(1.0f, Get<UISprite>("CableToPiano").alpha);

		// Opening the DM tile hides the other panels and brings PanelDM back to full scale at x 0.
		Run("press DMCollider", "wait 1");
		Assert.Equal(0.0f, Get<UISprite>("PianoBackground").alpha);
		Assert.Equal(0.0f, Get<UIPanel>("Panel").alpha);
		Assert.Equal(1.0f, Get<UISprite>("PanelDM").alpha);
		Assert.Equal(0.0f, Get<UISprite>("MixerPanelCollider").alpha);
		Assert.Equal(1.0f, Host.Find("PanelDM").transform.localScale.x);
		Assert.Equal(0.0f, Host.Find("PanelDM").transform.localPosition.x);
	}

	[Fact]
	public void EscapeTakesOneStepBackAPress()
	{
		StartScene1();
		// Each Escape undoes one step. First it hides the FX panel, then it leaves an element
		// opened from the overview back to the overview. Then it leaves the overview itself, and
		// only the last press gets as far as exit.
		Run("set PanelFX UISprite.alpha 1", "key Escape", "wait 0.1");
		Assert.Equal(0.0f, Get<UISprite>("PanelFX").alpha);
		Assert.False(Application.quitRequested);

		Run("press ButtonToAllElements", "press PianoPanelCollider", "key Escape", "wait 0.1");
		Assert.Equal(1.0f, Get<UIPanel>("Panel").alpha);
		Assert.False(Application.quitRequested);

		Run("press ButtonToAllElements", "key Escape", "wait 0.1");
		Assert.False(GLOBAL_VARIABLES.AllWindowTrue);
		Assert.Equal(1, GLOBAL_VARIABLES.sceneCode);
		Assert.False(Application.quitRequested);

		// Host.Run answers false for this last Escape. Exit must be in the log exactly once, so
		// none of the earlier presses printed it.
		Assert.False(Run("key Escape"));
		Assert.Equal(1, Log.Split("Exit").Length - 1);
	}

	[Fact]
	public void SkinButtonCyclesTheLabelColoursOnRelease()
	{
		StartScene1();
		// The red of skins 2, 3 and 1.
		float[] reds = { 54 / 255f, 13 / 255f, 43 / 255f };
		foreach (float value in reds)
		{
			// Each release moves to the next skin, and the third release comes back round to skin
			// 1. The reds are compared to four decimals.
			Run("release SkinButton");
			Assert.Equal(value, Get<UILabel>("PresetName1").color.r, 4);
		}
	}

	[Fact]
	public void DialogItemSetsThePositionRunsItsListenersAndCloses()
	{
		StartScene1();
		// Clicking an item logs its number, and after the one-second wait the dialog no longer
		// exists.
		Run("click Dialog/Item2", "wait 1");
		Assert.Contains("Dialog item 2", Log);
		Assert.Throws<System.ArgumentException>(() => Host.Find("Dialog"));
	}

	[Fact]
	public void DialogCancelClosesWithNoPosition()
	{
		StartScene1();
		// The dialog is fetched before the click, because Find throws once it is destroyed.
		UIModuleDialog dialog = Get<UIModuleDialog>("Dialog");
		Run("click Dialog/Cancel", "wait 1");
		Assert.Equal(-1, dialog.position);
		Assert.DoesNotContain("Dialog item", Log);
		Assert.Throws<System.ArgumentException>(() => Host.Find("Dialog"));
	}

	[Fact]
	public void LoadingPanelShowsWhenItsTweenEndsAndCloseDestroysIt()
	{
		StartScene1();
		// The panel must first show between 0.2 and 0.4 s. After the close, the single log entry
		// shows it was not shown a second time.
		Run("wait 0.2");
		Assert.DoesNotContain("Loading shown", Log);
		Run("wait 0.2");
		Assert.Contains("Loading shown", Log);
		Run("click Loading/Background", "wait 0.4");
		Assert.Throws<System.ArgumentException>(() => Host.Find("Loading"));
		Assert.Equal(1, Log.Split("Loading shown").Length - 1);
	}

	[Fact]
	public void DragModuleRunsItsListenersWithPressAndDelta()
	{
		StartScene1();
		// The delta prints through the Vector2 stub's 0.0## format, so (3, 4) reads as (3.0, 4.0).
		Run("press DragModule", "drag DragModule 3 4");
		Assert.Contains("DragModule pressed True", Log);
		Assert.Contains("DragModule dragged (3.0, 4.0)", Log);
	}

	[Fact]
	public void AnchorSpriteTakesTheBackgroundWidth()
	{
		StartScene1();
		Assert.Equal(1024, Get<UISprite>("AnchorSprite").width);
	}

	[Fact]
	public void NoteTimerCountsWhileSetAndIsBackAtZeroWhenCleared()
	{
		StartScene1();
		// The timer is a static field. After two seconds it reads 2.0 to one decimal, and clearing
		// it sets it straight back to 0.
		Run("set TimerLenght.startTimer true", "wait 2");
		Assert.Equal(2.0f, TimerLenght.timeToNextNote, 1);
		Run("set TimerLenght.startTimer false");
		Assert.Equal(0.0f, TimerLenght.timeToNextNote);
	}
}
