/// <summary>
/// One game mode's progress: per level its state (LevelStatus), stars and box state.
/// </summary>
public class ModeData
{
	public int ID;
	public string ModeName;
	public int LevelCount;
	public int LockState;
	public int[] LevelStates;
	public int[] LevelStars;
	public int[] LevelBoxes;

	/// <summary>The 1-based number of the highest level that is not locked, or 0 when all are.</summary>
	public int GetUnlockLevel()
	{
		for (int i = LevelCount - 1; i >= 0; i--)
		{
			if (LevelStates[i] != (int)LevelStatus.lock_)
			{
				return i + 1;
			}
		}
		return 0;
	}

	/// <summary>Whether the 1-based level is not locked.</summary>
	public bool GetlevelIsUnlock(int level)
	{
		return level >= 1 && level <= LevelCount && LevelStates[level - 1] != (int)LevelStatus.lock_;
	}
}
