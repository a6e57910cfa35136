// Stand-in for Unity's audio classes, not Unity itself. There is no sound device: a source plays out
// its clip's length in frame time, and Play prints one line.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		private float _volume = 1.0f;
		private float _pan;
		public AudioClip clip;
		public float pitch = 1.0f;
		public float time;
		public bool isPlaying;

		public float volume { get { return _volume; } set { _volume = Mathf.Clamp01(value); } }
		public float pan { get { return _pan; } set { _pan = Mathf.Clamp(value, -1.0f, 1.0f); } }

		public void Play()
		{
			if (isPlaying) time = 0;
			isPlaying = clip != null;
			Console.WriteLine($"{Time.time:0.000}s {gameObject.name} plays {clip?.name ?? "no clip"}");
		}

		private void Update()
		{
			if (!isPlaying) return;
			time += Time.deltaTime * pitch;
			if (time >= clip.length)
			{
				isPlaying = false;
				time = 0;
			}
		}
	}

	public static class AudioSettings
	{
		public static int outputSampleRate = 48000;

		public static void GetDSPBufferSize(out int bufferLength, out int numBuffers)
		{
			bufferLength = 1024;
			numBuffers = 4;
		}
	}
}
