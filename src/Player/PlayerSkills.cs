using System.Collections.Generic;

/// <summary>
/// The player's skills: whether each is learnt, and the time since its last use, which must reach
/// the skill's cooldown before it can be used again.
/// </summary>
public class PlayerSkills
{
	private const float DEFAULT_COOLDOWN = 60f;

	private readonly Dictionary<SkillsEnum, bool> _active = new Dictionary<SkillsEnum, bool>();
	private readonly Dictionary<SkillsEnum, float> _time = new Dictionary<SkillsEnum, float>();

	public bool GetSkillActive(SkillsEnum skill)
	{
		bool value;
		return _active.TryGetValue(skill, out value) && value;
	}

	public void SetSkillActive(SkillsEnum skill, bool value)
	{
		_active[skill] = value;
	}

	/// <summary>Seconds between two uses of the skill; the same for every skill.</summary>
	public float GetSkillCoolDown(SkillsEnum skill)
	{
		return DEFAULT_COOLDOWN;
	}

	/// <summary>Sets the seconds since the skill was last used.</summary>
	public void SetSkillTime(SkillsEnum skill, float time)
	{
		_time[skill] = time;
	}
}
