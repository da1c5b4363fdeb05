/*
 * Fills one reward cell: gold and diamond take fixed icons from Resources, items and weapons look
 * theirs up by id through IconManager, and the count is written beside it.
 */
using GameDefine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>One object of a gift: its icon (child Icon) and its count (child Num).</summary>
public class AwardItem : MonoBehaviour
{
	public void UpdateUI(ObjectInfo info)
	{
		// A type not matched below leaves this null, which clears the Icon image.
		Sprite icon = null;
		switch (info.objectType)
		{
			case EN_ObjectType.ObjectGold:
				icon = Resources.Load<Sprite>("icon/gold");
				break;
			case EN_ObjectType.ObjectDiamond:
				icon = Resources.Load<Sprite>("icon/diamond");
				break;
			case EN_ObjectType.ObjectItem:
				icon = IconManager.Instance.GetSpriteOfItemByItemId(info.objectId);
				break;
			case EN_ObjectType.ObjectWeapen:
				icon = IconManager.Instance.GetSpriteOfWeaponByWeaponID(info.objectId);
				break;
		}
		transform.Find("Icon").GetComponent<Image>().sprite = icon;
		// A count of 3 shows as "x3".
		transform.Find("Num").GetComponent<Text>().text = "x" + info.objectNum;
	}
}
