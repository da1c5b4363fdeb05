// Stand-in of the audio engine, not an audio engine: nothing is heard; each call is logged as one
// line.
namespace Audio
{
	public static class AudioEngine
	{
		public static void Play(string clip)
		{
			UnityEngine.Debug.Log("audio: play " + clip);
		}

		public static void ResumeAll()
		{
			UnityEngine.Debug.Log("audio: resume all");
		}

		public static void UnloadAll()
		{
			UnityEngine.Debug.Log("audio: unload all");
		}
	}
}
