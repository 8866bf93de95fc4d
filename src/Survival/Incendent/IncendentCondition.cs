using System;
using System.Collections.Generic;

namespace Survival.Incendent
{
	/// <summary>
	/// A quest condition: met when every action is checked.
	/// </summary>
	[Serializable]
	public class IncendentCondition
	{
		public List<IncendentAction> Actions = new List<IncendentAction>();
	}
}
