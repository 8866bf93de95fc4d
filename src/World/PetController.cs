using UnityEngine;

/// <summary>
/// The behaviour of an animal as the player's pet.
/// </summary>
public class PetController : MonoBehaviour
{
	public AnimalComponentManager componentManager;
}
