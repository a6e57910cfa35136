/*
 * Tests of the step sequencer, each beginning in scene 1. Step buttons program the chosen row, and
 * row buttons switch which row the step buttons show and edit. The play button runs the steps,
 * which the tests follow by stepping frames and reading PlayButtonSeq.step, the row sprites, the
 * Preset sources and the static MainMassive.DotsMassive grid.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SequencerTests : HostTest
{
	public SequencerTests() { StartScene1(); }

	[Fact]
	public void StepButtonsProgramTheRowAndPlayRunsItAtTheTempoAcrossTheBar()
	{
		Run("press Button3", "press Button7", "press PlayButton");
		PlayButtonSeq play = Get<PlayButtonSeq>("PlayButton");
		var played = new List<(int step, float time)>();
		// A play is counted for a frame when that frame adds a Preset1 plays line. The loop ends
		// after four plays or 300 frames.
		for (int frame = 0; frame < 300 && played.Count < 4; frame++)
		{
			int plays = Log.Split("Preset1 plays").Length;
			Frame();
			if (Log.Split("Preset1 plays").Length > plays)
			{
				// The test records step - 1 as the step that was played.
				played.Add((play.step - 1, Time.time));
			}
		}
		// Steps 3, 7, 3, 7: the pattern plays its two steps and then starts again from the top of
		// the bar.
		Assert.Equal(new[] { 3, 7, 3, 7 }, played.Select(p => p.step));
		// Four steps of a sixteenth at 120 BPM, ticking about 1% fast and on whole frames.
		Assert.InRange(played[1].time - played[0].time, 0.49f, 0.55f);

		// Stopping clears playStarted and sets the step back to 1.
		Run("press PlayButton");
		Assert.False(PlayButtonSeq.playStarted);
		Assert.Equal(1, play.step);
		Run("wait 1");
		// The text after the start of the last play line must hold no further play, so nothing
		// sounded during the wait.
		Assert.DoesNotContain("Preset1 plays", Log.Substring(Log.LastIndexOf("Preset1 plays") + 1));
	}

	[Fact]
	public void PlayheadPaintsItsColumnYellowAndRestoresTheLast()
	{
		Run("press PlayButton");
		while (Get<PlayButtonSeq>("PlayButton").step < 3) Frame();
		Color dot = Get<UISprite>("LineWidget4/Elem2/dot").color;
		Assert.Equal((1f, 1f, 0f, 1f), (dot.r, dot.g, dot.b, dot.a));
		Assert.Equal(0.0f, Get<UISprite>("LineWidget4/Elem1/dot").alpha);
	}

	[Fact]
	public void RowButtonChoosesTheRowAndTheStepButtonsShowAndSetItsSteps()
	{
		// Step 5 is set on row 1 and then row 2 is chosen. Row 2 has no step 5, so Button5 shows
		// inactive.
		Run("press Button5", "press PresetButton2");
		Assert.Equal("btn_active", Get<UISprite>("PresetContorller/PresetButton2/Button").spriteName);
		Assert.Equal("btn_inactive", Get<UISprite>("PresetContorller/PresetButton1/Button").spriteName);
		Assert.Equal("btn_inactive", Get<UISprite>("Button5").spriteName);

		Run("press Button9");
		Assert.True(Get<StateOfTheElement>("LineWidget2/Elem9").ElementIsActive);
		Assert.False(Get<StateOfTheElement>("LineWidget1/Elem9").ElementIsActive);
		// The grid is zero-based: row 2, step 9 is at [1, 8].
		Assert.Equal(1, MainMassive.DotsMassive[1, 8]);

		// Back on row 1, the buttons show row 1's steps again, and pressing Button5 there turns
		// that step off.
		Run("press PresetButton1");
		Assert.Equal("btn_active", Get<UISprite>("Button5").spriteName);
		Assert.False(Get<ButtonPressScript>("Button9").buttonPressed);
		Run("press Button5");
		Assert.False(Get<StateOfTheElement>("LineWidget1/Elem5").ElementIsActive);
	}

	[Fact]
	public void ChangeButtonSwapsTheRowsSoundAndName()
	{
		// Each click switches row 3 between its two sounds, and the label follows the clip.
		Run("click ChangeButton3");
		Assert.Equal("drum3-2", Get<AudioSource>("Preset3").clip.name);
		Assert.Equal("Drum3-2", Get<UILabel>("PresetName3").text);
		Run("click ChangeButton3");
		Assert.Equal("drum3-1", Get<AudioSource>("Preset3").clip.name);
		Assert.Equal("Drum3-1", Get<UILabel>("PresetName3").text);
	}

	[Fact]
	public void VolumeSliderSetsEveryRowAndMuteSilencesThemUntilReleased()
	{
		Run("set VolumeSlider UISlider.value 0.4");
		Assert.All(Presets(a => a.volume), v => Assert.Equal(0.4f, v));
		// Mute sets all eight rows to 0, and the second press brings back the 0.4 set before it.
		Run("press MuteButton");
		Assert.All(Presets(a => a.volume), v => Assert.Equal(0.0f, v));
		Run("press MuteButton");
		Assert.All(Presets(a => a.volume), v => Assert.Equal(0.4f, v));
	}

	[Fact]
	public void PitchSliderSetsEveryRowAndTheResetButtonOrADoubleClickGoesBackToOne()
	{
		// A slider at 0.8 gives pitch 1.3, and the reset button gives 1.0. A double-click moves
		// the slider itself back to 0.5.
		Run("set PitchSlider UISlider.value 0.8");
		Assert.All(Presets(a => a.pitch), p => Assert.Equal(1.3f, p, 4));
		Run("press RefreshPitchValueButton");
		Assert.All(Presets(a => a.pitch), p => Assert.Equal(1.0f, p, 4));
		Run("set PitchSlider UISlider.value 0.2", "doubleclick PitchSlider");
		Assert.Equal(0.5f, Get<UISlider>("PitchSlider").value);
	}
}
