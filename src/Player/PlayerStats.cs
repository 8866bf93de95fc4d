/// <summary>
/// The player's stat values (HP, food, attack, ...); a stat never set reads 0.
/// </summary>
public class PlayerStats
{
	public XmlSerializableDictionary<StatEnum, float> values = new XmlSerializableDictionary<StatEnum, float>();

	public float GetStatValue(StatEnum stat)
	{
		float value;
		return values.TryGetValue(stat, out value) ? value : 0f;
	}

	public void SetStatValue(StatEnum stat, float value)
	{
		values[stat] = value;
	}
}
