using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's skills: whether each is learnt, and when it was last used (game time), which must
/// be the skill's cooldown ago before it can be used again.
/// </summary>
public class PlayerSkills
{
	private const float DEFAULT_COOLDOWN = 60f;

	private readonly Dictionary<SkillsEnum, bool> _active = new Dictionary<SkillsEnum, bool>();
	private readonly Dictionary<SkillsEnum, float> _lastUse = new Dictionary<SkillsEnum, float>();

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
		_lastUse[skill] = MyPlayer.instance.statistic.time - time;
	}

	/// <summary>
	/// Uses a learnt skill whose cooldown is over (always, with the admin panel's infinite
	/// skills): the fireball flies from the player the way the player faces.
	/// </summary>
	public bool Use(SkillsEnum skill)
	{
		float last;
		bool ready = !_lastUse.TryGetValue(skill, out last) || MyPlayer.instance.statistic.time - last >= GetSkillCoolDown(skill);
		if (!GetSkillActive(skill) || !(ready || PanelAdmin.InfinitySkill))
		{
			return false;
		}
		_lastUse[skill] = MyPlayer.instance.statistic.time;
		if (skill == SkillsEnum.Fireboll)
		{
			Transform player = SceneIsland.instance.player;
			GameObject ball = PullObjects.Get("Fireboll");
			ball.transform.position = player.position + Vector3.up + player.forward;
			ball.transform.rotation = player.rotation;
			ball.SetActive(true);
		}
		return true;
	}
}
