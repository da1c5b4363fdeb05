using System.Collections.Generic;
using GameDefine;
using UnityEngine;

/// <summary>
/// Gives the player objects (rewards, purchases): gold and diamonds to the player's currencies,
/// items to the item slots, weapons as new gun records.
/// </summary>
public class AddObjectManager
{
	private static readonly AddObjectManager m_instance = new AddObjectManager();

	public static AddObjectManager Instance
	{
		get { return m_instance; }
	}

	/// <param name="source">Where the objects come from, for the log (81: month card).</param>
	public void AddObjectByObjectInfoList(List<ObjectInfo> list, int source)
	{
		foreach (ObjectInfo info in list)
		{
			switch (info.objectType)
			{
				case EN_ObjectType.ObjectGold:
					PlayerDataManager.GetInstance().GoldChange(info.objectNum);
					break;
				case EN_ObjectType.ObjectDiamond:
					PlayerDataManager.GetInstance().DiamondsChange(info.objectNum);
					break;
				case EN_ObjectType.ObjectItem:
					ItemManager.instance.AddItem(info.objectId, info.objectNum);
					break;
				case EN_ObjectType.ObjectWeapen:
					AddGun(info.objectId);
					break;
			}
			Debug.Log(string.Format("add object {0} {1} x{2} from {3}", info.objectType, info.objectId, info.objectNum, source));
		}
	}

	private static void AddGun(int weaponId)
	{
		List<GunData> guns = SaveManager.Instance.LoadGunData();
		int uniqueId = 1;
		foreach (GunData gun in guns)
		{
			uniqueId = Mathf.Max(uniqueId, gun.UniqueID + 1);
		}
		SaveManager.Instance.SaveGunData(new GunData { UniqueID = uniqueId, WeaponID = weaponId, WeaponStar = 1 });
	}
}
