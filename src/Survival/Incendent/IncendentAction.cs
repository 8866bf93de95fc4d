using System;

namespace Survival.Incendent
{
	/// <summary>
	/// One action a quest condition asks for; Check is set once it was done.
	/// </summary>
	[Serializable]
	public class IncendentAction
	{
		public bool Check;
	}
}
