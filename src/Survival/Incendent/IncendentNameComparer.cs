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
			if (ReferenceEquals(x, y))
			{
				return true;
			}
			if (x == null || y == null)
			{
				return false;
			}
			return x.Name == y.Name;
		}

		public int GetHashCode(Incendent obj)
		{
			return obj == null || obj.Name == null ? 0 : obj.Name.GetHashCode();
		}
	}
}
