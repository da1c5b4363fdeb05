using System.Collections.Generic;
using GameDefine;
using UnityEngine;

/// <summary>
/// The goods catalogue and purchases. Each kind's row in the goods table is named after the kind
/// (its enum name, or its number for kinds without a name).
/// </summary>
public class BuyManager
{
	public enum EN_KindType
	{
		e_Null = 0,
		e_SmallDiamond = 1,
		e_BigDiamond = 2,
		e_VeryBigDiamond = 3,
		e_BigBigDiamond = 4,
		e_SmallGold = 5,
		e_BigGOld = 6,
		e_VeryBigGold = 7,
		e_BigBigGold = 8,
		e_GoldLotteryOnce = 9,
		e_GoldLotteryTen = 10,
		e_DiamondLotteryOnce = 11,
		e_DiamondLotteryTen = 12,
		e_WelfareMonthCard = 20,
		e_HonourMonthCard = 21,
		e_GunExchange = 110,
		/// <summary>The gun exchanges that e_GunExchange picks among, one a weapon slot.</summary>
		e_GunExchangeSlot1 = 112,
		e_GunExchangeSlot2 = 113,
		e_GunExchangeSlot3 = 114,
		e_LQExchange = 120,
		e_GSExchange = 121,
		e_FQExchange = 122,
		/// <summary>Honour shop goods: the shop's goods ids are these kinds.</summary>
		e_HonorGun = 201,
	}

	/// <summary>A kind's catalogue entry: how it is shown, its prices, what it is paid in and what it gives.</summary>
	public struct KindsInfo
	{
		public EN_KindType kindId;
		public int showType;
		public float goodPrice;
		public float wechatPrice;
		public float alipayPrice;
		public EN_UnitType goodUnit;
		public string preName;
		public string decribe;
		public string goodDes;
		public List<ObjectInfo> objList;
	}

	private static BuyManager m_instance;

	public static BuyManager GetInstance()
	{
		if (m_instance == null)
		{
			m_instance = new BuyManager();
		}
		return m_instance;
	}

	public EN_KindType CurBuyKindType;

	/// <summary>The kind whose payment answer is awaited from the payment SDK.</summary>
	private EN_KindType m_returnBuy = EN_KindType.e_Null;

	public KindsInfo GetKindsById(EN_KindType kind)
	{
		string id = kind.ToString();
		goods table = goods.Instance();
		var info = new KindsInfo
		{
			kindId = kind,
			showType = table.getIntById(id, "showType"),
			preName = table.getById(id, "pre_name"),
			goodPrice = table.getFloatById(id, "price"),
			wechatPrice = table.getFloatById(id, "wechat_price"),
			alipayPrice = table.getFloatById(id, "alipay_price"),
			goodUnit = (EN_UnitType)table.getIntById(id, "unit"),
			decribe = table.getById(id, "describe"),
			goodDes = table.getById(id, "goods_des"),
			objList = new List<ObjectInfo>(),
		};
		for (int i = 1; table.getIntById(id, "object_ID_" + i) != -1; i++)
		{
			info.objList.Add(new ObjectInfo
			{
				objectType = (EN_ObjectType)table.getIntById(id, "object_type_" + i),
				objectId = table.getIntById(id, "object_ID_" + i),
				objectNum = table.getIntById(id, "object_nub_" + i),
			});
		}
		return info;
	}

	/// <summary>Whether the player has bought this kind before, from the saved buy counts.</summary>
	public bool IsHavedByKindId(EN_KindType kind)
	{
		return SaveManager.Instance.LoadSGoodById((int)kind).m_count > 0;
	}

	/// <summary>The kind whose prices an exchange kind takes (the goods table's oppsite_id).</summary>
	public EN_KindType GetOppsiteID(EN_KindType kind)
	{
		return (EN_KindType)goods.Instance().getIntById(kind.ToString(), "oppsite_id");
	}

	/// <summary>The payment SDK's id of a kind: its number.</summary>
	public string GetBuyIdBuKindId(EN_KindType kind)
	{
		return ((int)kind).ToString();
	}

	/// <summary>
	/// Buys a kind with money: the payment SDK is asked for the kind's price on the channel (an
	/// exchange kind's price is its counterpart's); when it answers paid, the kind's objects are
	/// granted and BUYSTATE is sent.
	/// </summary>
	public void ShopBuy(EN_KindType kind, string posId, EN_PAYMENT payment)
	{
		EN_KindType priced = GetOppsiteID(kind);
		KindsInfo info = GetKindsById((int)priced > 0 ? priced : kind);
		float price = info.goodPrice;
		if (payment == EN_PAYMENT.Alipay)
		{
			price = info.alipayPrice;
		}
		else if (payment == EN_PAYMENT.Wechat)
		{
			price = info.wechatPrice;
		}
		m_returnBuy = kind;
		NewPayManager.Instance.Pay(GetBuyIdBuKindId(kind), price, posId, payment, OnPayReturn);
	}

	private void OnPayReturn(bool paid)
	{
		EN_KindType kind = m_returnBuy;
		m_returnBuy = EN_KindType.e_Null;
		if (!paid || kind == EN_KindType.e_Null)
		{
			Debug.Log("buy " + kind + " not paid");
			return;
		}
		AddObject(kind, DataReportManager.EN_ITEMSOURCE.ITEM_SHOP);
		vp_GlobalEvent.Send(EventName.BUYSTATE);
	}

	/// <summary>Grants a bought kind's objects and counts the buy in the save.</summary>
	public void AddObject(EN_KindType kind, DataReportManager.EN_ITEMSOURCE source)
	{
		AddObjectManager.Instance.AddObjectByObjectInfoList(GetKindsById(kind).objList, (int)source);
		SaveManager.Instance.RecodeBuyCount(SaveManager.Instance.LoadSGoodById((int)kind), 1);
	}

	/// <summary>Forgets a payment still awaited, so a late answer grants nothing.</summary>
	public void ClearReturnBuy()
	{
		m_returnBuy = EN_KindType.e_Null;
	}
}
