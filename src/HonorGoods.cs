/// <summary>One goods of the honour shop.</summary>
public class HonorGoods
{
	public int GoodsID;
	public string Name;
	/// <summary>1: a gun.</summary>
	public int GoodsType;
	public uint CurBuyNumber;
}
