/// <summary>The honour shop: its goods are the goods table's kinds paid in honour.</summary>
public class HonorShopManager
{
	private static readonly HonorShopManager m_instance = new HonorShopManager();

	public static HonorShopManager Instance
	{
		get { return m_instance; }
	}

	public HonorGoods GetDataByGoodsID(BuyManager.EN_KindType id)
	{
		BuyManager.KindsInfo info = BuyManager.GetInstance().GetKindsById(id);
		return new HonorGoods
		{
			GoodsID = (int)id,
			Name = info.decribe,
			GoodsType = goods.Instance().getIntById(id.ToString(), "goods_type"),
			CurBuyNumber = (uint)SaveManager.Instance.LoadSGoodById((int)id).m_count,
		};
	}
}
