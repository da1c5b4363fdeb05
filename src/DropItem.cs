/// <summary>An item that an enemy dropped: its item id and count.</summary>
public class DropItem
{
	public int itemId;
	public int itemCount;
}
