using System;
using System.Collections.Generic;

namespace Survival.Incendent
{
	/// <summary>
	/// A quest: it starts when its Starts conditions are met and completes when its Completes
	/// conditions are; quests are told apart by Name.
	/// </summary>
	[Serializable]
	public class Incendent
	{
		public string Name = string.Empty;
		public List<IncendentCondition> Starts = new List<IncendentCondition>();
		public List<IncendentCondition> Completes = new List<IncendentCondition>();
	}
}
