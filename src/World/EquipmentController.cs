using UnityEngine;

/// <summary>
/// The visible gear on the character: each slot is a bone whose children are the item models,
/// named after the items; the model of the equipped item is shown and the others hidden.
/// </summary>
public class EquipmentController : MonoBehaviour
{
	public Transform RightArm;
	public Transform LeftArm;
	public Transform BothArm;
	public Transform Quiver;
	public Transform Head;
	public Transform Head2;
	public Transform Torso;
	public Transform Legs;
	public Transform Foots;

	public void SetRightHand(string itemName)
	{
		SetSlot(RightArm, itemName);
	}

	public void SetLeftHand(string itemName)
	{
		SetSlot(LeftArm, itemName);
	}

	public void SetBothHand(string itemName)
	{
		SetSlot(BothArm, itemName);
	}

	public void SetQuiver(string itemName)
	{
		SetSlot(Quiver, itemName);
	}

	public void SetHead(string itemName)
	{
		SetSlot(Head, itemName);
	}

	public void SetHead2(string itemName)
	{
		SetSlot(Head2, itemName);
	}

	public void SetTorso(string itemName)
	{
		SetSlot(Torso, itemName);
	}

	public void SetLegs(string itemName)
	{
		SetSlot(Legs, itemName);
	}

	public void SetFoots(string itemName)
	{
		SetSlot(Foots, itemName);
	}

	/// <summary>
	/// Shows the child of slot named itemName and hides the rest; an empty name hides them all.
	/// </summary>
	public void SetSlot(Transform slot, string itemName)
	{
		if (slot == null)
		{
			return;
		}

		for (int i = 0; i < slot.childCount; i++)
		{
			Transform child = slot.GetChild(i);
			child.gameObject.SetActive(!string.IsNullOrEmpty(itemName) && child.name == itemName);
		}
	}
}
