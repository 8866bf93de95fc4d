using UnityEngine;

/// <summary>
/// Taming of wild animals in the region, and the called pet in the world: when the player calls a
/// pet (MyPlayer.pet) its animal, taken from the pool, appears beside the player as a pet; when the
/// pet is dismissed or dies it goes back to the pool.
/// </summary>
public class TameManager : MonoBehaviour
{
	/// <summary>Where a called pet appears, from the player.</summary>
	private static readonly Vector3 PET_OFFSET = new Vector3(1.5f, 0f, 0f);

	private GameObject _pet;
	private int _petId;

	private void Update()
	{
		PlayerPet pet = MyPlayer.instance.pet;
		if (pet.id == _petId || !SceneIsland.instance.player)
		{
			return;
		}

		if (_pet)
		{
			PullObjects.Return(_pet);
			_pet = null;
		}
		_petId = pet.id;
		if (pet.id == 0 || pet.template == null)
		{
			return;
		}

		_pet = PullObjects.Get(pet.template.name);
		if (_pet)
		{
			_pet.transform.position = SceneIsland.instance.player.position + PET_OFFSET;
			_pet.SetActive(true);
			_pet.GetComponent<AnimalComponentManager>().SetPet();
		}
	}
}
