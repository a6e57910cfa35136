/*
 * Checks the sound effects in two ways. The first drives the EffectRack on Output through host
 * commands and reads the peaks that the audio command prints. The second feeds a 48 kHz tone, one
 * sample at a time, straight into an effect's NextSample and keeps the loudest output of the last
 * half. The Filter has no NextSample of its own, so FilterEffect wraps it and lets the same Peak
 * helper measure its gain.
 */
using System;
using System.Globalization;
using System.Linq;
using Xunit;

public class EffectTests : HostTest
{
	/// <summary>The peaks that the host's audio command prints, one for each 50 ms.</summary>
	private float[] Peaks(string command)
	{
		// Remembering where the log ended means only the lines that this command prints are
		// parsed, not those of earlier commands.
		int from = Log.Length;
		Run(command);
		// The value is the third space-separated word of each peak line. The invariant culture
		// keeps a dot decimal parsing the same under any machine locale.
		return Log.Substring(from).Split('\n').Where(l => l.Contains(" peak ")).Select(l => float.Parse(l.Split(' ')[2], CultureInfo.InvariantCulture)).ToArray();
	}

	[Fact]
	public void RackEchoesAtTheDelayTimeAndTheReverbLeavesADecayingTailAndZeroSwitchesThemOff()
	{
		StartScene1();
		Run("set Output EffectRack.del_delay 0.5", "set Output EffectRack.del_decay 0.5", "set Output EffectRack.del_mix 0.5");
		float[] echo = Peaks("audio Output 1.2");
		// Each peak covers 50 ms, so with a 0.5 s delay the windows from 50 to 450 ms must be
		// silent. Index 10 (0.5 s) holds the first echo, and index 20 (1.0 s) holds a second one
		// that is quieter because the decay is 0.5.
		Assert.All(echo.Skip(1).Take(9), p => Assert.Equal(0, p));
		Assert.True(echo[10] > 0.1f && echo[20] > 0.01f && echo[20] < echo[10], string.Join(" ", echo));

		// A delay of 0 takes the echo out, so what the next peaks show is the reverb alone.
		Run("set Output EffectRack.del_delay 0", "set Output EffectRack.rev_decay 0.8", "set Output EffectRack.rev_mix 0.5");
		float[] tail = Peaks("audio Output 1");
		// At 500 ms the tail must be under a quarter of its level at 50 ms but still above zero:
		// it dies away rather than stopping.
		Assert.True(tail[1] > 0.02f && tail[10] < tail[1] / 4 && tail[10] > 0, string.Join(" ", tail));

		Run("set Output EffectRack.rev_mix 0");
		// With the reverb mix at 0, the window from 100 to 150 ms is silent.
		Assert.Equal(0, Peaks("audio Output 0.2")[2]);
		Run("set Output EffectRack.rev_mix 0.5", "set Output EffectRack.rev_decay 0");
		float[] dry = Peaks("audio Output 0.5");
		// With no reverb decay, only the first window holds sound (0.5 to three decimals) and
		// every later window is silent.
		Assert.Equal(0.5f, dry[0], 3);
		Assert.All(dry.Skip(1), p => Assert.Equal(0, p));
	}

	/// <summary>The last half's peak of a tone (0 Hz: a constant) sent through the effect.</summary>
	private static float Peak(SoundEffect effect, float hz, float amplitude)
	{
		effect.effectEnabled = true;
		float peak = 0;
		// 9600 samples at 48000 Hz is 0.2 s. Measuring only from sample 4800 on leaves out the
		// onset, while filters and envelopes are still settling.
		for (int i = 0; i < 9600; i++)
		{
			// Both channels get the same sample. A frequency of 0 gives a constant input equal to
			// the amplitude.
			float l = amplitude * (hz == 0 ? 1 : (float)Math.Sin(2 * Math.PI * hz * i / 48000)), r = l;
			effect.NextSample(ref l, ref r);
			if (i >= 4800) peak = Math.Max(peak, Math.Abs(l));
		}
		return peak;
	}

	[Fact]
	public void DistortionClipsLinearlyOrBendsLogarithmicallyAndItsToneLowPasses()
	{
		Distortion distortion = new Distortion();
		// A tone of 1 is set here so that the 100 Hz checks measure the clipping alone.
		distortion.SetTone(1);
		// Gain 0.5 clips at 0.26 and scales that to 0.5.
		Assert.Equal(0.5f, Peak(distortion, 100, 1.0f), 1);
		// Below the clip point the signal scales linearly by 0.5 / 0.26, which is 1 / 0.52, so an
		// amplitude of 0.1 gives about 0.192.
		Assert.Equal(0.1f / 0.52f, Peak(distortion, 100, 0.1f), 2);

		distortion.SetDistortionMode(Distortion.DistortionMode.Logarithmic);
		// Both checks fit log2(1 + x): 1.0 gives log2(2) = 1, and 0.1 gives log2(1.1), about
		// 0.1375.
		Assert.Equal(1.0f, Peak(distortion, 100, 1.0f), 1);
		Assert.Equal(Math.Log(1.1) / Math.Log(2), Peak(distortion, 100, 0.1f), 2);

		// A 5000 Hz tone must come out under a quarter as loud once the tone is turned down from 1
		// to 0.05.
		float open = Peak(distortion, 5000, 0.1f);
		distortion.SetTone(0.05f);
		Assert.True(Peak(distortion, 5000, 0.1f) < open / 4);
	}

	[Fact]
	public void CompressorReducesTheGainOfALoudSignalOnly()
	{
		Compressor compressor = new Compressor();
		// An amplitude of 0.1 is below the threshold, so it passes unchanged and the reported
		// compression level stays at 0.
		Assert.Equal(0.1f, Peak(compressor, 100, 0.1f), 3);
		Assert.Equal(0.0f, compressor.GetCompressionLevel(), 2);
		// The same compressor is reused, so the level read next reflects this loud 0.9 run.
		Assert.True(Peak(compressor, 100, 0.9f) < 0.6f);
		Assert.True(compressor.GetCompressionLevel() > 0.3f);
		// Just above the threshold (0.2) the level is brought down to it, not below.
		Assert.Equal(0.205f, Peak(new Compressor(), 0, 0.25f), 3);
	}

	[Fact]
	public void BassBoosterLiftsLowsAboveHighsAndReportsThem()
	{
		BassBooster booster = new BassBooster();
		booster.SetFrequency(1);
		// A constant input of 0.5 comes out at 0.6, a gain of 1.2 on the lows. The bass level is
		// read from the same run.
		Assert.Equal(0.6f, Peak(booster, 0, 0.5f), 2);
		Assert.True(booster.GetBassLevel() > 0.5f);
		// An 8000 Hz tone is not lifted, and the bass level now read is that of this run.
		Assert.True(Peak(booster, 8000, 0.5f) < 0.45f);
		Assert.True(booster.GetBassLevel() < 0.05f);
	}

	[Fact]
	public void FilterPassesLowTonesCutsHighOnesHarderAtTwelveDecibelsAndResonatesAtTheCutoff()
	{
		// First builds a fresh low-pass with cutoff 0.1 on each call, so each measurement through
		// it starts with no filter state. The second and resonant filters, by contrast, are kept
		// and reused across calls.
		Filter First() { Filter f = new Filter(); f.SetFilterMode(Filter.FilterMode.LowPass); f.SetCutoff(0.1f); return f; }
		float Gain(Filter f, float hz) { return Peak(new FilterEffect(f), hz, 1.0f); }
		Filter second = First();
		second.SetFilterOrder(Filter.FilterOrder.Second_12db_oct);
		Filter resonant = First();
		resonant.SetFilterOrder(Filter.FilterOrder.Second_12db_oct);
		resonant.SetResonance(0.5f);

		Assert.True(Gain(First(), 50) > 0.95f);
		Assert.True(Gain(First(), 10000) < 0.2f);
		// The 12 dB order must cut 10000 Hz to under a third of what the first-order filter lets
		// through.
		Assert.True(Gain(second, 10000) < Gain(First(), 10000) / 3);
		// 760 Hz is the tone at which the test expects the resonance to show. A resonance of 0.5
		// must lift it to more than 1.5 times the plain second-order gain.
		Assert.True(Gain(resonant, 760) > Gain(second, 760) * 1.5f);
	}

	/// <summary>Lets a filter run where an effect goes.</summary>
	private class FilterEffect : SoundEffect
	{
		private readonly Filter filter;
		public FilterEffect(Filter filter) { this.filter = filter; }
		/// <summary>
		/// Only the left channel is filtered. Peak reads only l, so r is left as it came in.
		/// </summary>
		public override void NextSample(ref float l, ref float r) { l = filter.Process(l); }
	}
}
