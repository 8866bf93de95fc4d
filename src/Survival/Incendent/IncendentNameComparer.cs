using System.Collections.Generic;

namespace Survival.Incendent
{
	/// <summary>
	/// Two quests are the same quest when their names are equal.
	/// </summary>
	public class IncendentNameComparer : IEqualityComparer<Incendent>
	{
		public bool Equals(Incendent x, Incendent y)
		{
			return x.Name == y.Name;
		}

		public int GetHashCode(Incendent obj)
		{
			return obj.Name.GetHashCode();
		}
	}
}
