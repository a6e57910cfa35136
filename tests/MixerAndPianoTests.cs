/*
 * Tests of the piano keys and the mixer strips, each beginning in scene 1. They press keys,
 * cables, solo and mute buttons and move strip sliders and knobs through host commands. Then they
 * read the volume, pitch and pan of the piano voices (Key n/Voice/Sounder) and of the eight Preset
 * sources. Strip4 and Strip5 are path prefixes that get joined to the child names of those strips.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MixerAndPianoTests : HostTest
{
	private const string Strip4 = "Line Anchor4/VerticalSliderB/", Strip5 = "Line Anchor5/VerticalSliderB/";

	public MixerAndPianoTests() { StartScene1(); }

	private static AudioSource Voice(int key) { return Get<AudioSource>("Key" + key + "/Voice/Sounder"); }

	/// <summary>Frames until the voice passes the level, then its volume a third of a second later.</summary>
	private (int frames, float after) Attack(int key, float level)
	{
		// frames starts at 1 and grows once for each frame run while the volume is still below the
		// level. A voice that is already past the level right after the press gives 1; one that
		// needs two more frames gives 3.
		Run("press Key" + key);
		int frames = 1;
		for (; Voice(key).volume < level; frames++) Frame();
		Run("wait 0.33");
		return (frames, Voice(key).volume);
	}

	[Fact]
	public void KeyPlaysItsVoiceRisingToThePianoLevelFasterAtAttackZeroThenReleasing()
	{
		// At the default attack, 0.8 is reached within three frames. With the attack fader at 1 it
		// takes at least 15.
		var fast = Attack(1, 0.8f);
		Assert.Contains("Sounder plays piano1", Log);
		Run("set AttackFader UIFader.value 1");
		var slow = Attack(2, 0.8f);
		Assert.True(fast.frames <= 3 && slow.frames >= 15, $"{fast.frames} {slow.frames}");
		// A third of a second after the peak the volume has fallen below 0.79, yet the voice still
		// plays.
		Assert.InRange(fast.after, 0.0f, 0.79f);
		Assert.True(Voice(1).isPlaying);
	}

	[Fact]
	public void KeyPressedAgainWhileItsVoiceSoundsPlaysAgain()
	{
		// The second press comes 0.5 s after the first, while the first note may still sound.
		Run("press Key3", "wait 0.5", "press Key3");
		float loudest = 0;
		for (int frame = 0; frame < 20; frame++, Frame())
			loudest = System.Math.Max(loudest, Voice(3).volume);
		// Splitting on the message and taking one off counts its occurrences: two presses, two
		// plays.
		Assert.Equal(2, Log.Split("Sounder plays piano3").Length - 1);
		// Reaching 0.8 again within 20 frames shows that the second press restarted the attack.
		Assert.True(loudest >= 0.8f, "the second note stayed at " + loudest);
	}

	[Fact]
	public void SequencerCableHandsThePresetsToStripFourWhereSoloElsewhereAndMuteSilenceThem()
	{
		Run("press CableToSeq");
		Assert.All(Presets(a => a.volume), v => Assert.Equal(0.75f, v));
		// A strip slider at 0.3 sets every preset to 0.3. A knob drag of 30 gives pitch 1.3, and a
		// drag of -50 gives pan 1.0.
		Run("set " + Strip4 + "VerticalSliderB_slider UISlider.value 0.3", "drag " + Strip4 + "VerticalSliderB_button/Pitch 0 30", "drag " + Strip4 + "VerticalSliderB_button/Pan 0 -50");
		Assert.All(Presets(a => a.volume), v => Assert.Equal(0.3f, v));
		Assert.All(Presets(a => a.pitch), p => Assert.Equal(1.3f, p, 4));
		Assert.All(Presets(a => a.pan), p => Assert.Equal(1.0f, p));
		// While the cable routes the presets to strip 4, the sequencer's own volume slider no
		// longer changes them.
		Run("set VolumeSlider UISlider.value 0.9");
		Assert.All(Presets(a => a.volume), v => Assert.Equal(0.3f, v));

		// With strips 4 and 5 both soloed the presets still sound. Taking the solo off strip 4
		// leaves only strip 5 soloed, which silences them.
		Run("press Line Anchor4/Solo4", "press Line Anchor5/Solo5");
		Assert.All(Presets(a => a.volume), v => Assert.Equal(0.3f, v));
		Run("press Line Anchor4/Solo4");
		Assert.All(Presets(a => a.volume), v => Assert.Equal(0.0f, v));
		// Pressing the cable twice takes it out and plugs it back in, which brings the 0.3 level
		// back.
		Run("press Line Anchor5/Solo5", "press CableToSeq", "press CableToSeq");
		Assert.All(Presets(a => a.volume), v => Assert.Equal(0.3f, v));
		Run("press Line Anchor4/Mute4");
		Assert.All(Presets(a => a.volume), v => Assert.Equal(0.0f, v));
	}

	[Fact]
	public void PianoCableTakesStripFiveTimesMasterAndItsFadersWhereSoloElsewhereAndMuteSilenceIt()
	{
		// Strip 0.5 times master 0.5 gives a target of 0.25. A pitch drag of -30 gives 0.7, and a
		// pan drag of 30 gives 0.3.
		Run("press CableToPiano", "set " + Strip5 + "VerticalSliderB_slider UISlider.value 0.5", "set MasterVolume UISlider.value 0.5",
			"drag " + Strip5 + "VerticalSliderB_button/Pitch 0 -30", "drag " + Strip5 + "VerticalSliderB_button/Pan 0 30", "set PianoVolumeSlider UISlider.value 1");
		Run("press Key4");
		float loudest = 0;
		for (int frame = 0; frame < 10; frame++, Frame())
			loudest = System.Math.Max(loudest, Voice(4).volume);
		// The attack passes 0.5 x 0.5 by at most one step, then releases.
		Assert.InRange(loudest, 0.25f, 0.34f);
		Assert.Equal(0.7f, Voice(4).pitch, 4);
		Assert.Equal(0.3f, Voice(4).pan, 4);

		// A solo on strip 4 silences the piano's strip 5. Then, with the solo off, muting strip 5
		// keeps a new key silent even 0.1 s later.
		Run("press Key5", "press Line Anchor4/Solo4");
		Assert.Equal(0.0f, Voice(5).volume);
		Run("press Line Anchor4/Solo4", "press Line Anchor5/Mute5", "press Key6", "wait 0.1");
		Assert.Equal(0.0f, Voice(6).volume);
	}

	[Fact]
	public void MuteStripSquaresItsSliderAndItsButtonMutesOtherStripsMapInTwoPartsAndReset()
	{
		// Strip 4 squares its slider, so 0.5 gives 0.25.
		Run("set " + Strip4 + "VerticalSliderB_slider UISlider.value 0.5");
		Assert.Equal(0.25f, Get<SliderMainScript>("Line Anchor4/VerticalSliderB").Value);
		// Each press toggles the strip: the first press forces the value to 0 and shows
		// slider_off, the second shows slider_on again.
		Run("press " + Strip4 + "VerticalSliderB_button");
		Assert.Equal(0.0f, Get<SliderMainScript>("Line Anchor4/VerticalSliderB").Value);
		Assert.Equal("slider_off", Get<UITexture>(Strip4 + "VerticalSliderB_button").mainTexture.name);
		Run("press " + Strip4 + "VerticalSliderB_button");
		Assert.Equal("slider_on", Get<UITexture>(Strip4 + "VerticalSliderB_button").mainTexture.name);

		// On strip 3, 0.25 gives -0.5 and 0.75 gives 0.5; both points lie on 2v - 1. Its button
		// then puts the value back to 0.
		Run("set Line Anchor3/VerticalSliderB/VerticalSliderB_slider UISlider.value 0.25");
		Assert.Equal(-0.5f, Get<SliderMainScript>("Line Anchor3/VerticalSliderB").Value);
		Run("set Line Anchor3/VerticalSliderB/VerticalSliderB_slider UISlider.value 0.75");
		Assert.Equal(0.5f, Get<SliderMainScript>("Line Anchor3/VerticalSliderB").Value);
		Run("press Line Anchor3/VerticalSliderB/VerticalSliderB_button");
		Assert.Equal(0.0f, Get<SliderMainScript>("Line Anchor3/VerticalSliderB").Value);
	}
}
