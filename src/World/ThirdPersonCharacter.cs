using UnityEngine;

/// <summary>
/// The player character's movement and animation state.
/// </summary>
public class ThirdPersonCharacter : MonoBehaviour
{
	public bool isMovig;
	public bool isStrafing;
	/// <summary>True while a hide or take weapon animation runs.</summary>
	public bool isSwitchingWeapon;
	public bool inWater;
	public bool onWater;

	/// <summary>Plays the hide animation for the item being taken off.</summary>
	public void Hide(PlayerItemsTemplate item)
	{
		// FILL: start the hide animation; its end event calls EquipmentManager.HideWeaponEvent
		// and SwitchWeaponEnd.
	}

	/// <summary>Plays the take animation for the item being put on.</summary>
	public void SetToTake(PlayerItemsTemplate item)
	{
		// FILL: start the take animation; its end event calls EquipmentManager.TakeWeaponEvent
		// and SwitchWeaponEnd.
	}

	/// <summary>Hide without the full animation.</summary>
	public void QuickHide(PlayerItemsTemplate item)
	{
		// FILL: as Hide, with the short animation.
	}

	/// <summary>Take without the full animation.</summary>
	public void QuickTake(PlayerItemsTemplate item)
	{
		// FILL: as SetToTake, with the short animation.
	}

	/// <summary>Picks the movement set for what the hands now hold.</summary>
	public void SwitchMovementType()
	{
		// FILL: choose the locomotion set from the items equipped in the hand slots.
	}
}
