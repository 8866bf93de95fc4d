using System;

/// <summary>
/// A dead pet's revival time (UTC), by pet name.
/// </summary>
[Serializable]
public class PetRessurectionTimer
{
	public DateTime EndTime;
	public string DinoName;
}
