/// <summary>The state of a level: locked, unlocked, or completed.</summary>
public enum LevelStatus
{
	lock_ = 0,
	complete = 2,
}
