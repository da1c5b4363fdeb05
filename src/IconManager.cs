using UnityEngine;

/// <summary>The icons of items and weapons and the gift pictures, from Resources.</summary>
public class IconManager
{
	private static readonly IconManager m_instance = new IconManager();

	public static IconManager Instance
	{
		get { return m_instance; }
	}

	public Sprite GetSpriteOfItemByItemId(int id)
	{
		return Resources.Load<Sprite>("icon/item/" + id);
	}

	public Sprite GetSpriteOfWeaponByWeaponID(int id)
	{
		return Resources.Load<Sprite>("icon/weapon/" + id);
	}

	public Sprite GetSpriteByImgName(string name)
	{
		return Resources.Load<Sprite>("icon/present/" + name);
	}
}
