/// <summary>
/// Play statistics of the current game; time is the game time in seconds that despawn timers
/// count against.
/// </summary>
public class PlayerStatistic
{
	public long time;
	public int daysCount;
	public int Deads;
	public int Kills;
	public int Builds;
	public int CraftItem;
	public float GetDamage;
	public int ShootCount;
	/// <summary>Kills per npc id.</summary>
	public XmlSerializableDictionary<int, int> KillsDict = new XmlSerializableDictionary<int, int>();
	/// <summary>Crafted units per item name.</summary>
	public XmlSerializableDictionary<string, int> CreateDict = new XmlSerializableDictionary<string, int>();
	/// <summary>Gathered resources per resource type id.</summary>
	public XmlSerializableDictionary<int, int> ResourcesDict = new XmlSerializableDictionary<int, int>();

	public void AddShoot()
	{
		ShootCount++;
	}
}
