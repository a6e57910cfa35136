using UnityEngine;

/// <summary>
/// Resonant low-pass of one pole (6 dB/oct) or two (12 dB/oct); the cutoff runs 0..1 of the band.
/// </summary>
public class Filter {
	public enum FilterMode
	{
		LowPass
	};

	public enum FilterOrder
	{
		First_6db_oct,
		Second_12db_oct
	};

	private FilterMode mode;
	private FilterOrder order;
	private float cutoff = 0.99f;
	private float resonance;
	private float feedback;

	private float buf0;
	private float buf1;

	public void SetFilterMode(FilterMode mode)
	{
		this.mode = mode;
	}

	public void SetFilterOrder(FilterOrder order)
	{
		this.order = order;
	}

	public void SetCutoff(float cutoff)
	{
		// Kept below 1 so that the feedback stays finite.
		this.cutoff = Mathf.Clamp(cutoff, 0.0f, 0.99f);
		CalculateFeedback();
	}

	public void SetResonance(float resonance)
	{
		this.resonance = resonance;
		CalculateFeedback();
	}

	private void CalculateFeedback()
	{
		feedback = resonance + resonance / (1.0f - cutoff);
	}

	public float Process(float input)
	{
		// Two one-pole stages; the difference between them, fed back, gives the resonance.
		buf0 += cutoff * (input - buf0 + feedback * (buf0 - buf1));
		buf1 += cutoff * (buf0 - buf1);
		return order == FilterOrder.Second_12db_oct ? buf1 : buf0;
	}
}
