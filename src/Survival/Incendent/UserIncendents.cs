using System.Collections.Generic;

namespace Survival.Incendent
{
	/// <summary>
	/// Quests started and completed, one list per save slot (0..2).
	/// </summary>
	public class UserIncendents
	{
		private const int SLOT_COUNT = 3;

		public List<Incendent>[] Started = NewSlots();
		public List<Incendent>[] Completed = NewSlots();

		private static List<Incendent>[] NewSlots()
		{
			List<Incendent>[] slots = new List<Incendent>[SLOT_COUNT];
			for (int i = 0; i < SLOT_COUNT; i++)
			{
				slots[i] = new List<Incendent>();
			}
			return slots;
		}
	}
}
