using System;
using System.Collections.Generic;

/// <summary>
/// Resurrection timers for each of the three save slots.
/// </summary>
[Serializable]
public class PetResurrectionTimersCollection
{
	public List<PetRessurectionTimer>[] Timers;
}
