using UnityEngine;

/// <summary>
/// Taming of wild animals in the region: a wild animal that can be tamed shows its tame button
/// while the player is within reach. And the called pet in the world: when the player calls a pet
/// (MyPlayer.pet) its animal, taken from the pool, appears beside the player as a pet; when the
/// pet is dismissed or dies it is a wild animal again and goes back to the pool.
/// </summary>
public class TameManager : MonoBehaviour
{
	/// <summary>Where a called pet appears, from the player.</summary>
	private static readonly Vector3 PET_OFFSET = new Vector3(1.5f, 0f, 0f);

	/// <summary>How near the player must be for a tame button to show.</summary>
	private const float TAME_REACH = 3f;

	private GameObject _pet;
	private int _petId;

	private void Update()
	{
		Transform player = SceneIsland.instance.player;
		if (!player)
		{
			return;
		}

		foreach (AnimalObject animal in FindObjectsOfType<AnimalObject>())
		{
			AnimalsBtnTame button = animal.GetComponentInChildren<AnimalsBtnTame>(true);
			NPCTemplate npc = ParseObjects.instance.npcs.GetTemplateById(animal.typeId);
			bool show = !animal.CompareTag("PlayerPet") && npc != null && npc.tame != null
				&& Vector3.Distance(animal.transform.position, player.position) <= TAME_REACH;
			if (button != null && button.gameObject.activeSelf != show)
			{
				if (show)
				{
					button.Show();
				}
				else
				{
					button.Hide();
				}
			}
		}

		UpdatePet(player);
	}

	private void UpdatePet(Transform player)
	{
		PlayerPet pet = MyPlayer.instance.pet;
		if (pet.id == _petId)
		{
			return;
		}

		if (_pet)
		{
			_pet.GetComponent<AnimalComponentManager>().SetNPC();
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
			_pet.transform.position = player.position + PET_OFFSET;
			_pet.SetActive(true);
			_pet.GetComponent<AnimalComponentManager>().SetPet();
		}
	}
}
