using UnityEngine;

/// <summary>Puts the battle's often-used layouts into the scene by their resource paths.</summary>
public class ResoucesLoading
{
	/// <summary>A score or drop pop-up (child "Score" Text).</summary>
	public const string ENEMY_SCORE = "battleui/EnemyScore";
	/// <summary>The warning of a danger zone.</summary>
	public const string SKILL_WARNNING = "battleui/SkillWarnning";

	private static readonly ResoucesLoading m_instance = new ResoucesLoading();

	public static ResoucesLoading Instance
	{
		get { return m_instance; }
	}

	public GameObject Instantiate(string path, Vector3 position, Quaternion rotation)
	{
		return Object.Instantiate(Resources.Load(path), position, rotation) as GameObject;
	}
}
