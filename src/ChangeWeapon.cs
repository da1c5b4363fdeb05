using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The battle HUD's weapon-switch button: its progress image and the count of the bullet it shows
/// (child "progress" Image, child "bulletNum" Text).
/// </summary>
public class ChangeWeapon : MonoBehaviour
{
	private readonly int[] m_bulletNum = new int[2];

	public void SetImageProgress(float progress)
	{
		transform.Find("progress").GetComponent<Image>().fillAmount = progress;
	}

	public void SetBulletNum(int bullet, int num)
	{
		m_bulletNum[bullet] = num;
		transform.Find("bulletNum").GetComponent<Text>().text = num.ToString();
	}

	/// <summary>One shot of the bullet: its count goes down by one while any are left.</summary>
	public void Fire(int bullet)
	{
		if (m_bulletNum[bullet] > 0)
		{
			SetBulletNum(bullet, m_bulletNum[bullet] - 1);
		}
	}

	/// <summary>Locks (false) or unlocks (true) the button: a locked button is disabled.</summary>
	public void SetButtonStatus(bool enable)
	{
		enabled = enable;
	}
}
