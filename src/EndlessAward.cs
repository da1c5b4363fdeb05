using UnityEngine;
using UnityEngine.UI;

/// <summary>The endless mode's award panel, shown every fifth wave (child "describe").</summary>
public class EndlessAward : MonoBehaviour
{
	/// <summary>Shows the first endless_level_reward row whose wave ("lock") is above the one the battle has reached: the next goal.</summary>
	public void UpdateUI()
	{
		int wave = GlobalLevelData.Instance.GetScrollLevelCount();
		for (int i = 1; i <= endless_level_reward.Instance().num(); i++)
		{
			if (endless_level_reward.Instance().getIntById(i.ToString(), "lock") > wave)
			{
				transform.Find("describe").GetComponent<Text>().text = endless_level_reward.Instance().getById(i.ToString(), "describe");
				break;
			}
		}
	}
}
