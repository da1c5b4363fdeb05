/// <summary>The state of a level: locked, unlocked, or completed.</summary>
public enum LevelStatus
{
	lock_ = 0,
	unlock = 1,
	complete = 2,
}
