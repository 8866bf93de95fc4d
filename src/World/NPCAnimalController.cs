using UnityEngine;

/// <summary>
/// The behaviour of a wild animal.
/// </summary>
public class NPCAnimalController : MonoBehaviour
{
	public AnimalComponentManager componentManager;
}
