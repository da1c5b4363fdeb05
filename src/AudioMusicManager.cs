using Audio;

/// <summary>The game's sound effects, played through the audio engine.</summary>
public static class AudioMusicManager
{
	/// <summary>Whether the effects are paused (while the pause menu is open).</summary>
	public static bool isPause;

	public static void PlayEffectByID(string id)
	{
		if (!isPause)
		{
			AudioEngine.Play(id);
		}
	}

	public static void RecoverAllEffect()
	{
		AudioEngine.ResumeAll();
	}

	/// <summary>Releases the effects loaded for the scene that is being left.</summary>
	public static void ClearPool()
	{
		AudioEngine.UnloadAll();
	}
}
