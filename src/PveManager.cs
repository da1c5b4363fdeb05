/// <summary>The PvE dungeons.</summary>
public class PveManager
{
	/// <summary>A PvE dungeon, by number.</summary>
	public enum Checkpoint
	{
	}
}
