using UnityEngine;

/// <summary>
/// An animal's target finder: it attacks objects carrying one of the Targets tags.
/// </summary>
public class AnimalsAutoTarget : MonoBehaviour
{
	public string[] Targets = new string[0];
}

namespace Common
{
}
