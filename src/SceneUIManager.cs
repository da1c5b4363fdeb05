/*
 * Locks battle HUD controls until the tutorial levels that teach them are complete. Start finds
 * every control by child path and, for each tutorial level whose saved status is below complete,
 * disables the matching controls. The guide then calls unLockUIButton to re-enable the basic
 * controls one by one. Because the Transforms are only set in Start, unLockUIButton must not be
 * called before Start has run.
 */
using UnityEngine;

public class SceneUIManager : MonoBehaviour
{
	private Transform m_joystick;

	private Transform m_addBulletButton;

	private Transform m_fireButton;

	private Transform m_crouchButton;

	private Transform m_itemRpg;

	private Transform m_itemGrenade;

	private Transform m_itemAddHp;

	private Transform m_leftDirection;

	private Transform m_rightDirection;

	private Transform m_wpChange;

	private void Start()
	{
		// The Joystick component sits on this root object itself, not on a child.
		m_joystick = base.transform;
		m_addBulletButton = base.transform.Find("addBulletButton");
		m_fireButton = base.transform.Find("fireButton");
		m_crouchButton = base.transform.Find("crouchButton");
		// Item slots 1 and 2 both carry a ThrowGrenades component, and slot 1 is the RPG.
		m_itemRpg = base.transform.Find("itemManager/item_1");
		m_itemGrenade = base.transform.Find("itemManager/item_2");
		m_itemAddHp = base.transform.Find("itemManager/item_3");
		m_leftDirection = base.transform.Find("leftDirection");
		m_rightDirection = base.transform.Find("rightDirection");
		m_wpChange = base.transform.Find("wp_change/wp_change_button");
		// A level status below complete counts as not yet cleared. Each tutorial level unlocks its
		// controls: level 1 the joystick, reload, fire and crouch; level 2 the turn buttons; 3
		// grenade; 6 weapon switch; 7 RPG; 8 healing.
		if (SaveManager.Instance.loadLevelStatusForLevel(1) < (int)LevelStatus.complete)
		{
			m_joystick.GetComponent<Joystick>().SetButtonStatus(false);
			m_addBulletButton.GetComponent<AddBulletButtonPress>().SetButtonStatus(false);
			m_fireButton.gameObject.GetComponent<FireButtonPress>().SetButtonStatus(false);
			m_crouchButton.gameObject.GetComponent<CrouchButtonPress>().SetButtonStatus(false);
		}
		if (SaveManager.Instance.loadLevelStatusForLevel(2) < (int)LevelStatus.complete)
		{
			m_leftDirection.GetComponent<LeftDirectionButtonPress>().SetButtonStatus(false);
			m_rightDirection.GetComponent<RightDirectionButtonPress>().SetButtonStatus(false);
		}
		if (SaveManager.Instance.loadLevelStatusForLevel(3) < (int)LevelStatus.complete)
		{
			m_itemGrenade.GetComponent<ThrowGrenades>().SetButtonStatus(false);
		}
		if (SaveManager.Instance.loadLevelStatusForLevel(6) < (int)LevelStatus.complete)
		{
			m_wpChange.GetComponent<ChangeWeapon>().SetButtonStatus(false);
		}
		if (SaveManager.Instance.loadLevelStatusForLevel(7) < (int)LevelStatus.complete)
		{
			m_itemRpg.GetComponent<ThrowGrenades>().SetButtonStatus(false);
		}
		if (SaveManager.Instance.loadLevelStatusForLevel(8) < (int)LevelStatus.complete)
		{
			m_itemAddHp.GetComponent<AddHpButton>().SetButtonStatus(false);
		}
	}

	/// <summary>
	/// Maps guide finish conditions 6 to 9 onto joystick, fire, crouch and reload. Any other value
	/// does nothing. It only enables controls, so the turn buttons and item slots stay locked until
	/// a later Start sees their levels complete.
	/// </summary>
	public void unLockUIButton(int finishConditions)
	{
		if (finishConditions == 6)
		{
			m_joystick.gameObject.GetComponent<Joystick>().SetButtonStatus(true);
		}
		if (finishConditions == 7)
		{
			m_fireButton.gameObject.GetComponent<FireButtonPress>().SetButtonStatus(true);
		}
		if (finishConditions == 8)
		{
			m_crouchButton.gameObject.GetComponent<CrouchButtonPress>().SetButtonStatus(true);
		}
		if (finishConditions == 9)
		{
			m_addBulletButton.GetComponent<AddBulletButtonPress>().SetButtonStatus(true);
		}
	}
}
